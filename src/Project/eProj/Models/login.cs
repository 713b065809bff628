/*
 * Entity for a user row; MetadataType applies UserMetadata's Required and display attributes to
 * these properties during model binding.
 */
using System.Web;
using System.ComponentModel.DataAnnotations;

namespace eProj.Models
{
    [MetadataType(typeof(UserMetadata))]
    public class login
    {
        public int Id { get; set; }
        public string user { get; set; }
        public string password_ { get; set; }


    }
}
