// Stand-in for the machine's sign-in (System.DirectoryServices.AccountManagement): only the members
// that Security calls. The accounts are the "user:password" lines of the file that SECURITY_ACCOUNTS_FILE names.
using System;
using System.IO;
using System.Linq;

namespace System.DirectoryServices.AccountManagement
{
    public enum ContextType
    {
        Machine
    }

    public class PrincipalContext : IDisposable
    {
        public PrincipalContext(ContextType contextType)
        {
        }

        public bool ValidateCredentials(string userName, string password)
        {
            string accounts = Environment.GetEnvironmentVariable("SECURITY_ACCOUNTS_FILE");
            if (string.IsNullOrEmpty(accounts) || !File.Exists(accounts))
            {
                return false;
            }
            return File.ReadAllLines(accounts).Contains(userName + ":" + password);
        }

        public void Dispose()
        {
        }
    }
}
