// Stand-in for the Infragistics.Win UI-element event arguments and filter interfaces, written from the client's
// calls (ListView's hot tracking, ModeOptionSetCreationFilter, NoFocusRectDrawFilter).
using System;
using System.Drawing;

namespace Infragistics.Win
{
    public class UIElementEventArgs : EventArgs
    {
        private readonly UIElement element;

        public UIElementEventArgs(UIElement element)
        {
            this.element = element;
        }

        public UIElement Element
        {
            get { return element; }
        }
    }

    /// <summary>Lets code adjust the child elements a control creates for an element.</summary>
    public interface IUIElementCreationFilter
    {
        /// <summary>Called before the children of parent are created; true means the filter created them.</summary>
        bool BeforeCreateChildElements(UIElement parent);

        void AfterCreateChildElements(UIElement parent);
    }

    /// <summary>Lets code take over drawing done by a control (set through the control's DrawFilter).</summary>
    public interface IUIElementDrawFilter
    {
        /// <summary>
        /// Called before the control draws the focus rectangle of an element; true means the filter has
        /// handled it, and the control draws none.
        /// </summary>
        bool DrawFocusRect(UIElement element, Graphics graphics);
    }
}
