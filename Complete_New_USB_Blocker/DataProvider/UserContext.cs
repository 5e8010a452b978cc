using System.IO;
using Complete_New_USB_Blocker;
using Microsoft.EntityFrameworkCore;

namespace DataProvider
{
    /// <summary>
    /// The registration database.
    /// </summary>
    public class UserContext : DbContext
    {
        public DbSet<UserRegistrationInfo> User { get; set; }

        protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
        {
            optionsBuilder.UseSqlite(LocalDBConnectionString.DBConnectionString);
        }

        /// <summary>
        /// Creates the database, its User table and the Email_Logs view where the file is missing.
        /// </summary>
        public void DbExist()
        {
            if (!File.Exists(PromptMessages.DATABASE_FILE))
            {
                Database.EnsureCreated();
                Database.ExecuteSqlRaw("CREATE VIEW Email_Logs AS SELECT User_Email AS EmailAdd FROM \"User\"");
            }
        }
    }
}
