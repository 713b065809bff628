using System.Web;

namespace eProj.Models
{
    public class jewel
    {
        public int Id { get; set; }
        public string Item_Num { get; set; }
        public string image { get; set; }
        public string descriptiom { get; set; }
        public string price { get; set; }
    }
}
