using System.Drawing;
using Infragistics.Win;

namespace SybeVan.ImageManager.Client.Support
{
    /// <summary>
    /// The font and the list item and column header appearances the client's controls share.
    /// </summary>
    public class StyleLibrary
    {
        public static readonly StyleLibrary Instance = new StyleLibrary();

        private StyleLibrary()
        {
            BaseFont = SystemFonts.MessageBoxFont;
            Item_Normal = CreateAppearance(SystemColors.Window);
            Item_HotTracked = CreateAppearance(Color.FromArgb(229, 243, 251));
            Item_Selected = CreateAppearance(Color.FromArgb(204, 232, 255));
            ListViewColumn_HotTrack = CreateAppearance(Color.FromArgb(229, 243, 251));
        }

        public Font BaseFont { get; private set; }

        public AppearanceBase Item_Normal { get; private set; }

        public AppearanceBase Item_HotTracked { get; private set; }

        public AppearanceBase Item_Selected { get; private set; }

        public AppearanceBase ListViewColumn_HotTrack { get; private set; }

        private static Appearance CreateAppearance(Color backColor)
        {
            Appearance appearance = new Appearance();
            appearance.BackColor = backColor;
            return appearance;
        }
    }
}
