// Stand-in for Infragistics.Win.UIElement and its collection, written from the client's calls: a rectangle a
// control draws (a column header, a list item, ...), with child elements; controls of this replacement create
// them for the parts the client reaches (e.g. list-view headers for hot tracking, items for Invalidate).
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
    public class UIElement
    {
        private readonly Control control;
        private readonly UIElementsCollection childElements = new UIElementsCollection();
        private Rectangle rect;

        protected UIElement(Control control, Rectangle rect)
        {
            this.control = control;
            this.rect = rect;
        }

        /// <summary>The control the element is drawn on.</summary>
        internal Control Control
        {
            get { return control; }
        }

        public Rectangle Rect
        {
            get { return rect; }
            set { rect = value; }
        }

        public UIElementsCollection ChildElements
        {
            get { return childElements; }
        }

        /// <summary>Moves the element and its children.</summary>
        public void Offset(int deltaX, int deltaY)
        {
            rect.Offset(deltaX, deltaY);
            for (int i = 0; i < childElements.Count; i++)
            {
                childElements[i].Offset(deltaX, deltaY);
            }
        }

        /// <summary>Has the control repaint the element's area (children lie inside it).</summary>
        public void Invalidate(bool recursive)
        {
            if (control != null && !control.IsDisposed)
            {
                control.Invalidate(rect);
            }
        }
    }

    public class UIElementsCollection
    {
        private readonly List<UIElement> elements = new List<UIElement>();

        public int Count
        {
            get { return elements.Count; }
        }

        public UIElement this[int index]
        {
            get { return elements[index]; }
        }

        internal void Add(UIElement element)
        {
            elements.Add(element);
        }

        internal void Clear()
        {
            elements.Clear();
        }
    }

    /// <summary>The element of an option-set editor; no control of this replacement hosts option sets.</summary>
    public class OptionSetEmbeddableUIElement : UIElement
    {
        internal OptionSetEmbeddableUIElement(Control control, Rectangle rect)
            : base(control, rect)
        {
        }
    }
}
