using System.IO;
using System.Runtime.Serialization;

namespace SybeVan.ImageManager.Interface.Tests
{
    static class Serialize
    {
        public static T DataContractRoundTrip<T>(T value)
        {
            DataContractSerializer serializer = new DataContractSerializer(typeof(T));
            using (MemoryStream s = new MemoryStream())
            {
                serializer.WriteObject(s, value);
                s.Position = 0;
                return (T)serializer.ReadObject(s);
            }
        }
    }
}
