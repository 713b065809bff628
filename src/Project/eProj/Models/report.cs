/*
 * Entity for one checkout: the buyer's name, the bill total (which may be null) and the date as
 * text.
 */
using System;
using System.Web;

namespace eProj.Models
{
    public class report
    {
        public int Id { get; set; }
        public string name { get; set; }
        public Nullable<int> bill { get; set; }
        public string date { get; set; }
    }
}
