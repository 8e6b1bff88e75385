/*
 * Carries the list item and index that a selection is about to change to, and a handler can set
 * the inherited Cancel flag to stop the change.
 */
using Infragistics.Win;

namespace SybeVan.ImageManager.Client.Controls {
    public class ValueChangingEventArgs : System.ComponentModel.CancelEventArgs {
        public ValueChangingEventArgs(Infragistics.Win.ValueListItem newSelectedItem, int newSelectedIndex) {
            m_newSelectedItem = newSelectedItem;
            m_newSelectedIndex = newSelectedIndex;
        }

        private Infragistics.Win.ValueListItem m_newSelectedItem;
        public Infragistics.Win.ValueListItem NewSelectedItem {
            get { return m_newSelectedItem; }
        }

        /// <summary>
        /// The constructor body runs after this initializer and overwrites it, so -1 never remains
        /// once construction finishes.
        /// </summary>
        private int m_newSelectedIndex = -1;
        public int NewSelectedIndex {
            get { return m_newSelectedIndex; }
        }
    }
}
