// Part of the stand-in for Infragistics.Win appearances: the resolved look of one element at paint time,
// merged from its appearance layers (e.g. pressed over hot-tracked over normal over the control's), and the
// drawing of background, border, image and text from it. Used by every control of this replacement.
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace Infragistics.Win
{
    internal sealed class AppearanceData
    {
        private const int ImageTextGap = 3;
        private static readonly Dictionary<string, Font> fonts = new Dictionary<string, Font>();
        private static Graphics measuring;

        public Color BackColor = Color.Empty;
        public Color BackColor2 = Color.Empty;
        public Color BorderColor = Color.Empty;
        public Color ForeColor = Color.Empty;
        public GradientStyle BackGradientStyle;
        public Alpha BackColorAlpha;
        public short AlphaLevel;
        public Image Image;
        public HAlign TextHAlign;
        public VAlign TextVAlign;
        public HAlign ImageHAlign;
        public VAlign ImageVAlign;
        public TextTrimming TextTrimming;
        public string FontName;
        public float FontSize;
        public DefaultableBoolean FontBold;

        /// <summary>Merges the layers, the first one that sets a value winning; null layers are skipped.</summary>
        public static AppearanceData Resolve(params AppearanceBase[] layers)
        {
            AppearanceData d = new AppearanceData();
            for (int i = layers.Length - 1; i >= 0; i--)
            {
                AppearanceBase a = layers[i];
                if (a == null)
                {
                    continue;
                }
                if (!a.BackColor.IsEmpty) d.BackColor = a.BackColor;
                if (!a.BackColor2.IsEmpty) d.BackColor2 = a.BackColor2;
                if (!a.BorderColor.IsEmpty) d.BorderColor = a.BorderColor;
                if (!a.ForeColor.IsEmpty) d.ForeColor = a.ForeColor;
                if (a.BackGradientStyle != GradientStyle.Default) d.BackGradientStyle = a.BackGradientStyle;
                if (a.BackColorAlpha != Alpha.Default) d.BackColorAlpha = a.BackColorAlpha;
                if (a.AlphaLevel != 0) d.AlphaLevel = a.AlphaLevel;
                if (a.Image is Image) d.Image = (Image)a.Image;
                if (a.TextHAlign != HAlign.Default) d.TextHAlign = a.TextHAlign;
                if (a.TextVAlign != VAlign.Default) d.TextVAlign = a.TextVAlign;
                if (a.ImageHAlign != HAlign.Default) d.ImageHAlign = a.ImageHAlign;
                if (a.ImageVAlign != VAlign.Default) d.ImageVAlign = a.ImageVAlign;
                if (a.TextTrimming != TextTrimming.Default) d.TextTrimming = a.TextTrimming;
                FontData f = a.FontDataIfAny;
                if (f != null)
                {
                    if (!string.IsNullOrEmpty(f.Name)) d.FontName = f.Name;
                    if (f.SizeInPoints > 0) d.FontSize = f.SizeInPoints;
                    if (f.Bold != DefaultableBoolean.Default) d.FontBold = f.Bold;
                }
            }
            return d;
        }

        /// <summary>True when the background is left to show through (transparent or no colour set).</summary>
        public bool IsBackTransparent
        {
            get { return BackColorAlpha == Alpha.Transparent || BackColor.IsEmpty || BackColor.A == 0; }
        }

        /// <summary>The control's font with this appearance's name, size and bold applied (cached, not to be disposed).</summary>
        public Font GetFont(Font baseFont)
        {
            if (FontName == null && FontSize <= 0 && FontBold == DefaultableBoolean.Default)
            {
                return baseFont;
            }
            string name = FontName ?? baseFont.FontFamily.Name;
            float size = FontSize > 0 ? FontSize : baseFont.SizeInPoints;
            FontStyle style = baseFont.Style;
            if (FontBold == DefaultableBoolean.True) style |= FontStyle.Bold;
            if (FontBold == DefaultableBoolean.False) style &= ~FontStyle.Bold;
            string key = name + "|" + size + "|" + (int)style;
            lock (fonts)
            {
                Font font;
                if (!fonts.TryGetValue(key, out font))
                {
                    font = new Font(name, size, style, GraphicsUnit.Point);
                    fonts[key] = font;
                }
                return font;
            }
        }

        /// <summary>The size the text takes when drawn on one line in this font (as DrawImageAndText draws it).</summary>
        public static Size MeasureText(string text, Font font)
        {
            lock (fonts)
            {
                if (measuring == null)
                {
                    measuring = Graphics.FromImage(new Bitmap(1, 1));
                }
                SizeF size = measuring.MeasureString(text, font);
                return new Size((int)System.Math.Ceiling(size.Width) + 1, (int)System.Math.Ceiling(size.Height));
            }
        }

        /// <summary>Fills the rectangle with the back colour, or a gradient to BackColor2; nothing when transparent.</summary>
        public void DrawBackground(Graphics g, Rectangle r)
        {
            if (IsBackTransparent || r.Width <= 0 || r.Height <= 0)
            {
                return;
            }
            if (!BackColor2.IsEmpty && (BackGradientStyle == GradientStyle.Horizontal || BackGradientStyle == GradientStyle.Vertical))
            {
                LinearGradientMode mode = BackGradientStyle == GradientStyle.Horizontal ? LinearGradientMode.Horizontal : LinearGradientMode.Vertical;
                using (LinearGradientBrush brush = new LinearGradientBrush(r, BackColor, BackColor2, mode))
                {
                    g.FillRectangle(brush, r);
                }
                return;
            }
            using (SolidBrush brush = new SolidBrush(BackColor))
            {
                g.FillRectangle(brush, r);
            }
        }

        /// <summary>Draws a one-pixel border in the given colour, or BorderColor when that is set.</summary>
        public void DrawBorder(Graphics g, Rectangle r, Color fallback)
        {
            Color color = BorderColor.IsEmpty ? fallback : BorderColor;
            using (Pen pen = new Pen(color))
            {
                g.DrawRectangle(pen, r.X, r.Y, r.Width - 1, r.Height - 1);
            }
        }

        /// <summary>
        /// Draws the image and text in the rectangle: the image placed by ImageHAlign/ImageVAlign, the text
        /// beside it aligned by TextHAlign/TextVAlign (or the defaults given), trimmed as TextTrimming says.
        /// </summary>
        public void DrawImageAndText(Graphics g, Rectangle r, string text, Font baseFont, Color defaultFore, bool enabled,
            bool wrap, bool mnemonic, Size imageSize, HAlign defaultTextH, VAlign defaultTextV)
        {
            Font font = GetFont(baseFont);
            HAlign textH = TextHAlign == HAlign.Default ? defaultTextH : TextHAlign;
            VAlign textV = TextVAlign == VAlign.Default ? defaultTextV : TextVAlign;
            Rectangle textRect = r;
            if (Image != null)
            {
                Size size = imageSize.IsEmpty ? Image.Size : imageSize;
                size = new Size(System.Math.Min(size.Width, System.Math.Max(r.Width, 0)), System.Math.Min(size.Height, System.Math.Max(r.Height, 0)));
                HAlign ih = ImageHAlign == HAlign.Default ? HAlign.Left : ImageHAlign;
                VAlign iv = ImageVAlign == VAlign.Default ? VAlign.Middle : ImageVAlign;
                int x;
                if (string.IsNullOrEmpty(text))
                {
                    x = ih == HAlign.Left ? r.X : ih == HAlign.Right ? r.Right - size.Width : r.X + (r.Width - size.Width) / 2;
                }
                else if (ih == HAlign.Right)
                {
                    x = r.Right - size.Width;
                    textRect = new Rectangle(r.X, r.Y, r.Width - size.Width - ImageTextGap, r.Height);
                }
                else if (ih == HAlign.Center)
                {
                    int textWidth = (int)System.Math.Ceiling(g.MeasureString(text, font).Width);
                    int total = System.Math.Min(r.Width, size.Width + ImageTextGap + textWidth);
                    x = r.X + (r.Width - total) / 2;
                    textRect = new Rectangle(x + size.Width + ImageTextGap, r.Y, r.Right - x - size.Width - ImageTextGap, r.Height);
                    textH = HAlign.Left;
                }
                else
                {
                    x = r.X;
                    textRect = new Rectangle(r.X + size.Width + ImageTextGap, r.Y, r.Width - size.Width - ImageTextGap, r.Height);
                }
                int y = iv == VAlign.Top ? r.Y : iv == VAlign.Bottom ? r.Bottom - size.Height : r.Y + (r.Height - size.Height) / 2;
                DrawImage(g, new Rectangle(x, y, size.Width, size.Height), enabled);
            }
            if (string.IsNullOrEmpty(text) || textRect.Width <= 0 || textRect.Height <= 0)
            {
                return;
            }
            Color fore = !enabled ? SystemColors.GrayText : ForeColor.IsEmpty ? defaultFore : ForeColor;
            if (AlphaLevel > 0 && AlphaLevel < 255)
            {
                fore = Color.FromArgb(AlphaLevel * fore.A / 255, fore);
            }
            using (StringFormat format = CreateFormat(wrap, mnemonic, textH, textV))
            using (SolidBrush brush = new SolidBrush(fore))
            {
                g.DrawString(text, font, brush, textRect, format);
            }
        }

        private StringFormat CreateFormat(bool wrap, bool mnemonic, HAlign h, VAlign v)
        {
            StringFormat format = new StringFormat();
            format.Alignment = h == HAlign.Center ? StringAlignment.Center : h == HAlign.Right ? StringAlignment.Far : StringAlignment.Near;
            format.LineAlignment = v == VAlign.Middle ? StringAlignment.Center : v == VAlign.Bottom ? StringAlignment.Far : StringAlignment.Near;
            format.HotkeyPrefix = mnemonic ? System.Drawing.Text.HotkeyPrefix.Show : System.Drawing.Text.HotkeyPrefix.None;
            if (!wrap)
            {
                format.FormatFlags |= StringFormatFlags.NoWrap;
            }
            switch (TextTrimming)
            {
                case TextTrimming.EllipsisCharacter:
                    format.Trimming = StringTrimming.EllipsisCharacter;
                    break;
                case TextTrimming.EllipsisWordWithLineLimit:
                    format.Trimming = StringTrimming.EllipsisWord;
                    format.FormatFlags |= StringFormatFlags.LineLimit;
                    break;
                default:
                    format.Trimming = StringTrimming.None;
                    break;
            }
            return format;
        }

        private void DrawImage(Graphics g, Rectangle r, bool enabled)
        {
            if (!enabled)
            {
                using (Bitmap scaled = new Bitmap(Image, r.Size))
                {
                    ControlPaint.DrawImageDisabled(g, scaled, r.X, r.Y, Color.Transparent);
                }
                return;
            }
            if (AlphaLevel > 0 && AlphaLevel < 255)
            {
                ColorMatrix matrix = new ColorMatrix();
                matrix.Matrix33 = AlphaLevel / 255f;
                using (ImageAttributes attributes = new ImageAttributes())
                {
                    attributes.SetColorMatrix(matrix);
                    g.DrawImage(Image, r, 0, 0, Image.Width, Image.Height, GraphicsUnit.Pixel, attributes);
                }
                return;
            }
            g.DrawImage(Image, r);
        }
    }
}
