/*
 * Builds the header: icons docked left and right, spacer and title docked top, prompt and value
 * labels placed by coordinates, and ContentPanel filling the rest; the state appearances come from
 * the resources.
 */
using SybeVan.ImageManager.Client.Support;
using Infragistics.Win;
using Infragistics.Win.Misc;

namespace SybeVan.ImageManager.Client.Controls
{
   partial class ServicePanel
   {
      private System.ComponentModel.IContainer components;
      public System.Windows.Forms.Panel ContentPanel;
      protected Infragistics.Win.Misc.UltraLabel TitleLabel;
      protected Infragistics.Win.Misc.UltraLabel DetailsLabel;
      protected Infragistics.Win.Misc.UltraLabel StatusLabel;
      protected Infragistics.Win.Misc.UltraPanel HeaderPanel;
      private AppearancesProvider HeaderAppearances;
      protected Infragistics.Win.Misc.UltraLabel DetailsPromptLabel;
      protected Infragistics.Win.Misc.UltraLabel StatusPromptLabel;
      protected ServicePanelIcon PanelIcon;
      /// <summary>
      /// Its image is set only by the State setter.
      /// </summary>
      private ServicePanelIcon WatermarkIcon;
      private UltraLabel TopSpacerLabel;

      private void InitializeComponent()
      {
         this.components = new System.ComponentModel.Container();
         Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
         Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
         Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
         Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
         Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
         Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( ServicePanel ) );

         this.ContentPanel = new System.Windows.Forms.Panel();
         this.HeaderPanel = new Infragistics.Win.Misc.UltraPanel();
         this.TitleLabel = new Infragistics.Win.Misc.UltraLabel();
         this.TopSpacerLabel = new Infragistics.Win.Misc.UltraLabel();
         this.WatermarkIcon = new ServicePanelIcon();
         this.PanelIcon = new ServicePanelIcon();
         this.DetailsLabel = new Infragistics.Win.Misc.UltraLabel();
         this.StatusLabel = new Infragistics.Win.Misc.UltraLabel();
         this.DetailsPromptLabel = new Infragistics.Win.Misc.UltraLabel();
         this.StatusPromptLabel = new Infragistics.Win.Misc.UltraLabel();
         this.HeaderAppearances = new SybeVan.ImageManager.Client.Controls.AppearancesProvider(this.components);
         this.HeaderPanel.ClientArea.SuspendLayout();
         this.HeaderPanel.SuspendLayout();
         this.SuspendLayout();

         this.ContentPanel.AutoScroll = true;
         this.ContentPanel.Dock = System.Windows.Forms.DockStyle.Fill;
         this.ContentPanel.Location = new System.Drawing.Point( 0, 64 );
         this.ContentPanel.Name = "ContentPanel";
         this.ContentPanel.Padding = new System.Windows.Forms.Padding( 4, 2, 4, 2 );
         this.ContentPanel.Size = new System.Drawing.Size( 604, 257 );
         this.ContentPanel.TabIndex = 0;

         this.HeaderPanel.ClientArea.Controls.Add( this.TitleLabel );
         this.HeaderPanel.ClientArea.Controls.Add( this.TopSpacerLabel );
         this.HeaderPanel.ClientArea.Controls.Add( this.WatermarkIcon );
         this.HeaderPanel.ClientArea.Controls.Add( this.PanelIcon );
         this.HeaderPanel.ClientArea.Controls.Add( this.DetailsLabel );
         this.HeaderPanel.ClientArea.Controls.Add( this.StatusLabel );
         this.HeaderPanel.ClientArea.Controls.Add( this.DetailsPromptLabel );
         this.HeaderPanel.ClientArea.Controls.Add( this.StatusPromptLabel );
         this.HeaderPanel.Dock = System.Windows.Forms.DockStyle.Top;
         this.HeaderPanel.Location = new System.Drawing.Point( 0, 0 );
         this.HeaderPanel.Name = "HeaderPanel";
         this.HeaderPanel.Size = new System.Drawing.Size( 604, 64 );
         this.HeaderPanel.TabIndex = 17;
         this.HeaderPanel.Text = "ultraPanel1";

         appearance1.BackColor = System.Drawing.Color.Transparent;
         appearance1.FontData.BoldAsString = "True";
         appearance1.FontData.SizeInPoints = 10F;
         appearance1.ForeColor = System.Drawing.SystemColors.ControlText;
         appearance1.TextVAlignAsString = "Middle";
         this.TitleLabel.Appearance = appearance1;
         this.TitleLabel.Dock = System.Windows.Forms.DockStyle.Top;
         this.TitleLabel.Location = new System.Drawing.Point( 64, 8 );
         this.TitleLabel.Name = "TitleLabel";
         this.TitleLabel.Size = new System.Drawing.Size( 476, 16 );
         this.TitleLabel.TabIndex = 3;
         this.TitleLabel.Text = "[Title]";
         this.TitleLabel.UseAppStyling = false;
         this.TitleLabel.UseMnemonic = false;

