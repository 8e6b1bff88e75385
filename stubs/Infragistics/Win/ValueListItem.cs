// Stand-in for Infragistics.Win.ValueListItem and its collection, written from the client's calls: one entry of
// a value list (a data value, the text shown for it and an appearance with its image).
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Infragistics.Win
{
    [Serializable]
    public class ValueListItem : IDisposable, ISerializable
    {
        private object dataValue;
        private string displayText;
        [NonSerialized]
        private AppearanceSlot appearance;
        [NonSerialized]
        internal ValueListItemsCollection Owner;

        public ValueListItem()
        {
        }

        public ValueListItem(object dataValue, string displayText)
        {
            this.dataValue = dataValue;
            this.displayText = displayText;
        }

        protected ValueListItem(SerializationInfo info, StreamingContext context)
        {
            dataValue = info.GetValue("DataValue", typeof(object));
            displayText = info.GetString("DisplayText");
        }

        public object DataValue
        {
            get { return dataValue; }
            set { dataValue = value; OnChanged(this, EventArgs.Empty); }
        }

        public string DisplayText
        {
            get { return displayText; }
            set { displayText = value; OnChanged(this, EventArgs.Empty); }
        }

        public Appearance Appearance
        {
            get
            {
                if (appearance == null)
                {
                    appearance = new AppearanceSlot(OnChanged);
                }
                return (Appearance)appearance.Get();
            }
        }

        public virtual void Dispose()
        {
            if (appearance != null)
            {
                appearance.Release();
            }
        }

        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("DataValue", dataValue);
            info.AddValue("DisplayText", displayText);
        }

        public override string ToString()
        {
            return displayText ?? (dataValue == null ? string.Empty : dataValue.ToString());
        }

        private void OnChanged(object sender, EventArgs e)
        {
            if (Owner != null)
            {
                Owner.OnItemChanged(this);
            }
        }
    }

    public class ValueListItemsCollection
    {
        private readonly List<ValueListItem> items = new List<ValueListItem>();
        private readonly Action<ValueListItem> itemAdded;
        private readonly Action<ValueListItem> itemChanged;

        internal ValueListItemsCollection(Action<ValueListItem> itemAdded, Action<ValueListItem> itemChanged)
        {
            this.itemAdded = itemAdded;
            this.itemChanged = itemChanged;
        }

        public int Count
        {
            get { return items.Count; }
        }

        public ValueListItem this[int index]
        {
            get { return items[index]; }
        }

        public ValueListItem Add(ValueListItem item)
        {
            item.Owner = this;
            items.Add(item);
            itemAdded(item);
            return item;
        }

        internal void OnItemChanged(ValueListItem item)
        {
            itemChanged(item);
        }
    }
}
