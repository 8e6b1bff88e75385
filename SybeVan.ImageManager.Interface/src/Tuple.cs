/*
 * Extends the two-item Tuple base with a third value, Item3, set by the constructor and serialized
 * as a data member.
 */
using System;
using System.Runtime.Serialization;

namespace SybeVan.ImageManager.Interface
{
  /// <summary>
  /// Trivial 3-tuple.
  /// </summary>
  [Serializable]
  [DataContract]
  public class Tuple<T1, T2, T3> : Tuple<T1, T2>
  {
    public Tuple(T1 item1, T2 item2, T3 item3)
      : base(item1, item2)
    {
      Item3 = item3;
    }

    [DataMember]
    public T3 Item3 { get; set; }
  }
}
