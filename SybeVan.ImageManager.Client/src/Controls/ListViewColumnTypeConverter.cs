using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using Infragistics.Win.UltraWinListView;

namespace SybeVan.ImageManager.Client.Controls
{
    /// <summary>
    /// Lets a property grid edit ListView.AutoSizedColumn: a column is shown by its key and picked
    /// from the main column and the sub-item columns of the list being edited.
    /// </summary>
    public class ListViewColumnTypeConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            string key = value as string;
            if (key == null)
                return base.ConvertFrom(context, culture, value);

            return Columns(context).Find(c => c.Key == key);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            UltraListViewColumnBase column = value as UltraListViewColumnBase;
            if (destinationType == typeof(string) && column != null)
                return column.Key;

            return base.ConvertTo(context, culture, value, destinationType);
        }

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return true;
        }

        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            return new StandardValuesCollection(Columns(context));
        }

        private static List<UltraListViewColumnBase> Columns(ITypeDescriptorContext context)
        {
            List<UltraListViewColumnBase> columns = new List<UltraListViewColumnBase>();
            UltraListView listView = (context != null) ? context.Instance as UltraListView : null;
            if (listView != null)
            {
                columns.Add(listView.MainColumn);
                foreach (UltraListViewSubItemColumn column in listView.SubItemColumns)
                    columns.Add(column);
            }
            return columns;
        }
    }
}
