/*
 * Installs the service under LocalSystem with automatic start, and appends a file path to the
 * service command line.
 */
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration.Install;
using System.ServiceProcess;

namespace SolroVik
{
	[RunInstaller(true)]
	public partial class ProjectInstaller : Installer
	{
		public ProjectInstaller()
		{
			InitializeComponent();
		}
		protected override void OnBeforeInstall(IDictionary savedState)
		{
			string myPath = @"d:\time.txt";
			// The appended path reaches Main as args[0], which the service uses as its event
			// source name.
			this.Context.Parameters["assemblypath"] = "\"" + this.Context.Parameters["assemblypath"] + "\" \"" + @myPath + "\"";
			base.OnBeforeInstall(savedState);
		}

		private void serviceProcessInstaller1_AfterInstall(object sender, InstallEventArgs e)
		{

		}
	}
}
