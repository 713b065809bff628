/*
 * Cart row filled from a catalogue item when it is added and tagged with the user name; price
 * stays a string until checkout parses it.
 */
using System.Web;

namespace eProj.Models
{
    public class shoppingCart
    {
        public int Id { get; set; }
        public string userName { get; set; }
        public string Item_Num { get; set; }
        public string image { get; set; }
        public string description { get; set; }
        public string price { get; set; }
    }
}
