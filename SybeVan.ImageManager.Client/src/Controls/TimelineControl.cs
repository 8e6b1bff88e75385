using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace SybeVan.ImageManager.Client.Controls
{
    /// <summary>
    /// One day as a row of hour tiles, each split into four quarter-hour segments. A segment that
    /// holds items shows the image of its first item that has one, else SegmentImage; clicking it
    /// selects it and raises SelectionChanged. A day wider than the control is scrolled by dragging
    /// the tiles; with SelectionAutoScroll set, selecting a segment scrolls it into view.
    /// </summary>
    public class TimelineControl : Control
    {
        private const int HourWidth = 60;
        private const int SegmentsPerHour = 4;
        private const int SegmentWidth = HourWidth / SegmentsPerHour;
        private const int HeaderHeight = 18;

        private TimelineSegmentCollection m_segments;
        private TimelineSegment m_selectedSegment;
        private Image m_segmentImage;
        private bool m_selectionAutoScroll;
        private int m_scrollOffset;
        private int m_dragStartX = -1;
        private int m_dragStartOffset;
        private bool m_dragged;

        public event EventHandler<TimelineSegmentEventArgs> SelectionChanged;

        public TimelineControl()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw
                | ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor, true);

            TimelineSegment[] segments = new TimelineSegment[24 * SegmentsPerHour];
            for (int i = 0; i < segments.Length; i++)
            {
                segments[i] = new TimelineSegment(TimeSpan.FromMinutes(i * 15), TimeSpan.FromMinutes((i + 1) * 15));
            }
            m_segments = new TimelineSegmentCollection(segments);
        }

        public TimelineSegmentCollection Segments
        {
            get { return m_segments; }
        }

        /// <summary>
        /// The segments holding at least one item, in time order.
        /// </summary>
        public List<TimelineSegment> PopulatedSegments
        {
            get { return m_segments.FindAll(s => s.Items.Count > 0); }
        }

        public Image SegmentImage
        {
            get { return m_segmentImage; }
            set { m_segmentImage = value; Invalidate(); }
        }

        public bool SelectionAutoScroll
        {
            get { return m_selectionAutoScroll; }
            set { m_selectionAutoScroll = value; }
        }

        /// <summary>
        /// The selected segment; a new segment other than null raises SelectionChanged.
        /// </summary>
        public TimelineSegment SelectedSegment
        {
            get { return m_selectedSegment; }
            set
            {
                if (value == m_selectedSegment)
                    return;

                m_selectedSegment = value;

                if (value != null && m_selectionAutoScroll)
                {
                    int left = m_segments.IndexOf(value) * SegmentWidth;
                    if (left < m_scrollOffset || left + SegmentWidth > m_scrollOffset + Width)
                        ScrollTo(left + SegmentWidth / 2 - Width / 2);
                }
                Invalidate();

                if (value != null && SelectionChanged != null)
                    SelectionChanged(this, new TimelineSegmentEventArgs(value));
            }
        }

        /// <summary>
        /// Empties every segment and drops the selection, without raising SelectionChanged.
        /// </summary>
        public void Clear()
        {
            m_segments.ForEach(s => s.Items.Clear());
            m_selectedSegment = null;
            Invalidate();
        }

        private void ScrollTo(int offset)
        {
            m_scrollOffset = Math.Max(0, Math.Min(offset, 24 * HourWidth - Width));
            Invalidate();
        }

        private TimelineSegment SegmentAt(int x)
        {
            int index = (x + m_scrollOffset) / SegmentWidth;
            return (index >= 0 && index < m_segments.Count) ? m_segments[index] : null;
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            ScrollTo(m_scrollOffset);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Left)
            {
                m_dragStartX = e.X;
                m_dragStartOffset = m_scrollOffset;
                m_dragged = false;
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (m_dragStartX >= 0 && Math.Abs(e.X - m_dragStartX) > SystemInformation.DragSize.Width)
            {
                m_dragged = true;
                Cursor = Cursors.SizeWE;
                ScrollTo(m_dragStartOffset - (e.X - m_dragStartX));
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (m_dragStartX >= 0 && !m_dragged)
            {
                TimelineSegment segment = SegmentAt(e.X);
                if (segment != null && segment.Items.Count > 0)
                    SelectedSegment = segment;
            }
            m_dragStartX = -1;
            Cursor = Cursors.Default;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            int tileHeight = Height - HeaderHeight - 1;

            using (Pen tilePen = new Pen(SystemColors.ControlDark))
            using (Pen quarterPen = new Pen(SystemColors.ControlLight))
            using (Brush textBrush = new SolidBrush(ForeColor))
            using (Brush selectedBrush = new SolidBrush(SystemColors.Highlight))
            {
                for (int hour = 0; hour < 24; hour++)
                {
                    int left = hour * HourWidth - m_scrollOffset;
                    if (left + HourWidth < 0 || left > Width)
                        continue;

                    g.DrawString(DateTime.Today.AddHours(hour).ToShortTimeString(), Font, textBrush, left + 2, 2);
                    g.FillRectangle(SystemBrushes.Window, left, HeaderHeight, HourWidth, tileHeight);
                    for (int quarter = 1; quarter < SegmentsPerHour; quarter++)
                        g.DrawLine(quarterPen, left + quarter * SegmentWidth, HeaderHeight + 1, left + quarter * SegmentWidth, HeaderHeight + tileHeight - 1);
                    g.DrawRectangle(tilePen, left, HeaderHeight, HourWidth, tileHeight);
                }

                for (int i = 0; i < m_segments.Count; i++)
                {
                    TimelineSegment segment = m_segments[i];
                    if (segment.Items.Count == 0)
                        continue;

                    Rectangle bounds = new Rectangle(i * SegmentWidth - m_scrollOffset, HeaderHeight + 1, SegmentWidth, tileHeight - 1);
                    if (segment == m_selectedSegment)
                        g.FillRectangle(selectedBrush, bounds);

                    Image image = m_segmentImage;
                    TimelineItem marked = segment.Items.Find(item => item.Image != null);
                    if (marked != null)
                        image = marked.Image;

                    if (image != null)
                        g.DrawImage(image, bounds.Left + (bounds.Width - image.Width) / 2, bounds.Top + (bounds.Height - image.Height) / 2, image.Width, image.Height);
                }
            }
        }
    }
}
