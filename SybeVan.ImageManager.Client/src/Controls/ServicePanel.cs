/*
 * Shows a settings header whose colours, transparency and watermark image follow the current
 * PanelState, with settings content below it. Setting State looks up the appearance named after
 * the state in HeaderAppearances, copies its parts onto the header controls and then raises
 * StateChanged. OnLoad places the status and details value labels beside their prompts after
 * LocalizeComponent has set the prompt texts. HandleExceptions lets derived panels run actions
 * whose failures are traced and passed to ThreadException subscribers.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using Infragistics.Win.Misc;
using SybeVan.ImageManager.Client.Support;

namespace SybeVan.ImageManager.Client.Controls
{
   [Designer( "System.Windows.Forms.Design.ParentControlDesigner, System.Design",
              typeof( System.ComponentModel.Design.IDesigner ) )]
   public partial class ServicePanel : UserControl
   {
      public enum PanelState
      {
         Success,
         Failure,
         Disabled,
         Unknown,
         Warning
      }

      private PanelState m_state;

      public event ThreadExceptionEventHandler ThreadException;
      public event EventHandler StateChanged;

      // Create and initialize the component.
      public ServicePanel()
      {
         InitializeComponent();
         LocalizeComponent();

         SetStyle( ControlStyles.ContainerControl, true );
         SetStyle( ControlStyles.ResizeRedraw, true );

         // Runs the State setter once so the header starts with the Unknown appearance; this needs
         // InitializeComponent to have loaded HeaderAppearances first.
         State = PanelState.Unknown;
      }

      protected override void OnLoad( EventArgs e )
      {
         StatusLabel.Top = StatusPromptLabel.Top;
         StatusLabel.Height = StatusPromptLabel.Height;
         // Value labels start 6 pixels right of the wider prompt; with the designer sizes the
         // prompts end at 178 and 181, so Left is 187.
         StatusLabel.Left = ( ( StatusPromptLabel.Right >
            DetailsPromptLabel.Right ) ? StatusPromptLabel.Right : DetailsPromptLabel.Right ) + 6;
         // They end where the watermark starts: with the designer sizes 604 - 187 - 64 = 353 pixels.
         StatusLabel.Width = HeaderPanel.Width - StatusLabel.Left - WatermarkIcon.Width;

         DetailsLabel.Top = DetailsPromptLabel.Top;
         DetailsLabel.Height = DetailsPromptLabel.Height;
         DetailsLabel.Left = StatusLabel.Left;
         DetailsLabel.Width = StatusLabel.Width;

         base.OnLoad( e );
      }

      #region Accessors.

      public PanelState State
      {
         set
         {
            m_state = value;

            SuspendLayout();

            // The key is the enum name, so the resource collection needs entries named Success,
            // Failure, Disabled and Unknown.
            Infragistics.Win.Appearance appearance = HeaderAppearances.Appearances[ m_state.ToString() ];
            HeaderPanel.Appearance.BackColor = appearance.BackColor;
            HeaderPanel.Appearance.BackColor2 = appearance.BackColor2;
            HeaderPanel.Appearance.BackGradientStyle = appearance.BackGradientStyle;
            TitleLabel.Appearance.ForeColor = appearance.ForeColor;
            TitleLabel.Appearance.AlphaLevel = appearance.AlphaLevel;
            StatusPromptLabel.Appearance.ForeColor = appearance.ForeColor;
            StatusPromptLabel.Appearance.AlphaLevel = appearance.AlphaLevel;
            // The value labels take only the alpha level and keep their own ControlText colour.
            StatusLabel.Appearance.AlphaLevel = appearance.AlphaLevel;
            DetailsPromptLabel.Appearance.ForeColor = appearance.ForeColor;
            DetailsPromptLabel.Appearance.AlphaLevel = appearance.AlphaLevel;
            DetailsLabel.Appearance.AlphaLevel = appearance.AlphaLevel;

            PanelIcon.Enabled = ( m_state != PanelState.Disabled );
            WatermarkIcon.Image = (Image)appearance.Image;

            ResumeLayout();

            // Raised on every assignment, even when the state does not change.
            if ( StateChanged != null)
            {
               StateChanged( this, EventArgs.Empty );
            }
         }
         get { return m_state; }
      }

      #endregion

      protected void HandleExceptions( MethodInvoker action )
      {
         try
         {
            action.Invoke();
         }
         catch ( Exception e )
         {
            Tracer.Instance.Write( "ServicePanel.HandleExceptions", e );
            if ( ThreadException != null )
            {
               ThreadException( this, new ThreadExceptionEventArgs( e ) );
            }
            else
            {
               // With no subscriber the exception is rethrown, keeping its original stack trace.
               throw;
            }
         }
      }

      protected override void Dispose( bool disposing )
      {
         if ( disposing && components != null )
         {
            components.Dispose();
         }
         base.Dispose( disposing );
      }

      private void LocalizeComponent()
      {
         this.StatusPromptLabel.Text = Properties.Strings.ServicePanel_Status;
         this.DetailsPromptLabel.Text = Properties.Strings.ServicePanel_Details;
      }
   }
}
