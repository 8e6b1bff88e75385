// Stand-in for Infragistics.Win.FontData, written from the client's calls: the font settings of an
// appearance (name, size, bold); a change repaints the controls showing the appearance.
using System;

namespace Infragistics.Win
{
    [Serializable]
    public class FontData
    {
        private readonly AppearanceBase owner;
        private string name;
        private float sizeInPoints;
        private DefaultableBoolean bold;

        internal FontData(AppearanceBase owner)
        {
            this.owner = owner;
        }

        public string Name
        {
            get { return name; }
            set { name = value; owner.OnChanged(); }
        }

        public float SizeInPoints
        {
            get { return sizeInPoints; }
            set { sizeInPoints = value; owner.OnChanged(); }
        }

        public DefaultableBoolean Bold
        {
            get { return bold; }
            set { bold = value; owner.OnChanged(); }
        }

        public string BoldAsString
        {
            get { return bold.ToString(); }
            set { Bold = (DefaultableBoolean)Enum.Parse(typeof(DefaultableBoolean), value, true); }
        }
    }
}
