using System;
using System.Windows.Forms;

namespace SybeVan.ImageManager.Client.Support
{
    /// <summary>
    /// Holds back the layout of a control while many changes are made to it, and lays it out and
    /// repaints it once at the end: until disposed, or around the given action.
    /// </summary>
    public class RedrawOptimizer : IDisposable
    {
        private Control m_control;

        public RedrawOptimizer(Control control)
        {
            m_control = control;
            m_control.SuspendLayout();
        }

        public RedrawOptimizer(Control control, MethodInvoker action)
            : this(control)
        {
            try
            {
                action.Invoke();
            }
            finally
            {
                Dispose();
            }
        }

        public void Dispose()
        {
            if (m_control != null)
            {
                m_control.ResumeLayout(true);
                m_control.Invalidate(true);
                m_control = null;
            }
        }
    }
}
