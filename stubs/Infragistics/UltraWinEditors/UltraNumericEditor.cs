// Stand-in for the Infragistics UltraNumericEditor control, written from the client's calls: a spin box whose
// Value, MinValue, MaxValue and SpinIncrement are objects (read back in the type the limits were given in, e.g.
// int), with its Appearance applied when set or changed.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinMaskedEdit;

namespace Infragistics.Win.UltraWinEditors
{
    public class UltraNumericEditor : NumericUpDown
    {
        private readonly AppearanceSlot appearance;
        private Font baseFont;
        private Type valueType = typeof(int);
        private object minValue;
        private object maxValue;

        public UltraNumericEditor()
        {
            appearance = new AppearanceSlot(OnAppearanceChanged);
            Minimum = int.MinValue;
            Maximum = int.MaxValue;
        }

        public Appearance Appearance
        {
            get { return (Appearance)appearance.Get(); }
            set { appearance.Set(value); }
        }

        /// <summary>The value, in the type the limits were given in.</summary>
        public new object Value
        {
            get { return Convert.ChangeType(base.Value, valueType); }
            set { base.Value = Math.Max(Minimum, Math.Min(Maximum, Convert.ToDecimal(value))); }
        }

        public object MinValue
        {
            get { return minValue ?? Convert.ChangeType(Minimum, valueType); }
            set
            {
                minValue = value;
                valueType = value.GetType();
                Minimum = Convert.ToDecimal(value);
            }
        }

        public object MaxValue
        {
            get { return maxValue ?? Convert.ChangeType(Maximum, valueType); }
            set
            {
                maxValue = value;
                valueType = value.GetType();
                Maximum = Convert.ToDecimal(value);
            }
        }

        public object SpinIncrement
        {
            get { return Convert.ChangeType(Increment, valueType); }
            set { Increment = Convert.ToDecimal(value); }
        }

        /// <summary>The input mask, one 'n' per digit; MaxValue already bounds what can be entered.</summary>
        public string MaskInput { get; set; }

        /// <summary>How literals of the mask show; a plain number has none.</summary>
        public MaskMode MaskDisplayMode { get; set; }

        /// <summary>Tab moves to the next control (the only navigation used).</summary>
        public MaskedEditTabNavigation TabNavigation { get; set; }

        /// <summary>The spin buttons always show.</summary>
        public ButtonDisplayStyle SpinButtonDisplayStyle { get; set; }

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
