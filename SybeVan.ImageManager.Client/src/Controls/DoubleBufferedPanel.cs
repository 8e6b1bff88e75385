using System.Windows.Forms;

namespace SybeVan.ImageManager.Client.Controls
{
    /// <summary>
    /// A panel that paints through a back buffer, so custom painted headers and lists don't flicker.
    /// </summary>
    public class DoubleBufferedPanel : Panel
    {
        public DoubleBufferedPanel()
        {
            DoubleBuffered = true;
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
        }
    }
}
