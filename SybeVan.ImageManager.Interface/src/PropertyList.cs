/*
 * Keeps a list of named, typed values that can cross the wire as strings and be persisted to the
 * registry. Each PropertyItem records its value's runtime type and serializes the type name, the
 * name and the value as text. The text comes from the type's standard TypeConverter or, for arrays
 * and List<T>, from CollectionTypeConverter's JSON. PropertyList adds case-insensitive lookup,
 * update-or-add by name and typed reads with defaults, and its static helpers write user-changed
 * values to a RegistryKey and sync a caller's variable with the list.
 */
using System;
using System.Runtime;
using System.Runtime.Serialization;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.ComponentModel;
using Microsoft.Win32;
using System.IO;
using System.Diagnostics;
using System.Text;

namespace SybeVan.ImageManager.Interface
{
    [DataContract]
    [KnownType(typeof(Type))]
    [Serializable]
    public class PropertyItem
    {
        private Type m_type;
        private string m_name;
        private object m_value;

        public PropertyItem()
        {            
        }

        /// <summary>
        /// Both arguments must be non-null; a null value could not supply the runtime type that the
        /// item serializes.
        /// </summary>
        public PropertyItem(string name, object value)
        {
            if (name == null)
                throw new ArgumentNullException(GetType().Name + "(name)");
            if (value == null)
                throw new ArgumentNullException(GetType().Name + "(value)");

            Name = name;
            Value = value;
        }

        /// <summary>
        /// Order 1 puts the type before the value, which matters on read: the ValueSerialized
        /// setter needs m_type to pick a converter, and Type.GetType must resolve the
        /// assembly-qualified name in the receiving process.
        /// </summary>
        [DataMember(Name = "type", Order = 1)]
        private string TypeName
        {
            get { return m_type.AssemblyQualifiedName; }
            set { m_type = Type.GetType(value); }
        }

        [DataMember(Name = "name", Order = 2)]
        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }

        public object Value
        {
            get
            {
                return m_value;
            }
            set
            {
                // Assigning a value also resets the recorded type, so replacing 5 with "5"
                // switches the item from Int32 to String; a null value fails here at GetType.
                m_type = value.GetType();
                m_value = value;
            }
        }

        [DataMember(Name = "value", Order = 3)]
        private string ValueSerialized
        {
            get { return FindConverter(m_type).ConvertToString(m_value); }
            set { m_value = FindConverter(m_type).ConvertFromString(value); }
        }

