// Stand-in for the Infragistics UltraLabel control, written from the client's calls: a label drawn from its
// Appearance (background or gradient, image, aligned and trimmed text, font) read at paint time.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.Misc
{
    public class UltraLabel : Control
    {
        private readonly AppearanceSlot appearance;
        private Size padding;
        private Size imageSize;
        private bool wrapText = true;
        private bool useMnemonic = true;

        public UltraLabel()
        {
            appearance = new AppearanceSlot(OnAppearanceChanged);
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
                | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
            SetStyle(ControlStyles.Selectable, false);
            TabStop = false;
        }

        public Appearance Appearance
        {
            get { return (Appearance)appearance.Get(); }
            set { appearance.Set(value); }
        }

        /// <summary>Space kept between the edges and the contents: Width left and right, Height top and bottom.</summary>
        public new Size Padding
        {
            get { return padding; }
            set { padding = value; UpdateLook(); }
        }

        /// <summary>The size the image is drawn at; empty means its own size.</summary>
        public Size ImageSize
        {
            get { return imageSize; }
            set { imageSize = value; UpdateLook(); }
        }

        public bool WrapText
        {
            get { return wrapText; }
            set { wrapText = value; UpdateLook(); }
        }

        /// <summary>Whether an ampersand in the text underlines the next character.</summary>
        public bool UseMnemonic
        {
            get { return useMnemonic; }
            set { useMnemonic = value; UpdateLook(); }
        }

        /// <summary>Operating-system themes do not apply to this drawing; kept for the designers.</summary>
        public DefaultableBoolean UseOsThemes { get; set; }

        /// <summary>Application styling is not part of this replacement; kept for the designers.</summary>
        public bool UseAppStyling { get; set; }

        public string StyleSetName { get; set; }

        public override Size GetPreferredSize(Size proposedSize)
        {
            AppearanceData data = AppearanceData.Resolve(appearance.Value);
            Size size = Size.Empty;
            if (!string.IsNullOrEmpty(Text))
            {
                size = AppearanceData.MeasureText(Text, data.GetFont(Font));
            }
            if (data.Image != null)
            {
                Size image = imageSize.IsEmpty ? data.Image.Size : imageSize;
                size = new Size(size.Width + image.Width + (size.Width > 0 ? 3 : 0), Math.Max(size.Height, image.Height));
            }
            return new Size(size.Width + 2 * padding.Width, size.Height + 2 * padding.Height);
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            AppearanceData data = AppearanceData.Resolve(appearance.Value);
            if (!data.BackColor2.IsEmpty)
            {
                data.DrawBackground(e.Graphics, ClientRectangle);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            AppearanceData data = AppearanceData.Resolve(appearance.Value);
            Rectangle content = Rectangle.Inflate(ClientRectangle, -padding.Width, -padding.Height);
            data.DrawImageAndText(e.Graphics, content, Text, Font, ForeColor, Enabled, wrapText, useMnemonic, imageSize,
                HAlign.Left, VAlign.Top);
            base.OnPaint(e);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            UpdateLook();
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            UpdateLook();
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            Invalidate();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                appearance.Release();
            }
            base.Dispose(disposing);
        }

        private void OnAppearanceChanged(object sender, EventArgs e)
        {
            AppearanceData data = AppearanceData.Resolve(appearance.Value);
            if (data.BackColorAlpha == Alpha.Transparent || (!data.BackColor.IsEmpty && data.BackColor.A == 0))
            {
                base.BackColor = Color.Transparent;
            }
            else if (!data.BackColor.IsEmpty && data.BackColor2.IsEmpty)
            {
                base.BackColor = data.BackColor;
            }
            UpdateLook();
        }

        private void UpdateLook()
        {
            if (AutoSize)
            {
                Size = GetPreferredSize(Size.Empty);
            }
            Invalidate();
        }

        protected override void OnAutoSizeChanged(EventArgs e)
        {
            base.OnAutoSizeChanged(e);
            UpdateLook();
        }
    }
}
