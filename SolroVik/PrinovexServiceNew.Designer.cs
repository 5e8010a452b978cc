namespace SolroVik {
    /// <summary>
    ///Provides a base class for a service that will exist as part of a service application. 
    ///</summary>
    
    partial class PrinovexServiceNew {
        
        /// <summary>
        ///Required designer variable.
        ///</summary>
        private System.ComponentModel.IContainer components = null;
        
        /// <summary>
        ///Provides application log access.
        ///</summary>
        private System.Diagnostics.EventLog eventLog1;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Windows.Forms.Design", "4.0.0.0")]
        private void InitializeComponent() {
            this.eventLog1 = new System.Diagnostics.EventLog();
            ((System.ComponentModel.ISupportInitialize)(this.eventLog1)).BeginInit();
            // 
            // PrinovexServiceNew
            // 
            this.ServiceName = "PrinovexNewServiceSource";
            ((System.ComponentModel.ISupportInitialize)(this.eventLog1)).EndInit();
        }
    }
}
