// Stand-in for Infragistics.Win.AppearanceBase, written from the client's calls: the look of a control or
// item (colours, gradient, image, alignment, trimming, font). Controls read it when they paint and listen to
// Changed, so an appearance mutated after it was assigned shows at once.
using System;
using System.Drawing;

namespace Infragistics.Win
{
    [Serializable]
    public abstract class AppearanceBase
    {
        private Color backColor = Color.Empty;
        private Color backColor2 = Color.Empty;
        private Color borderColor = Color.Empty;
        private Color foreColor = Color.Empty;
        private GradientStyle backGradientStyle;
        private Alpha backColorAlpha;
        private short alphaLevel;
        private object image;
        private HAlign textHAlign;
        private VAlign textVAlign;
        private HAlign imageHAlign;
        private VAlign imageVAlign;
        private TextTrimming textTrimming;
        private FontData fontData;

        /// <summary>Raised on every change, so controls showing this appearance repaint.</summary>
        [field: NonSerialized]
        internal event EventHandler Changed;

        public Color BackColor
        {
            get { return backColor; }
            set { backColor = value; OnChanged(); }
        }

        public Color BackColor2
        {
            get { return backColor2; }
            set { backColor2 = value; OnChanged(); }
        }

        public GradientStyle BackGradientStyle
        {
            get { return backGradientStyle; }
            set { backGradientStyle = value; OnChanged(); }
        }

        public Alpha BackColorAlpha
        {
            get { return backColorAlpha; }
            set { backColorAlpha = value; OnChanged(); }
        }

        public Color BorderColor
        {
            get { return borderColor; }
            set { borderColor = value; OnChanged(); }
        }

        public Color ForeColor
        {
            get { return foreColor; }
            set { foreColor = value; OnChanged(); }
        }

        /// <summary>Opacity (1-255) of the text and image; 0 means not set (opaque).</summary>
        public short AlphaLevel
        {
            get { return alphaLevel; }
            set { alphaLevel = value; OnChanged(); }
        }

        /// <summary>An Image (Bitmap) or null; object-typed as the client assigns resource objects.</summary>
        public object Image
        {
            get { return image; }
            set { image = value; OnChanged(); }
        }

        public HAlign TextHAlign
        {
            get { return textHAlign; }
            set { textHAlign = value; OnChanged(); }
        }

        public VAlign TextVAlign
        {
            get { return textVAlign; }
            set { textVAlign = value; OnChanged(); }
        }

        public string TextHAlignAsString
        {
            get { return textHAlign.ToString(); }
            set { TextHAlign = (HAlign)Enum.Parse(typeof(HAlign), value, true); }
        }

        public string TextVAlignAsString
        {
            get { return textVAlign.ToString(); }
            set { TextVAlign = (VAlign)Enum.Parse(typeof(VAlign), value, true); }
        }

        public HAlign ImageHAlign
        {
            get { return imageHAlign; }
            set { imageHAlign = value; OnChanged(); }
        }

        public VAlign ImageVAlign
        {
            get { return imageVAlign; }
            set { imageVAlign = value; OnChanged(); }
        }

        public TextTrimming TextTrimming
        {
            get { return textTrimming; }
            set { textTrimming = value; OnChanged(); }
        }

        public FontData FontData
        {
            get
            {
                if (fontData == null)
                {
                    fontData = new FontData(this);
                }
                return fontData;
            }
        }

        internal FontData FontDataIfAny
        {
            get { return fontData; }
        }

        internal void OnChanged()
        {
            EventHandler handler = Changed;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
    }
}
