/*
 * Holds the Required and display attributes that login borrows through MetadataType, so these
 * rules decide ModelState.IsValid in the login and sign-up posts.
 */
using System.Web;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel;

namespace eProj.Models
{
    public class UserMetadata
    {
        public int Id { get; set; }
        [DisplayName("Name :")]
        [Required(ErrorMessage = "Name required")]
        public string user { get; set; }
        [Required(ErrorMessage = "Password required")]
        [DisplayName("Password :")]
        public string password_ { get; set; }
        

    }
}
