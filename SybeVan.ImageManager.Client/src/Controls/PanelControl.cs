using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace SybeVan.ImageManager.Client.Controls
{
    /// <summary>
    /// A panel framed by a one pixel border in its ForeColor: solid all round, or fading from the
    /// ForeColor at the top into the BackColor at the bottom.
    /// </summary>
    public class PanelControl : Panel
    {
        public enum PanelBorderStyle
        {
            Solid,
            Gradient
        }

        private PanelBorderStyle m_borderStyle = PanelBorderStyle.Solid;

        public PanelControl()
        {
            DoubleBuffered = true;
            SetStyle(ControlStyles.ResizeRedraw, true);
        }

        public new PanelBorderStyle BorderStyle
        {
            get { return m_borderStyle; }
            set { m_borderStyle = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            Rectangle border = new Rectangle(0, 0, Width - 1, Height - 1);
            if (border.Width <= 0 || border.Height <= 0)
            {
                return;
            }

            if (m_borderStyle == PanelBorderStyle.Gradient)
            {
                using (LinearGradientBrush brush = new LinearGradientBrush(new Rectangle(0, 0, Width, Height), ForeColor, BackColor, LinearGradientMode.Vertical))
                using (Pen pen = new Pen(brush))
                {
                    e.Graphics.DrawRectangle(pen, border);
                }
            }
            else
            {
                using (Pen pen = new Pen(ForeColor))
                {
                    e.Graphics.DrawRectangle(pen, border);
                }
            }
        }
    }
}
