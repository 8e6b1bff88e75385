/*
 * Tab page that switches its tab icon between a normal and a failure image as the ServicePanels
 * placed on it change state. InitializeComponent wires ControlAdded, and that handler subscribes
 * to each added ServicePanel's StateChanged. The StateChanged handler then sets the tab image from
 * whichever icon property matches the panel's new state.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using Infragistics.Win.UltraWinTabControl;

using SybeVan.ImageManager.Client.Properties;

namespace SybeVan.ImageManager.Client.Controls
{
    /// <summary>
    /// Represents a tab page (a collection of panels) that reports the status of a service.
    /// </summary>
    internal class ServiceTabPage : Infragistics.Win.UltraWinTabControl.UltraTabPageControl
    {
        #region Public variables.

        public ServiceTabPage()
        {
            InitializeComponent();
        }

        public Image TabIconNormal
        {
            get
            {
                return m_normalTabIcon;
            }
            set
            {
                m_normalTabIcon = value;
            }
        }

        public Image TabIconFailure
        {
            get
            {
                return m_failureTabIcon;
            }
            set
            {
                m_failureTabIcon = value;
            }
        }

        #endregion

        #region Private variables.

        private Image m_normalTabIcon;
        private Image m_failureTabIcon;

        #endregion

        #region Event handlers.

        /// <summary>
        /// Controls that are not ServicePanels are ignored. Only panels added after
        /// InitializeComponent has run get subscribed, since that is where this handler is
        /// attached.
        /// </summary>
        private void StatusTabPage_ControlAdded(object sender, ControlEventArgs e)
        {
            ServicePanel panel = e.Control as ServicePanel;

            if (panel != null)
            {
                // We're a Status Panel, we want to change our tab depending on when
                // the Status Panel's state changes.
                panel.StateChanged += new EventHandler(StatusPanel_StateChanged);
            }
        }

        /// <summary>
        /// The last panel to raise StateChanged decides the icon: Failure gives TabIconFailure, and
        /// any other state gives TabIconNormal. Nothing changes while the page has no Tab, and an
        /// unset icon property clears the image.
        /// </summary>
        private void StatusPanel_StateChanged(object sender, EventArgs e)
        {
            if (base.Tab != null)
            {
                // Set the icon.
                base.Tab.Appearance.Image = ((ServicePanel)sender).State == ServicePanel.PanelState.Failure ?
                    m_failureTabIcon : m_normalTabIcon;
            }
        }

        #endregion

        #region Visual designer generated code.

        private void InitializeComponent()
        {
            this.SuspendLayout();
            //
            // StatusTabPage
            //
            this.ControlAdded += new System.Windows.Forms.ControlEventHandler(this.StatusTabPage_ControlAdded);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
