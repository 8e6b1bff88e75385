using System.Drawing;
using Infragistics.Win;

namespace SybeVan.ImageManager.Client.Controls
{
    /// <summary>
    /// Draw filter that suppresses the focus rectangle of list items.
    /// </summary>
    public class NoFocusRectDrawFilter : IUIElementDrawFilter
    {
        public bool DrawFocusRect(UIElement element, Graphics graphics)
        {
            // Handled: nothing is drawn.
            return true;
        }
    }
}
