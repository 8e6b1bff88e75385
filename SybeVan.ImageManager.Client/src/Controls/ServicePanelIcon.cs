using System;

using System.Drawing;
using System.Windows.Forms;

namespace SybeVan.ImageManager.Client.Controls
{
    public class ServicePanelIcon : System.Windows.Forms.Control
    {
        #region Private variables.

        private Image m_enabledImage;
        private Image m_disabledImage;
        private int m_imageX;
        private int m_imageY;

        #endregion

        #region Constructors.

        public ServicePanelIcon()
            : base()
        {
            // Set some basic drawing styles.
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        }

        #endregion

        #region Public members.

        public Image Image
        {
            get
            {
                return m_enabledImage;
            }
            set
            {
                m_enabledImage = value;

                if (m_enabledImage != null)
                {
                    // Create a disabled copy of the icon, releasing the previous copy.
                    if (m_disabledImage != null)
                    {
                        m_disabledImage.Dispose();
                    }
                    m_disabledImage = new Bitmap(value.Width, value.Height, value.PixelFormat);

                    // Draw the enabled icon into the image.
                    using (Graphics g = Graphics.FromImage(m_disabledImage))
                    {
                        ControlPaint.DrawImageDisabled(g, m_enabledImage, 0, 0, this.BackColor);
                    }

                    // Calculate to display the icon centered in the control.
                    m_imageX = this.ClientRectangle.Width / 2 - (m_enabledImage.Width / 2);
                    m_imageY = this.ClientRectangle.Height / 2 - (m_enabledImage.Height / 2);

                    // Redraw with the new image.
                    this.Invalidate();
                }
            }
        }

        #endregion

        #region Protected members.

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);

            // Redraw the control as the enabled state changed.
            this.Invalidate();
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);

            // Recalculate the flicker-free draw points.
            if (m_enabledImage != null)
            {
                // Calculate to display the icon centered in the control.
                m_imageX = this.ClientRectangle.Width / 2 - (m_enabledImage.Width / 2);
                m_imageY = this.ClientRectangle.Height / 2 - (m_enabledImage.Height / 2);
            }

            // Redraw.
            this.Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // Draw the image in the control.
            if (m_enabledImage != null)
            {
                e.Graphics.DrawImage(this.Enabled ? m_enabledImage : m_disabledImage,
                    m_imageX, m_imageY);
            }
        }

        #endregion
    }
}