         appearance2.BackColor = System.Drawing.Color.Transparent;
         this.TopSpacerLabel.Appearance = appearance2;
         this.TopSpacerLabel.Dock = System.Windows.Forms.DockStyle.Top;
         this.TopSpacerLabel.Location = new System.Drawing.Point( 64, 0 );
         this.TopSpacerLabel.Name = "TopSpacerLabel";
         this.TopSpacerLabel.Size = new System.Drawing.Size( 476, 8 );
         this.TopSpacerLabel.TabIndex = 0;
         this.TopSpacerLabel.UseAppStyling = false;
         this.TopSpacerLabel.UseMnemonic = false;

         this.WatermarkIcon.BackColor = System.Drawing.Color.Transparent;
         this.WatermarkIcon.Dock = System.Windows.Forms.DockStyle.Right;
         this.WatermarkIcon.Image = null;
         this.WatermarkIcon.Location = new System.Drawing.Point( 540, 0 );
         this.WatermarkIcon.Name = "WatermarkIcon";
         this.WatermarkIcon.Size = new System.Drawing.Size( 64, 64 );
         this.WatermarkIcon.TabIndex = 2;

         this.PanelIcon.BackColor = System.Drawing.Color.Transparent;
         this.PanelIcon.Dock = System.Windows.Forms.DockStyle.Left;
         this.PanelIcon.Image = null;
         this.PanelIcon.Location = new System.Drawing.Point( 0, 0 );
         this.PanelIcon.Name = "PanelIcon";
         this.PanelIcon.Size = new System.Drawing.Size( 64, 64 );
         this.PanelIcon.TabIndex = 1;

         this.DetailsLabel.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left ) | System.Windows.Forms.AnchorStyles.Right ) ) );
         appearance3.BackColor = System.Drawing.Color.Transparent;
         appearance3.ForeColor = System.Drawing.SystemColors.ControlText;
         appearance3.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
         appearance3.TextVAlignAsString = "Middle";
         this.DetailsLabel.Appearance = appearance3;
         this.DetailsLabel.Location = new System.Drawing.Point( 117, 40 );
         this.DetailsLabel.Name = "DetailsLabel";
         this.DetailsLabel.Size = new System.Drawing.Size( 423, 14 );
         this.DetailsLabel.TabIndex = 7;
         this.DetailsLabel.Text = "[Details]";
         this.DetailsLabel.UseAppStyling = false;
         this.DetailsLabel.UseMnemonic = false;

         this.StatusLabel.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left ) | System.Windows.Forms.AnchorStyles.Right ) ) );
         appearance4.BackColor = System.Drawing.Color.Transparent;
         appearance4.ForeColor = System.Drawing.SystemColors.ControlText;
         appearance4.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
         appearance4.TextVAlignAsString = "Middle";
         this.StatusLabel.Appearance = appearance4;
         this.StatusLabel.Location = new System.Drawing.Point( 117, 25 );
         this.StatusLabel.Name = "StatusLabel";
         this.StatusLabel.Size = new System.Drawing.Size( 423, 14 );
         this.StatusLabel.TabIndex = 5;
         this.StatusLabel.Text = "[Status]";
         this.StatusLabel.UseAppStyling = false;
         this.StatusLabel.UseMnemonic = false;

         appearance5.BackColor = System.Drawing.Color.Transparent;
         appearance5.TextVAlignAsString = "Middle";
         this.DetailsPromptLabel.Appearance = appearance5;
         this.DetailsPromptLabel.AutoSize = true;
         this.DetailsPromptLabel.Location = new System.Drawing.Point( 69, 40 );
         this.DetailsPromptLabel.Name = "DetailsPromptLabel";
         this.DetailsPromptLabel.Size = new System.Drawing.Size( 112, 14 );
         this.DetailsPromptLabel.TabIndex = 6;
         this.DetailsPromptLabel.Text = "ServicePanel_Details";
         this.DetailsPromptLabel.UseAppStyling = false;
         this.DetailsPromptLabel.UseMnemonic = false;

         appearance6.BackColor = System.Drawing.Color.Transparent;
         appearance6.TextVAlignAsString = "Middle";
         this.StatusPromptLabel.Appearance = appearance6;
         this.StatusPromptLabel.AutoSize = true;
         this.StatusPromptLabel.Location = new System.Drawing.Point( 69, 25 );
         this.StatusPromptLabel.Name = "StatusPromptLabel";
         this.StatusPromptLabel.Size = new System.Drawing.Size( 109, 14 );
         this.StatusPromptLabel.TabIndex = 4;
         this.StatusPromptLabel.Text = "ServicePanel_Status";
         this.StatusPromptLabel.UseAppStyling = false;
         this.StatusPromptLabel.UseMnemonic = false;

         this.HeaderAppearances.Appearances = ( (Infragistics.Win.AppearancesCollection)( resources.GetObject( "HeaderAppearances.Appearances" ) ) );

         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
         this.BackColor = System.Drawing.SystemColors.Window;
         this.Controls.Add( this.ContentPanel );
         this.Controls.Add( this.HeaderPanel );
         this.DoubleBuffered = true;
         this.MinimumSize = new System.Drawing.Size( 0, 64 );
         this.Name = "ServicePanel";
         this.Size = new System.Drawing.Size( 604, 321 );
         this.HeaderPanel.ClientArea.ResumeLayout( false );
         this.HeaderPanel.ClientArea.PerformLayout();
         this.HeaderPanel.ResumeLayout( false );
         this.ResumeLayout( false );
      }
   }
}
