using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Linq;

namespace SybeVan.ImageManager.Interface.Tests
{
    static class Serialize
    {
        /// <summary>Writes and reads back the value; members named leftOut are dropped between, as an older version wrote it.</summary>
        public static T DataContractRoundTrip<T>(T value, string leftOut = null)
        {
            DataContractSerializer serializer = new DataContractSerializer(typeof(T));
            using (MemoryStream s = new MemoryStream())
            {
                serializer.WriteObject(s, value);
                s.Position = 0;
                XDocument document = XDocument.Load(s);
                document.Descendants().Where(e => e.Name.LocalName == leftOut).Remove();
                return (T)serializer.ReadObject(document.CreateReader());
            }
        }
    }
}
