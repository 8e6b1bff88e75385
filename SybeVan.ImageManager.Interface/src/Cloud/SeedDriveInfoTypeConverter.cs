/*
 * Lets TypeConverter-based code turn a SeedDriveInfo into a string and back by round-tripping it
 * through DataContractSerializer XML encoded as UTF-8. Both directions handle only string on the
 * other side, as CanConvertFrom and CanConvertTo report, and any other type is passed to the base
 * TypeConverter.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.IO;

namespace SybeVan.ImageManager.Interface.Cloud
{
    public class SeedDriveInfoTypeConverter : TypeConverter
    {
        #region Overrides of TypeConverter

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            if (sourceType == typeof(string))
            {
                return true;
            }
            return base.CanConvertFrom(context, sourceType);
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == typeof(string))
            {
                return true;
            }
            return base.CanConvertTo(context, destinationType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (value is string)
            {
                // The string's UTF-8 bytes fill a fresh stream positioned at zero, so ReadObject
                // parses the whole text; the result comes back as object and callers must cast it
                // to SeedDriveInfo.
                using (var stream = new MemoryStream(System.Text.Encoding.UTF8.GetBytes((string)value)))
                {
                    return new DataContractSerializer(typeof(SeedDriveInfo)).ReadObject(stream);
                }
            }
            return base.ConvertFrom(context, culture, value);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string))
            {
                using (var stream = new MemoryStream())
                {
                    new DataContractSerializer(typeof(SeedDriveInfo)).WriteObject(stream, value);
                    stream.Flush();
                    // ToArray copies every byte written regardless of the stream's position, so no
                    // rewind is needed before decoding the XML back to text.
                    return System.Text.Encoding.UTF8.GetString(stream.ToArray());
                }
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }

        #endregion
    }
}
