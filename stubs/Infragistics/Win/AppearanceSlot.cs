// Part of the stand-in for Infragistics.Win appearances: holds the appearance assigned to one property of a
// control or item (created on first read when none was assigned) and forwards its changes to the owner, so the
// owner repaints when the appearance is replaced or mutated later.
using System;

namespace Infragistics.Win
{
    internal sealed class AppearanceSlot
    {
        private readonly EventHandler changed;
        private AppearanceBase value;

        public AppearanceSlot(EventHandler changed)
        {
            this.changed = changed;
        }

        /// <summary>The assigned appearance, or null when none was assigned or read yet.</summary>
        public AppearanceBase Value
        {
            get { return value; }
        }

        public AppearanceBase Get()
        {
            if (value == null)
            {
                Set(new Appearance());
            }
            return value;
        }

        public void Set(AppearanceBase appearance)
        {
            if (value != null)
            {
                value.Changed -= changed;
            }
            value = appearance;
            if (value != null)
            {
                value.Changed += changed;
            }
            changed(this, EventArgs.Empty);
        }

        public void Release()
        {
            if (value != null)
            {
                value.Changed -= changed;
            }
        }
    }
}
