// Stand-in for the Infragistics UltraPanel control, written from the client's calls: a panel whose children go
// in ClientArea, drawn from its Appearance (colour or gradient, read at paint time) with an optional solid border
// in the appearance's BorderColor.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.Misc
{
    public class UltraPanel : Control
    {
        private readonly AppearanceSlot appearance;
        private readonly ClientAreaPanel clientArea;
        private UIElementBorderStyle borderStyle;

        public UltraPanel()
        {
            appearance = new AppearanceSlot(OnAppearanceChanged);
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
                | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
            SetStyle(ControlStyles.Selectable, false);
            clientArea = new ClientAreaPanel(this);
            clientArea.Dock = DockStyle.Fill;
            Controls.Add(clientArea);
        }

        /// <summary>The panel that holds the children.</summary>
        public Panel ClientArea
        {
            get { return clientArea; }
        }

        public Appearance Appearance
        {
            get { return (Appearance)appearance.Get(); }
            set { appearance.Set(value); }
        }

        /// <summary>Solid draws a one-pixel border around ClientArea; None and Default draw none.</summary>
        public UIElementBorderStyle BorderStyle
        {
            get { return borderStyle; }
            set
            {
                borderStyle = value;
                PerformLayout();
                Invalidate();
            }
        }

        /// <summary>Application styling is not part of this replacement; kept for the designers.</summary>
        public bool UseAppStyling { get; set; }

        /// <summary>The area ClientArea fills: inside the border when there is one.</summary>
        public override Rectangle DisplayRectangle
        {
            get
            {
                Rectangle area = ClientRectangle;
                return borderStyle == UIElementBorderStyle.Solid ? Rectangle.Inflate(area, -1, -1) : area;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (borderStyle == UIElementBorderStyle.Solid)
            {
                AppearanceData.Resolve(appearance.Value).DrawBorder(e.Graphics, ClientRectangle, SystemColors.ControlDark);
            }
            base.OnPaint(e);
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
            else if (!data.BackColor.IsEmpty)
            {
                base.BackColor = data.BackColor;
            }
            Invalidate();
            clientArea.Invalidate(true);
        }

        /// <summary>Draws the owner's appearance background across the owner's whole area.</summary>
        private sealed class ClientAreaPanel : Panel
        {
            private readonly UltraPanel owner;

            public ClientAreaPanel(UltraPanel owner)
            {
                this.owner = owner;
                SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
                    | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
            }

            protected override void OnPaintBackground(PaintEventArgs e)
            {
                base.OnPaintBackground(e);
                AppearanceData data = AppearanceData.Resolve(owner.appearance.Value);
                if (!data.BackColor2.IsEmpty)
                {
                    Rectangle area = owner.ClientRectangle;
                    area.Offset(-Left, -Top);
                    data.DrawBackground(e.Graphics, area);
                }
            }
        }
    }
}
