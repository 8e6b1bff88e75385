// Stand-in for the Infragistics UltraComboEditor control, written from the client's calls: a drop-down list of
// ValueListItems, each shown with its DisplayText.
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors
{
    public class UltraComboEditor : ComboBox
    {
        private readonly ValueListItemsCollection items;

        public UltraComboEditor()
        {
            DropDownStyle = ComboBoxStyle.DropDownList;
            items = new ValueListItemsCollection(OnItemAdded, OnItemChanged);
        }

        public new ValueListItemsCollection Items
        {
            get { return items; }
        }

        private void OnItemAdded(ValueListItem item)
        {
            base.Items.Add(item);
        }

        private void OnItemChanged(ValueListItem item)
        {
            int index = base.Items.IndexOf(item);
            if (index >= 0)
            {
                base.Items[index] = item;
            }
        }
    }
}
