// Stand-in for the Infragistics UltraCheckEditor control, written from the client's calls: a check box with
// its Appearance (colours, font) applied when set or changed.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors
{
    public class UltraCheckEditor : CheckBox, ISupportInitialize
    {
        private readonly AppearanceSlot appearance;
        private Font baseFont;

        public UltraCheckEditor()
        {
            appearance = new AppearanceSlot(OnAppearanceChanged);
        }

        public new Appearance Appearance
        {
            get { return (Appearance)appearance.Get(); }
            set { appearance.Set(value); }
        }

        /// <summary>The back colour of the editor area itself (the whole control here).</summary>
        public Color BackColorInternal
        {
            get { return BackColor; }
            set { BackColor = value; }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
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
            EditorAppearance.Apply(this, appearance.Value, ref baseFont);
        }
    }
}
