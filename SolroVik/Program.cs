using System.ServiceProcess;

namespace SolroVik
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        static void Main(string[] args)
        {
            ServiceBase[] servicesToRun = new ServiceBase[]
            {
                new PrinovexServiceNew(args)
            };
            // Blocks until the services stop, and works only when the Service Control Manager
            // launches the process.
            ServiceBase.Run(servicesToRun);
        }
    }
}
