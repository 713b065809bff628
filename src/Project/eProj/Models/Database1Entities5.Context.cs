/*
 * Entity Framework context that exposes one DbSet per table the repositories use. OnModelCreating
 * throws, so the context works only with a model mapping supplied through its named connection
 * string, never one built from code.
 */
using System.Data.Entity;
using System.Data.Entity.Infrastructure;

namespace eProj.Models
{
    public class Database1Entities5 : DbContext
    {
        /// <summary>
        /// The "name=" form requires a matching connection string in configuration; the text is not
        /// treated as a database name.
        /// </summary>
        public Database1Entities5()
            : base("name=Database1Entities5")
        {
        }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            throw new UnintentionalCodeFirstException();
        }

        public DbSet<bag> bags { get; set; }
        public DbSet<jewel> jewels { get; set; }
        public DbSet<login> logins { get; set; }
        public DbSet<report> reports { get; set; }
        public DbSet<shoe> shoes { get; set; }
        public DbSet<shoppingCart> shoppingCarts { get; set; }
        public DbSet<watch> watches { get; set; }
    }
}