        private TypeConverter FindConverter(Type type)
        {
            // The standard converter is used when it converts both to and from string, as for
            // Int32. Otherwise arrays and List<T> fall back to JSON, and any other type is
            // rejected.
            TypeConverter converter = TypeDescriptor.GetConverter(type);

            if (converter.CanConvertFrom(typeof(string)) && converter.CanConvertTo(typeof(string)))
                return converter;

            if (CollectionTypeConverter.IsSupported(type))
                return new CollectionTypeConverter(type);

            throw new NotSupportedException(string.Format("Cannot find type converter for '{0}'.", type.FullName));
        }
    }

    [TypeConverter]
    public class CollectionTypeConverter : TypeConverter
    {
        /// <summary>
        /// Accepts any array type or any constructed List&lt;T&gt;; other collections such as
        /// Dictionary&lt;K,V&gt; are not supported.
        /// </summary>
        public static bool IsSupported(Type type)
        {
            return
                type.IsArray || (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>));
        }

        private Type m_type;

        public CollectionTypeConverter(Type type)
        {
            m_type = type;
        }
        
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string);
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            return destinationType == typeof(string);
        }

        public override object ConvertFrom(
            ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            if (!(value is string))
                return base.ConvertFrom(context, culture, value);

            // Reads the string as UTF-8 JSON and deserializes it as the type given to the
            // constructor.
            using (MemoryStream s = new MemoryStream(Encoding.UTF8.GetBytes((string)value)))
                return new System.Runtime.Serialization.Json.DataContractJsonSerializer(m_type).ReadObject(s);
        }
        
        public override object ConvertTo(
            ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            Type valueType = value.GetType();

            if (!(destinationType == typeof(string) && IsSupported(valueType)))
                return base.ConvertTo(context, culture, value, destinationType);

            using (MemoryStream s = new MemoryStream())
            {
                // Serializes with the constructor's type, so a List<int> holding 1 and 2 becomes
                // the text [1,2].
                new System.Runtime.Serialization.Json.DataContractJsonSerializer(m_type).WriteObject(s, value);
                s.Flush();
                return Encoding.UTF8.GetString(s.ToArray());
            }
        }
    }

    [CollectionDataContract]
    [Serializable]
    public class PropertyList : IEnumerable<PropertyItem>
    {
        [DataMember(Name = "Properties")]
        private List<PropertyItem> m_properties = new List<PropertyItem>();

        public PropertyList()
        {}

        public PropertyList(ArrayList list)
        {
            // Entries that are not PropertyItem are skipped, and a later item with the same name
            // (ignoring case) overwrites the earlier value.
            foreach (Object item in list)
            {
                PropertyItem p = item as PropertyItem;
                if (p != null)
                    this[p.Name] = p.Value;
            }
        }

        public object this[string propertyName]
        {
            get
            {
                if (propertyName == null)
                    throw new ArgumentNullException(new StackFrame().GetMethod().Name + "(propertyName)");

                // Names compare case-insensitively by lowering both sides, so "Retention" and
                // "retention" find the same item; a missing name returns null rather than
                // throwing.
                PropertyItem pi = m_properties.Find(p => (p.Name.ToLower() == propertyName.ToLower()));
                if (pi != null)
                    return pi.Value;
                else
                    return null;
            }
            set
            {
                if (propertyName == null)
                    throw new ArgumentNullException(new StackFrame().GetMethod().Name + "(propertyName)");

                // An existing name keeps its item and its original spelling but takes the new
                // value and type. A new name appends an item, which throws for a null value.
                PropertyItem pi = m_properties.Find(p => (p.Name.ToLower() == propertyName.ToLower()));
                if (pi != null)
                    pi.Value = value;
                else
                    m_properties.Add(new PropertyItem(propertyName, value));
            }
        }

        public bool TryGetValue(string propertyName, out object value)
        {
            if (propertyName == null)
                throw new ArgumentNullException(new StackFrame().GetMethod().Name + "(propertyName)");

            PropertyItem pi = m_properties.Find(p => (p.Name.ToLower() == propertyName.ToLower()));
            if (pi != null)
            {
                value = pi.Value;
                return true;
            }
            else
            {
                value = null;
                return false;
            }
        }

        public PropertyItem this[Int32 index]
        {
            get
            {
                return m_properties[index];
            }
        }

        /// <summary>
        /// Appends without checking names, so duplicates are possible and only the first is
        /// reachable by name.
        /// </summary>
        public void Add(PropertyItem item)
        {
            m_properties.Add(item);
        }

        public Int32 Count
        {
            get { return m_properties.Count; }
        }

        public bool Contains(string propertyName)
        {
            string name = propertyName.ToLower();
            return m_properties.Exists(p => (p.Name.ToLower() == name));
        }

        public void Clear()
        {
            m_properties.Clear();
        }

        /// <summary>
        /// A missing name returns defaultValue. A stored value of another type makes the cast throw
        /// InvalidCastException, for example an Int32 read as Int64.
        /// </summary>
        public T Find<T>(string propertyName, T defaultValue)
        {
            if (!Contains(propertyName))
                return defaultValue;

            return (T)this[propertyName];
        }

        /// <summary>
        /// Removes only the first match, ignoring case; returns false if there is none.
        /// </summary>
        public bool Delete(string propertyName)
        {
            string name = propertyName.ToLower();
            int index = m_properties.FindIndex(p => (p.Name.ToLower() == name));
            if (index == -1)
                return false;

            m_properties.RemoveAt(index);
            return true;
        }

        #region IEnumerable<PropertyItem> Members

        IEnumerator IEnumerable.GetEnumerator()
        {
            return m_properties.GetEnumerator();
        }

        public IEnumerator<PropertyItem> GetEnumerator()
        {
            return ((IEnumerable<PropertyItem>)m_properties).GetEnumerator();
        }

        #endregion

        #region Support for preferences stored in the registry
        //
        // We only store 'dirty' (user-configured) preferences to the registry.
        // The default settings are built-in to the agent at runtime.
        //
        public static void SavePropertyIfExists(PropertyList list, string propertyName, RegistryKey key, string valueName = null)
        {
            // Writes nothing when the property is absent, so only values set in the list reach the
            // registry; valueName, if given, replaces the property name as the registry value
            // name.
            if (list.Contains(propertyName))
                SaveProperty(key, string.IsNullOrEmpty(valueName) ? propertyName : valueName, list[propertyName]);
        }

        public static void SaveProperty(RegistryKey key, string valueName, Object value, RegistryValueKind valueKind = RegistryValueKind.Unknown)
        {
            // Without an explicit kind, enums and booleans are stored as DWord; for everything
            // else RegistryKey.SetValue infers the kind from the value's type.
            if (valueKind == RegistryValueKind.Unknown)
            {
                if (value.GetType().IsEnum)
                    valueKind = RegistryValueKind.DWord;

                if (value is Boolean)
                    valueKind = RegistryValueKind.DWord;
            }

            if (valueKind == RegistryValueKind.Unknown)
                key.SetValue(valueName, value);
            else
                key.SetValue(valueName, value, valueKind);
        }

        /// <summary>
        /// Syncs value with the list. If the list holds the property and it differs, value takes
        /// the list's value, that value is written to the registry and true is returned. A missing
        /// property leaves value untouched.
        /// </summary>
        public static bool CheckIfPropertyUpdated<T>(PropertyList props, string propName, ref T value, RegistryKey key, string valueName = null)
        {
            object fromList;
            T fromRegistry;
            if (props.TryGetValue(propName, out fromList))
            {
                fromRegistry = (T)fromList;
                if (!EqualityComparer<T>.Default.Equals(fromRegistry, value))
                {
                    value = fromRegistry;
                    SaveProperty(key, string.IsNullOrEmpty(valueName) ? propName : valueName, value);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Like the overload above, but a missing property counts as overrideDefault(): with value
        /// 10 and no entry, a default of 7 makes value 7, saves it and returns true.
        /// </summary>
        public static bool CheckIfPropertyUpdated<T>(PropertyList props, string propName, ref T value, RegistryKey key, Func<T> overrideDefault, string valueName = null)
        {
            object fromList;
            T fromRegistry = props.TryGetValue(propName, out fromList) ? (T)fromList : overrideDefault();

            if (EqualityComparer<T>.Default.Equals(value, fromRegistry))
                return false;

            value = fromRegistry;
            SaveProperty(key, string.IsNullOrEmpty(valueName) ? propName : valueName, value);
            return true;
        }
        #endregion Support for preferences stored in the registry
    }

    /// <summary>
    /// Maps the IPropertyList members onto its Properties list, so they share its case-insensitive
    /// lookup and default handling.
    /// </summary>
    public static class IPropertyListExtenstions
    {
        // For compatibility with the old interface
        public static bool PropertyExists(this IPropertyList p, string propertyName)
        {
            return p.Properties.Contains(propertyName);
        }

        // For compatibility with old interface
        public static T FindProperty<T>(this IPropertyList p, string propertyName, T defaultValue)
        {
            return p.Properties.Find(propertyName, defaultValue);
        }
    }
}
