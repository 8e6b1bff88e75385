/*
 * Serializable description of a product: its name, version and locale as text, plus the platform
 * it runs on.
 */
using System;
using System.Runtime.Serialization;

namespace SybeVan.ImageManager.Interface
{
    [DataContract]
    [Serializable]
    public class ProductInfo
    {
        private string m_name;
        private string m_version;
        private string m_locale;

        /// <summary>
        /// OptionalField lets binary deserialization read streams that lack this field; the field
        /// then keeps the enum's default value.
        /// </summary>
        [OptionalField]
        private System.PlatformID m_platformID;

        [DataMember]
        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }

        [DataMember]
        public string Version
        {
            get { return m_version; }
            set { m_version = value; }
        }

        [DataMember]
        public string Locale
        {
            get { return m_locale; }
            set { m_locale = value; }
        }

        [DataMember]
        public PlatformID PlatformID
        {
            get { return m_platformID; }
            set { m_platformID = value; }
        }
    }
}
