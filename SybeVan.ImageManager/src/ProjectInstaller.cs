/*
 * Registers one Windows service named "SybeVan Image Manager" that runs under the LocalSystem
 * account and starts automatically. Installation tools find it through the RunInstaller(true)
 * attribute.
 */
#region Using

using System.ComponentModel;
using System.Configuration.Install;
using System.ServiceProcess;

#endregion

namespace SybeVan.ImageManager
{
    [RunInstaller(true)]
    public class ProjectInstaller : Installer
    {
        #region Member Variables

        private IContainer components = null;
        private ServiceProcessInstaller serviceProcessInstaller1;
        private ServiceInstaller serviceInstaller1;

        #endregion

        #region Constructors

        public ProjectInstaller()
        {
            InitializeComponent();
        }

        #endregion

        #region Component Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Username and Password stay null because the LocalSystem account takes no credentials.
        /// </summary>
        private void InitializeComponent()
        {
            this.serviceProcessInstaller1 = new ServiceProcessInstaller();
            this.serviceInstaller1 = new ServiceInstaller();
            // 
            // serviceProcessInstaller1
            // 
            this.serviceProcessInstaller1.Account = ServiceAccount.LocalSystem;
            this.serviceProcessInstaller1.Password = null;
            this.serviceProcessInstaller1.Username = null;
            // 
            // serviceInstaller1
            // 
            this.serviceInstaller1.ServiceName = "SybeVan Image Manager";
            this.serviceInstaller1.StartType = ServiceStartMode.Automatic;
            // 
            // ProjectInstaller
            // 
            this.Installers.AddRange(new Installer[] {
                this.serviceProcessInstaller1,
                this.serviceInstaller1});
        }

        #endregion
    }
}
