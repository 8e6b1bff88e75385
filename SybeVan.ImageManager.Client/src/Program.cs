using System;
using System.Windows.Forms;
using SybeVan.ImageManager.Client.Forms;

namespace SybeVan.ImageManager.Client
{
	/// <summary>
	/// Starts the client: the main window, which opens with an agent login.
	/// </summary>
	public static class Program
	{
		[STAThread]
		public static void Main()
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			Application.Run(new MainForm());
		}
	}
}
