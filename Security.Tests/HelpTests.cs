/*
 * Tests the main form's Help menu, the About dialog, re-activation and closing. Handlers that read
 * settings run in a child process: Probe starts this test assembly under mono with a handler name,
 * or with "setting" and a key, and Main builds a form and either clicks that handler or prints the
 * setting. Browser leaves a file in Folder that names each page a handler opened.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Complete_New_USB_Blocker;
using SysStartUpHelper;
using Xunit;

namespace Security.Tests
{
    public class HelpTests : Workspace
    {
        /// <summary>
        /// The licence file and the trial file are placed beside the GUI assembly.
        /// </summary>
        private static readonly string ExeFolder = Path.GetDirectoryName(typeof(USBBlocker).Assembly.Location);

        /// <summary>
        /// GetSettingValue reads the configuration of the running exe, so the Help menu's handlers
        /// run in a process of their own whose configuration is the GUI's App.config.
        /// </summary>
        [STAThread]
        private static void Main(string[] args)
        {
            var form = new USBBlocker("", LicenseTypeInfo.FullProduct, LicenseTypeInfo.NormalActivation);
            if (args[0] == "setting")
            {
                // A missing key prints "(null)" so the parent can tell it from an empty value.
                Console.Write(USBBlocker.GetSettingValue(args[1]) ?? "(null)");
                return;
            }
            // Any other first argument names a handler to click; the form is never shown.
            Ui.Click(form, args[0]);
        }

        private string Probe(params string[] args)
        {
            // Arguments are joined with spaces and not quoted, so none may contain a space; the
            // child runs in Folder, where Browser's scripts sit on the relative path.
            var start = new ProcessStartInfo("mono", "\"" + Assembly.GetExecutingAssembly().Location + "\" " + string.Join(" ", args))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                WorkingDirectory = Folder
            };
            using (Process probe = Process.Start(start))
            {
                // All output is read before waiting, so a child that fills the pipe cannot leave
                // both processes blocked.
                string output = probe.StandardOutput.ReadToEnd();
                probe.WaitForExit();
                return output;
            }
        }

        /// <summary>
        /// Process.Start of an address runs the executable at that relative path where one exists:
        /// the browser here is a script that notes which page it was asked for.
        /// </summary>
        private string Browser(string page)
        {
            string path = Path.Combine(Folder, "https:", "www.vendor.example", page);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            // Each launch appends the page name and a newline, so the file shows how many pages
            // were opened and in what order.
            File.WriteAllText(path, "#!/bin/sh\necho " + page + " >> \"" + Path.Combine(Folder, "opened") + "\"\n");
            // The script must be executable before Process.Start can run it.
            Process.Start("chmod", "+x \"" + path + "\"").WaitForExit();
            return Path.Combine(Folder, "opened");
        }

        [Fact]
        public void HelpContentsOpensTheHelpPage()
        {
            string opened = Browser("help");
            Probe("helpContentsToolStripMenuItem_Click");
            // Exactly one line: the help page was opened once.
            Assert.Equal("help\n", File.ReadAllText(opened));
        }

        [Fact]
        public void BuyOpensTheOrderPageAndNothingWithoutTheSetting()
        {
            string opened = Browser("order");
            // In the test host's own configuration the setting is absent, so the handler opens
            // nothing; in the probe it opens the order page.
            Ui.Run(() => Ui.Click(new USBBlocker("", LicenseTypeInfo.FullProduct, LicenseTypeInfo.NormalActivation), "buyToolStripMenuItem_Click"));
            Assert.False(File.Exists(opened));
            Probe("buyToolStripMenuItem_Click");
            Assert.Equal("order\n", File.ReadAllText(opened));
        }

        [Fact]
        public void GetSettingValueGivesTheConfiguredValueOrNull()
        {
            Assert.Equal("https://www.vendor.example/help", Probe("setting", "UserHelpPageLink"));
            // An unknown key gives null, which Main prints as (null).
            Assert.Equal("(null)", Probe("setting", "NoSuchSetting"));
        }

        [Fact]
        public void AboutUsShowsTheProductCopyrightAndVersion()
        {
            Ui.Run(() =>
            {
                Ui.Click(new USBBlocker("", LicenseTypeInfo.FullProduct, LicenseTypeInfo.NormalActivation), "aboutUsToolStripMenuItem_Click");
                Assert.Equal("Complete_NEW_USB_BLocker\n©Prinovex Software\nVersion : 3.8  ", Assert.Single(Ui.Alerts));
                Assert.Equal("About Us", Assert.Single(Ui.Titles));
            });
        }

        [Fact]
        public void ReActivateIsEnabledOnlyForANormallyActivatedFullProductWithItsLicenceFile()
        {
            // Only the file's presence is needed; it is written empty and deleted in finally so
            // other tests do not see it.
            string licence = Path.Combine(ExeFolder, "LicenseKeys", "SysUSBBlocker.json");
            Directory.CreateDirectory(Path.GetDirectoryName(licence));
            File.WriteAllText(licence, "");
            try
            {
                Ui.Run(() =>
                {
                    // Each call builds a new form and reads the menu item right after
                    // construction, so only the two arguments and the file decide it.
                    bool Enabled(string type, string activation) => Ui.Get<ToolStripMenuItem>(new USBBlocker("", type, activation), "reActivateLisenceToolStripMenuItem").Enabled;
                    Assert.True(Enabled(LicenseTypeInfo.FullProduct, LicenseTypeInfo.NormalActivation));
                    Assert.False(Enabled(LicenseTypeInfo.DemoVersion, LicenseTypeInfo.NormalActivation));
                    Assert.False(Enabled(LicenseTypeInfo.FullProduct, LicenseTypeInfo.PreActivation));
                });
            }
            finally
            {
                File.Delete(licence);
            }
        }

        [Fact]
        public void ReActivateDeletesTheTrialFileOnlyWhenConfirmed()
        {
            string trialFile = Path.Combine(ExeFolder, "PCF.xml");
            File.WriteAllText(trialFile, "");
            Ui.Run(() =>
            {
                var form = new USBBlocker("", LicenseTypeInfo.FullProduct, LicenseTypeInfo.NormalActivation);
                // No leaves the file and Yes deletes it, and both clicks ask the same question
                // first.
                Ui.Answers.Enqueue(DialogResult.No);
                Ui.Click(form, "reActivateLisenceToolStripMenuItem_Click");
                Assert.True(File.Exists(trialFile));
                Ui.Answers.Enqueue(DialogResult.Yes);
                Ui.Click(form, "reActivateLisenceToolStripMenuItem_Click");
                Assert.False(File.Exists(trialFile));
                Assert.Equal(new[] { "Are you sure to delete your Trial File.", "Are you sure to delete your Trial File." }, Ui.Alerts);
            });
            // DeletePCFFile checks File.Exists first, so calling it on the now missing file does
            // nothing.
            ValidateParameters.DeletePCFFile(trialFile);
            Assert.False(File.Exists(trialFile));
        }

        [Fact]
        public void ClosingAsksAndEndsOnlyOnYes()
        {
            Ui.Run(() =>
            {
                var form = new USBBlocker("", LicenseTypeInfo.FullProduct, LicenseTypeInfo.NormalActivation);
                form.Show();
                // No cancels the close and leaves the form visible; Yes closes and disposes it.
                Ui.Answers.Enqueue(DialogResult.No);
                form.Close();
                Assert.True(form.Visible);
                Ui.Answers.Enqueue(DialogResult.Yes);
                form.Close();
                Assert.True(form.IsDisposed);
                Assert.Equal(new[] { "Are you sure you want to Exit?", "Are you sure you want to Exit?" }, Ui.Alerts);
            });
        }
    }
}
