// Stand-in for Infragistics.Win.AppearancesCollection, written from the client's calls: named appearances,
// kept in a form's resources (binary-serialized, as the designer stores it) and looked up by key.
using System;
using System.Collections.Generic;

namespace Infragistics.Win
{
    [Serializable]
    public class AppearancesCollection
    {
        private readonly Dictionary<string, Appearance> appearances = new Dictionary<string, Appearance>();

        [NonSerialized]
        private IImageListProvider imageListProvider;

        public AppearancesCollection(IImageListProvider imageListProvider)
        {
            this.imageListProvider = imageListProvider;
        }

        /// <summary>The appearance with this key; KeyNotFoundException when the collection holds none.</summary>
        public Appearance this[string key]
        {
            get { return appearances[key]; }
        }

        /// <summary>Adds a new appearance under the key and returns it (how the resource's collection is filled).</summary>
        public Appearance Add(string key)
        {
            Appearance appearance = new Appearance();
            appearances.Add(key, appearance);
            return appearance;
        }
    }
}
