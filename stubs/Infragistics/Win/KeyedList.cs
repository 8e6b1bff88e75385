// The stand-in's own base for its keyed collections (explorer bar groups and items, toolbars, tools, list view
// groups and columns): the objects in order, the one with a key, enumeration.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Infragistics.Win
{
    public abstract class KeyedList<T> : IEnumerable where T : class
    {
        private readonly List<T> list = new List<T>();
        private readonly string noun;
        private readonly Converter<T, string> keyOf;

        internal KeyedList(string noun, Converter<T, string> keyOf)
        {
            this.noun = noun;
            this.keyOf = keyOf;
        }

        public T this[string key]
        {
            get
            {
                T found = Find(key);
                if (found == null)
                {
                    throw new KeyNotFoundException("No " + noun + " with the key '" + key + "'.");
                }
                return found;
            }
        }

        internal T Find(string key)
        {
            return list.Find(delegate(T t) { return keyOf(t) == key; });
        }

        /// <summary>Adds the objects in order, each tied to its owner by attach first.</summary>
        internal void AddAll(T[] items, Action<T> attach)
        {
            foreach (T item in items)
            {
                attach(item);
                list.Add(item);
            }
        }

        internal List<T> List
        {
            get { return list; }
        }

        public IEnumerator GetEnumerator()
        {
            return list.GetEnumerator();
        }
    }
}
