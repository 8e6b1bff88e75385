using System;
using System.Windows.Forms;

namespace SybeVan.ImageManager.Client.Support
{
    /// <summary>
    /// Shows the wait cursor until disposed, then the cursor that was shown before.
    /// </summary>
    public class HourglassCursor : IDisposable
    {
        private readonly Cursor m_previous;

        public HourglassCursor()
        {
            m_previous = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
        }

        public void Dispose()
        {
            Cursor.Current = m_previous;
        }
    }
}
