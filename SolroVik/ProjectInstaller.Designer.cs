namespace SolroVik {
    /// <summary>
    ///Represents an installer for the service process for a project.
    ///</summary>
    partial class ProjectInstaller : System.Configuration.Install.Installer {
        
        /// <summary>
        ///Required designer variable.
        ///</summary>
        private System.ComponentModel.IContainer components = null;
        
        /// <summary>
        ///Manages the privileges of a service.
        ///</summary>
        private System.ServiceProcess.ServiceProcessInstaller serviceProcessInstaller1;
        
        /// <summary>
        ///Installs a class that extends 
        ///<see cref="T:System.ServiceProcess.ServiceBase"></see>. This class is called by installation 
        ///utilities, such as InstallUtil.exe, when installing a service application.
        ///</summary>
        private System.ServiceProcess.ServiceInstaller serviceInstaller1;
        
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Windows.Forms.Design", "4.0.0.0")]
        private void InitializeComponent() {
            this.serviceProcessInstaller1 = new System.ServiceProcess.ServiceProcessInstaller();
            this.serviceInstaller1 = new System.ServiceProcess.ServiceInstaller();
            // 
            // serviceProcessInstaller1
            // 
            this.serviceProcessInstaller1.Account = System.ServiceProcess.ServiceAccount.LocalSystem;
            this.serviceProcessInstaller1.Password = null;
            this.serviceProcessInstaller1.Username = null;
            this.serviceProcessInstaller1.AfterInstall += new System.Configuration.Install.InstallEventHandler(this.serviceProcessInstaller1_AfterInstall);
            // 
            // serviceInstaller1
            // 
            this.serviceInstaller1.DisplayName = "SolroVik";
            this.serviceInstaller1.ServiceName = "PrinovexNewServiceSource";
            this.serviceInstaller1.StartType = System.ServiceProcess.ServiceStartMode.Automatic;
            this.Installers.AddRange(new System.Configuration.Install.Installer[] {
                        this.serviceProcessInstaller1,
                        this.serviceInstaller1});
        }
    }
}
