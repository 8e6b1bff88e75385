// Stand-in for the Infragistics UltraCalendarCombo control and its DateButtons, written from the client's calls:
// a date box (Value is an object holding a DateTime) showing the date in Format, with optional spin buttons that
// step a day and a drop-down month calendar with date buttons (e.g. Today) under it; ValueChanged on each change.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Infragistics.Win.UltraWinSchedule.CalendarCombo;

namespace Infragistics.Win.UltraWinSchedule
{
    public class UltraCalendarCombo : Control, ISupportInitialize
    {
        private readonly AppearanceSlot appearance;
        private readonly DateButtonsCollection dateButtons = new DateButtonsCollection();
        private object value = DateTime.Today;
        private string format = "d";
        private bool spinButtonsVisible;
        private Form dropDown;

        public UltraCalendarCombo()
        {
            appearance = new AppearanceSlot(OnAppearanceChanged);
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
                | ControlStyles.ResizeRedraw | ControlStyles.Selectable | ControlStyles.SupportsTransparentBackColor, true);
            BackColor = SystemColors.Window;
        }

        public event EventHandler ValueChanged;

        public Appearance Appearance
        {
            get { return (Appearance)appearance.Get(); }
            set { appearance.Set(value); }
        }

        /// <summary>The date (a DateTime), or null when none is chosen.</summary>
        public object Value
        {
            get { return value; }
            set
            {
                object date = value == null ? null : (object)Convert.ToDateTime(value, CultureInfo.CurrentCulture);
                if (Equals(date, this.value))
                {
                    return;
                }
                this.value = date;
                Invalidate();
                OnValueChanged(EventArgs.Empty);
            }
        }

        /// <summary>The date as shown (Value in Format); empty when there is no value.</summary>
        public override string Text
        {
            get { return value == null ? string.Empty : ((DateTime)value).ToString(format, CultureInfo.CurrentCulture); }
            set { Value = string.IsNullOrEmpty(value) ? null : (object)DateTime.Parse(value, CultureInfo.CurrentCulture); }
        }

        /// <summary>A DateTime format string (standard or custom).</summary>
        public string Format
        {
            get { return format; }
            set { format = string.IsNullOrEmpty(value) ? "d" : value; Invalidate(); }
        }

        /// <summary>The buttons shown under the drop-down calendar; each sets the value to its date (Today).</summary>
        public DateButtonsCollection DateButtons
        {
            get { return dateButtons; }
        }

        /// <summary>Shows the up/down buttons that step the date by one day.</summary>
        public bool SpinButtonsVisible
        {
            get { return spinButtonsVisible; }
            set { spinButtonsVisible = value; Invalidate(); }
        }

        /// <summary>Choosing a day in the drop-down calendar sets the value at once (as it always does here).</summary>
        public bool AutoSelectionUpdate { get; set; }

        /// <summary>The height the designer fixed for the box.</summary>
        public int NonAutoSizeHeight { get; set; }

