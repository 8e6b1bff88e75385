/*
 * Shows a modal activation dialog that asks for a customer name and a serial number. The
 * constructor builds the controls, sets their localized texts, fills the placeholders in the title
 * and the automatic-activation label, and pre-fills a known serial number. Activate closes the
 * dialog with OK and Cancel closes it with Cancel. The caller then reads CustomerName and
 * SerialNumber, which return whatever the text boxes hold.
 */
using System.Windows.Forms;
using SybeVan.ImageManager.Client.Properties;
using SybeVan.ImageManager.Interface;

namespace SybeVan.ImageManager.Client.Forms
{
	/// <summary>
	/// Summary description for AgentActivationForm.
	/// </summary>
	public partial class AgentActivationForm : Form
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="AgentActivationForm"/> class.
		/// </summary>
		/// <param name="serialNumber">The serial number.</param>
		public AgentActivationForm( string serialNumber )
		{
			InitializeComponent();
			// Runs before the formatting below, so the {0} placeholders filled there are the ones
			// in the localized texts.
			LocalizeComponent();
			this.Text = string.Format(this.Text, Application.ProductName );
			// Puts the Activate button's localized caption into the label, so the label names the
			// button as it is shown.
			AutomaticLabel.Text = string.Format(AutomaticLabel.Text, ActivateButton.Text );
			// A null, empty or "not activated" value leaves the serial box blank rather than
			// showing that marker as a serial number.
			if ( (serialNumber != null) && (serialNumber != string.Empty ) && (serialNumber != Strings.AgentSettingsForm_NotActivated) )
			{
				SerialNumberTextEditor.Text = serialNumber;
			}
		}
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing && ( components != null ) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void LocalizeComponent()
		{
			Localizer localizer = new Localizer();
			localizer.Localize(this, "AgentActivationForm_Title");
			localizer.Localize(this.AutomaticLabel, "AgentActivationForm_Automatic");
			localizer.Localize(this.CustomerNameLabel, "AgentActivationForm_CustomerName");
			localizer.Localize(this.SerialNumberLabel, "AgentActivationForm_SerialNumber");
			localizer.Localize(this.OptionalLabel, "AgentActivationForm_Optional");
			localizer.Localize(this.ManualLabel, "AgentActivationForm_Manual");

			localizer.Localize(this.ActivateButton, "Button_Activate");
			localizer.Localize(this.Cancel_Button, "Button_Cancel");
		}

		/// <summary>
		/// Gets the name of the customer.
		/// </summary>
		/// <value>The name of the customer.</value>
		public string CustomerName { get { return this.CustomerNameTextEditor.Text; } }
		/// <summary>
		/// Gets the serial number.
		/// </summary>
		/// <value>The serial number.</value>
		public string SerialNumber { get { return this.SerialNumberTextEditor.Text; } }
	}
}
