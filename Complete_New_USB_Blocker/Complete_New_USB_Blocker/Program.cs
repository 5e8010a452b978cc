/*
 * Starts the blocker. Main configures log4net and replaces the first argument with the result of
 * ValidateJwtToken, exiting on any exception from it. Then, only when exactly two arguments were
 * given and no other process shares this one's name, it shows the Splash form and, after that
 * closes, the USBBlocker form. IsRunning supplies that single-instance check, and
 * IsNetworkAvailable wraps the framework's network-availability query.
 */
using System;
using System.Diagnostics;
using System.Net.NetworkInformation;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using log4net;
using SysFrame.Tools;
using SysStartUpHelper;
using PrinoVex.Gadgets;


namespace Complete_New_USB_Blocker
{
    static class Program
    {

        private static string  strCurrentStatus = "";
        public static log4net.ILog m_objLogFile = LogManager.GetLogger("Program");
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [STAThread]
        static void Main(string[] args)
        {
            // Configuration is loaded before the first log call so that messages reach the
            // configured appenders.
            log4net.Config.XmlConfigurator.Configure();
            try
            {
                args[0] = ValidateParameters.ValidateJwtToken(args[0], "<TOKEN_KEY>");
                m_objLogFile.Error("validated via param"+ args[0]);
                // An empty validation result is not treated as a failure; the default status value
                // takes its place.
                if (args[0]=="")
                {
                    args[0] = "<DEFAULT_STATUS>";
                }

            }
            catch (Exception ex)
            {
                m_objLogFile.Error("Invalid validation token:"+ex.Message);
                // Any exception from validation ends the program before any form is shown.
                return;
            }

            // With any other argument count, Main falls through and returns without showing a
            // window.
            if (args.Length == 2)
            {
                string currentStatus = args[0];
                string usbvalidationPass = args[1];
                if (IsRunning())
                {
                    Util.ShowAlert("Information","Blocker is already running on your system hence you can not run it second time.");
                    return;
                }
                try
                {
                    m_objLogFile.Error("USB Blocker starting via main...");
                    Application.Run(new Splash());
                    // Application.Run blocks until its form closes, so the blocker form opens only
                    // after the splash form has been closed.
                    Application.Run(new USBBlocker(strCurrentStatus, currentStatus, usbvalidationPass));
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Run for dlg..." + ex);
                }
            }
            
    
        }

        #region Check Running
        internal static bool IsRunning()
        {
            bool anotherInstanceRunning = false;
            try
            {
//Get current Runing process
                string procName = Process.GetCurrentProcess().ProcessName;
                // check how many orcurrence of current process in Process List.
                Process[] p = Process.GetProcessesByName(procName);

                // The returned array includes this process itself, so two processes with the same
                // name give a Length of 2 and a result of true.
                if (p.Length > 1)
                    anotherInstanceRunning = true;

            }
            catch (Exception er)
            {

            }

            // If listing processes throws, the exception is swallowed and false is returned, so
            // startup goes ahead.
            return anotherInstanceRunning;
        }

        #endregion

        internal static bool IsNetworkAvailable()
        {
            return NetworkInterface.GetIsNetworkAvailable();
        }

    }
}
