// Stand-in for the Infragistics UltraTextEditor control, written from the client's calls: a text box whose
// Appearance (colours, font, alignment) is applied when set or changed, raising ValueChanged as the text changes.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors
{
    public class UltraTextEditor : TextBox, ISupportInitialize
    {
        private readonly AppearanceSlot appearance;
        private Font baseFont;

        public UltraTextEditor()
        {
            appearance = new AppearanceSlot(OnAppearanceChanged);
        }

        public event EventHandler ValueChanged;

        public Appearance Appearance
        {
            get { return (Appearance)appearance.Get(); }
            set { appearance.Set(value); }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            EventHandler handler = ValueChanged;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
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
            TextAlign = EditorAppearance.Apply(this, appearance.Value, ref baseFont);
        }
    }
}