        public string StyleSetName { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        protected virtual void OnValueChanged(EventArgs e)
        {
            EventHandler handler = ValueChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        private Rectangle DropButtonRect
        {
            get { return new Rectangle(ClientSize.Width - 18, 1, 17, Math.Max(ClientSize.Height - 2, 0)); }
        }

        private Rectangle SpinUpRect
        {
            get { return new Rectangle(ClientSize.Width - 33, 1, 15, Math.Max((ClientSize.Height - 2) / 2, 0)); }
        }

        private Rectangle SpinDownRect
        {
            get
            {
                Rectangle up = SpinUpRect;
                return new Rectangle(up.X, up.Bottom, up.Width, Math.Max(ClientSize.Height - 2 - up.Height, 0));
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            AppearanceData data = AppearanceData.Resolve(appearance.Value);
            if (data.IsBackTransparent)
            {
                data.BackColor = BackColor;
                data.BackColorAlpha = Alpha.Default;
            }
            data.DrawBackground(g, ClientRectangle);
            ControlPaint.DrawBorder(g, ClientRectangle, SystemColors.ControlDark, ButtonBorderStyle.Solid);

            int right = spinButtonsVisible ? SpinUpRect.X : DropButtonRect.X;
            Rectangle textRect = new Rectangle(4, 1, Math.Max(right - 5, 0), Math.Max(ClientSize.Height - 2, 0));
            if (Focused)
            {
                using (SolidBrush brush = new SolidBrush(SystemColors.Highlight))
                {
                    g.FillRectangle(brush, textRect);
                }
                data.ForeColor = SystemColors.HighlightText;
            }
            data.TextVAlign = VAlign.Middle;
            data.TextTrimming = TextTrimming.EllipsisCharacter;
            data.DrawImageAndText(g, textRect, Text, Font, ForeColor, Enabled, false, false, Size.Empty, HAlign.Left, VAlign.Middle);

            ButtonState state = Enabled ? ButtonState.Normal : ButtonState.Inactive;
            if (spinButtonsVisible)
            {
                ControlPaint.DrawScrollButton(g, SpinUpRect, ScrollButton.Up, state);
                ControlPaint.DrawScrollButton(g, SpinDownRect, ScrollButton.Down, state);
            }
            ControlPaint.DrawComboButton(g, DropButtonRect, state);
            base.OnPaint(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button != MouseButtons.Left || !Enabled)
            {
                return;
            }
            Focus();
            if (spinButtonsVisible && SpinUpRect.Contains(e.Location))
            {
                StepDays(1);
            }
            else if (spinButtonsVisible && SpinDownRect.Contains(e.Location))
            {
                StepDays(-1);
            }
            else
            {
                ShowDropDown();
            }
        }

        protected override bool IsInputKey(Keys keyData)
        {
            return keyData == Keys.Up || keyData == Keys.Down || base.IsInputKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Handled)
            {
                return;
            }
            if (e.KeyCode == Keys.F4 || (e.Alt && e.KeyCode == Keys.Down))
            {
                ShowDropDown();
            }
            else if (e.KeyCode == Keys.Up)
            {
                StepDays(1);
            }
            else if (e.KeyCode == Keys.Down)
            {
                StepDays(-1);
            }
            else
            {
                return;
            }
            e.Handled = true;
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

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                appearance.Release();
                if (dropDown != null)
                {
                    dropDown.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void StepDays(int days)
        {
            DateTime date = value == null ? DateTime.Today : (DateTime)value;
            Value = date.AddDays(days);
        }

        /// <summary>Opens the month calendar under the box, with the date buttons below it, in a borderless window.</summary>
        private void ShowDropDown()
        {
            if (dropDown != null)
            {
                dropDown.Dispose();
            }
            MonthGrid calendar = new MonthGrid(value == null ? DateTime.Today : (DateTime)value, Font);
            calendar.Location = Point.Empty;
            calendar.DateChosen += delegate(object sender, EventArgs e) { CloseDropDown(calendar.Date); };

            dropDown = new Form();
            dropDown.FormBorderStyle = FormBorderStyle.None;
            dropDown.ShowInTaskbar = false;
            dropDown.StartPosition = FormStartPosition.Manual;
            dropDown.Controls.Add(calendar);
            int height = calendar.Height;
            int right = calendar.Width;
            foreach (DateButton dateButton in dateButtons)
            {
                Button button = new Button();
                button.Text = dateButton.Caption ?? "Today";
                button.AutoSize = true;
                button.Click += delegate { CloseDropDown(DateTime.Today); };
                dropDown.Controls.Add(button);
                right -= button.PreferredSize.Width + 4;
                button.Location = new Point(right, calendar.Height + 4);
                height = calendar.Height + button.PreferredSize.Height + 8;
            }
            dropDown.ClientSize = new Size(calendar.Width, height);
            dropDown.Location = PointToScreen(new Point(0, Height));
            dropDown.Deactivate += delegate { if (dropDown != null) dropDown.BeginInvoke((MethodInvoker)delegate { CloseDropDown(null); }); };
            dropDown.Show(FindForm());
            calendar.Focus();
        }

        /// <summary>Closes the drop-down; a date given becomes the value.</summary>
        private void CloseDropDown(DateTime? date)
        {
            Form closing = dropDown;
            dropDown = null;
            if (closing != null)
            {
                closing.Dispose();
            }
            if (date.HasValue)
            {
                Value = date.Value.Date;
                Focus();
            }
        }

        private void OnAppearanceChanged(object sender, EventArgs e)
        {
            Invalidate();
        }
    }

    public class DateButtonsCollection : List<DateButton>
    {
    }

    /// <summary>The month shown in the drop-down: arrows to change month, a click on a day chooses it.</summary>
    internal sealed class MonthGrid : Control
    {
        private const int CellWidth = 28;
        private const int CellHeight = 20;
        private DateTime month;
        private DateTime date;

        public MonthGrid(DateTime date, Font font)
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
                | ControlStyles.Selectable, true);
            this.date = date.Date;
            month = new DateTime(date.Year, date.Month, 1);
            Font = font;
            BackColor = SystemColors.Window;
            Size = new Size(7 * CellWidth + 2, 8 * CellHeight + 2);
        }

        public event EventHandler DateChosen;

        public DateTime Date
        {
            get { return date; }
        }

        /// <summary>The first day drawn: the start of the week holding the first of the month.</summary>
        private DateTime FirstShown
        {
            get
            {
                DayOfWeek first = CultureInfo.CurrentCulture.DateTimeFormat.FirstDayOfWeek;
                return month.AddDays(-(((int)month.DayOfWeek - (int)first + 7) % 7));
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            DateTimeFormatInfo info = CultureInfo.CurrentCulture.DateTimeFormat;
            using (StringFormat centre = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
            using (Font bold = new Font(Font, FontStyle.Bold))
            {
                Rectangle title = new Rectangle(1, 1, Width - 2, CellHeight);
                g.FillRectangle(SystemBrushes.ActiveCaption, title);
                g.DrawString(month.ToString("Y", CultureInfo.CurrentCulture), bold, SystemBrushes.ActiveCaptionText, title, centre);
                g.DrawString("\u25C4", Font, SystemBrushes.ActiveCaptionText, new Rectangle(1, 1, CellWidth, CellHeight), centre);
                g.DrawString("\u25BA", Font, SystemBrushes.ActiveCaptionText, new Rectangle(Width - 1 - CellWidth, 1, CellWidth, CellHeight), centre);
                for (int i = 0; i < 7; i++)
                {
                    string name = info.GetShortestDayName((DayOfWeek)(((int)info.FirstDayOfWeek + i) % 7));
                    g.DrawString(name, Font, SystemBrushes.GrayText, CellRect(0, i), centre);
                }
                g.DrawLine(SystemPens.ControlDark, 1, 2 * CellHeight + 1, Width - 2, 2 * CellHeight + 1);
                DateTime day = FirstShown;
                for (int row = 1; row <= 6; row++)
                {
                    for (int column = 0; column < 7; column++, day = day.AddDays(1))
                    {
                        Rectangle cell = CellRect(row, column);
                        Brush brush = day.Month == month.Month ? SystemBrushes.WindowText : SystemBrushes.GrayText;
                        if (day == date)
                        {
                            g.FillRectangle(SystemBrushes.Highlight, cell);
                            brush = SystemBrushes.HighlightText;
                        }
                        if (day == DateTime.Today)
                        {
                            g.DrawRectangle(Pens.Red, cell.X, cell.Y, cell.Width - 1, cell.Height - 1);
                        }
                        g.DrawString(day.Day.ToString(CultureInfo.CurrentCulture), Font, brush, cell, centre);
                    }
                }
            }
            ControlPaint.DrawBorder(g, ClientRectangle, SystemColors.ControlDark, ButtonBorderStyle.Solid);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Y < 1 + CellHeight)
            {
                if (e.X < 1 + CellWidth) month = month.AddMonths(-1);
                else if (e.X >= Width - 1 - CellWidth) month = month.AddMonths(1);
                Invalidate();
                return;
            }
            int row = (e.Y - 1) / CellHeight - 1;
            int column = (e.X - 1) / CellWidth;
            if (row >= 1 && row <= 6 && column >= 0 && column < 7)
            {
                date = FirstShown.AddDays((row - 1) * 7 + column);
                EventHandler handler = DateChosen;
                if (handler != null)
                {
                    handler(this, EventArgs.Empty);
                }
            }
        }

        private static Rectangle CellRect(int row, int column)
        {
            return new Rectangle(1 + column * CellWidth, 1 + (row + 1) * CellHeight, CellWidth, CellHeight);
        }
    }
}

namespace Infragistics.Win.UltraWinSchedule.CalendarCombo
{
    /// <summary>A button under the drop-down calendar that chooses today's date.</summary>
    public class DateButton
    {
        /// <summary>The button's text; null shows "Today".</summary>
        public string Caption { get; set; }
    }
}
