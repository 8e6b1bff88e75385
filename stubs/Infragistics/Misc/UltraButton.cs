// Stand-in for the Infragistics UltraButton control, written from the client's calls: a push button (usable as
// a form's Accept/Cancel button) drawn from its Appearance, with HotTrackAppearance under the mouse and
// PressedAppearance while pressed, all read at paint time.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.Misc
{
    public class UltraButton : Control, IButtonControl
    {
        private readonly AppearanceSlot appearance;
        private readonly AppearanceSlot hotTrackAppearance;
        private readonly AppearanceSlot pressedAppearance;
        private UIElementButtonStyle buttonStyle;
        private DefaultableBoolean useFlatMode;
        private DefaultableBoolean useHotTracking;
        private Size imageSize;
        private bool showFocusRect = true;
        private bool isDefault;
        private bool hot;
        private bool pressed;

        public UltraButton()
        {
            appearance = new AppearanceSlot(OnAppearanceChanged);
            hotTrackAppearance = new AppearanceSlot(OnAppearanceChanged);
            pressedAppearance = new AppearanceSlot(OnAppearanceChanged);
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
                | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor | ControlStyles.Selectable
                | ControlStyles.StandardClick, true);
            SetStyle(ControlStyles.StandardDoubleClick, false);
        }

        public Appearance Appearance
        {
            get { return (Appearance)appearance.Get(); }
            set { appearance.Set(value); }
        }

        public Appearance HotTrackAppearance
        {
            get { return (Appearance)hotTrackAppearance.Get(); }
            set { hotTrackAppearance.Set(value); }
        }

        public Appearance PressedAppearance
        {
            get { return (Appearance)pressedAppearance.Get(); }
            set { pressedAppearance.Set(value); }
        }

        /// <summary>Borderless draws no button frame; the parent shows through an unset background.</summary>
        public UIElementButtonStyle ButtonStyle
        {
            get { return buttonStyle; }
            set
            {
                buttonStyle = value;
                if (value == UIElementButtonStyle.Borderless)
                {
                    base.BackColor = Color.Transparent;
                }
                Invalidate();
            }
        }

        /// <summary>True draws a flat one-line frame instead of a raised one.</summary>
        public DefaultableBoolean UseFlatMode
        {
            get { return useFlatMode; }
            set { useFlatMode = value; Invalidate(); }
        }

        /// <summary>False stops the HotTrackAppearance from showing under the mouse.</summary>
        public DefaultableBoolean UseHotTracking
        {
            get { return useHotTracking; }
            set { useHotTracking = value; Invalidate(); }
        }

        /// <summary>Operating-system themes do not apply to this drawing; kept for the designers.</summary>
        public DefaultableBoolean UseOsThemes { get; set; }

        /// <summary>The size the image is drawn at; empty means its own size.</summary>
        public Size ImageSize
        {
            get { return imageSize; }
            set { imageSize = value; Invalidate(); }
        }

        public bool ShowFocusRect
        {
            get { return showFocusRect; }
            set { showFocusRect = value; Invalidate(); }
        }

        /// <summary>Whether the default button gets a dark outline.</summary>
        public bool ShowOutline { get; set; } = true;

        /// <summary>Application styling is not part of this replacement; kept for the designers.</summary>
        public bool UseAppStyling { get; set; }

        public string StyleSetName { get; set; }

        public DialogResult DialogResult { get; set; }

        public void NotifyDefault(bool value)
        {
            isDefault = value;
            Invalidate();
        }

        public void PerformClick()
        {
            if (Enabled)
            {
                OnClick(EventArgs.Empty);
            }
        }

        protected override void OnClick(EventArgs e)
        {
            Form form = FindForm();
            if (form != null && DialogResult != DialogResult.None)
            {
                form.DialogResult = DialogResult;
            }
            base.OnClick(e);
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            hot = true;
            Invalidate();
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            hot = false;
            pressed = false;
            Invalidate();
            base.OnMouseLeave(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                pressed = true;
                Invalidate();
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            pressed = false;
            Invalidate();
            base.OnMouseUp(e);
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Space)
            {
                PerformClick();
            }
            base.OnKeyUp(e);
        }

        protected override bool ProcessMnemonic(char charCode)
        {
            if (CanSelect && IsMnemonic(charCode, Text))
            {
                PerformClick();
                return true;
            }
            return base.ProcessMnemonic(charCode);
        }

        protected override void OnGotFocus(EventArgs e)
        {
            Invalidate();
            base.OnGotFocus(e);
        }

        protected override void OnLostFocus(EventArgs e)
        {
            Invalidate();
            base.OnLostFocus(e);
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            Invalidate();
            base.OnEnabledChanged(e);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            Invalidate();
            base.OnTextChanged(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            Rectangle bounds = ClientRectangle;
            bool showHot = hot && Enabled && useHotTracking != DefaultableBoolean.False;
            AppearanceData data = AppearanceData.Resolve(
                pressed ? pressedAppearance.Value : null,
                showHot || pressed ? hotTrackAppearance.Value : null,
                appearance.Value);

            if (buttonStyle == UIElementButtonStyle.Borderless)
            {
                data.DrawBackground(g, bounds);
            }
            else
            {
                if (data.IsBackTransparent)
                {
                    data.BackColor = showHot ? ControlPaint.Light(SystemColors.Control) : SystemColors.Control;
                    data.BackColorAlpha = Alpha.Default;
                }
                data.DrawBackground(g, bounds);
                if (useFlatMode == DefaultableBoolean.True)
                {
                    ControlPaint.DrawBorder(g, bounds, SystemColors.ControlDark, ButtonBorderStyle.Solid);
                }
                else
                {
                    ControlPaint.DrawBorder3D(g, bounds, pressed ? Border3DStyle.Sunken : Border3DStyle.Raised);
                }
                if (isDefault && ShowOutline)
                {
                    ControlPaint.DrawBorder(g, bounds, SystemColors.WindowFrame, ButtonBorderStyle.Solid);
                }
            }

            Rectangle content = Rectangle.Inflate(bounds, -4, -3);
            if (pressed && buttonStyle != UIElementButtonStyle.Borderless)
            {
                content.Offset(1, 1);
            }
            data.DrawImageAndText(g, content, Text, Font, ForeColor, Enabled, false, true, imageSize, HAlign.Center, VAlign.Middle);

            if (Focused && showFocusRect && ShowFocusCues)
            {
                ControlPaint.DrawFocusRectangle(g, Rectangle.Inflate(bounds, -3, -3));
            }
            base.OnPaint(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                appearance.Release();
                hotTrackAppearance.Release();
                pressedAppearance.Release();
            }
            base.Dispose(disposing);
        }

        private void OnAppearanceChanged(object sender, EventArgs e)
        {
            Invalidate();
        }
    }
}
