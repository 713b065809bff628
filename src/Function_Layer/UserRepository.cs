/*
 * Stores login rows and checks credentials against them. authenticate returns 1 for the name
 * "admin", 2 for any other matching user and 0 when no row matches. check reports 1 when the name
 * exists and 0 when it does not.
 */
using System.Linq;
using System.Web;

namespace eProj.Models
{
    public class UserRepository : IUserRepository
    {
        private Database1Entities5 db = new Database1Entities5();

        public void save(login user)
        {
            db.logins.Add(user);
            db.SaveChanges();
        }

        public int authenticate(string name, string pwd)
        {
            var results = db.logins.Where(x => x.user == name && x.password_ == pwd);

            if (results.Any())
            {
                // A row that matches both name and password is needed first. Only then does the
                // name alone choose the code 1 or 2.
                if (name == "admin")
                    return 1;
                else
                    return 2;
            }
            else
                return 0;
        }

        /// <summary>
        /// This checks the user name only, not the password.
        /// </summary>
        public int check(string name)
        {
            var exist = db.logins.Where(x => x.user == name);
            if (exist.Any())
                return 1;
            else
                return 0;
        }
    }

    //interface
    public interface IUserRepository
    {
        void save(login user);
        int authenticate(string name, string pwd);
        int check(string name);
    }
}
