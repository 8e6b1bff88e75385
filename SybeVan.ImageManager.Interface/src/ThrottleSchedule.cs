using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SybeVan.ImageManager.Interface
{
  [Serializable]
  [DataContract]
  public class ThrottleSchedule : IList<ThrottleScheduleEntry>
  {
    #region Member Data
    [DataMember(Name = "Entries")]
    private List<ThrottleScheduleEntry> m_entries = new List<ThrottleScheduleEntry>();
    #endregion

    #region Indexer
    public ThrottleScheduleEntry this[int index]
    {
      get{ return m_entries[index]; }
      set{ m_entries[index] = value; }
    }
    #endregion

    #region IEnumerable<ThrottleScheduleEntry> Members
    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
    {
      return GetEnumerator();
    }

    public IEnumerator<ThrottleScheduleEntry> GetEnumerator()
    {
      return m_entries.GetEnumerator();
    }
    #endregion

    #region List Members

    /// <summary>
    /// Adds an entry to the end of this schedule.
    /// </summary>
    /// <param name="entry"></param>
    public void Add(ThrottleScheduleEntry entry)
    {
      m_entries.Add(entry);
    }

    /// <summary>
    /// Removes all entries from this schedule.
    /// </summary>
    public void Clear()
    {
      m_entries.Clear();
    }

    public bool Contains(ThrottleScheduleEntry entry)
    {
      return m_entries.Contains(entry);
    }

    public void CopyTo(ThrottleScheduleEntry[] array, int arrayIndex)
    {
      m_entries.CopyTo(array, arrayIndex);
    }

    public int Count
    {
      get { return m_entries.Count; }
    }

    public int IndexOf(ThrottleScheduleEntry entry)
    {
      return m_entries.IndexOf(entry);
    }

    public bool IsReadOnly
    {
      get { return false; }
    }

    public void Insert(int index, ThrottleScheduleEntry entry)
    {
      m_entries.Insert(index, entry);
    }

    public bool Remove(ThrottleScheduleEntry entry)
    {
      return m_entries.Remove(entry);
    }

    public void RemoveAt(int index)
    {
      m_entries.RemoveAt(index);
    }

    public void AddRange(IEnumerable<ThrottleScheduleEntry> entries)
    {
      m_entries.AddRange(entries);
    }

    public void AddRange(params ThrottleScheduleEntry[] entries)
    {
      m_entries.AddRange(entries);
    }

    public bool Exists(Predicate<ThrottleScheduleEntry> match)
    {
      return m_entries.Exists(match);
    }

    public ThrottleScheduleEntry Find(Predicate<ThrottleScheduleEntry> match)
    {
      return m_entries.Find(match);
    }

    /// <summary>
    /// Returns the first entry that includes all of the given set of days.
    /// If no entry is found for the specified days, this method returns null.
    /// </summary>
    /// <param name="days">The days to look for in the entries.</param>
    /// <returns>
    /// The entry if found, otherwise null.
    /// </returns>
    public ThrottleScheduleEntry Find(ThrottleDayOfWeek days)
    {
      return Find(e => (e.Days & days) == days);
    }

    /// <summary>
    /// Returns the first entry that the given DateTime falls into.
    /// If the DateTime does not fall into any entry, this method returns null.
    /// </summary>
    /// <param name="dateTime">The DateTime to compare to an entry.</param>
    /// <returns>
    /// The entry if found, otherwise null.
    /// </returns>
    public ThrottleScheduleEntry Find(DateTime dateTime)
    {
      return Find(e => e.Includes(dateTime));
    }

    public List<ThrottleScheduleEntry> FindAll(Predicate<ThrottleScheduleEntry> match)
    {
      return m_entries.FindAll(match);
    }

    /// <summary>
    /// Returns all the entries that include all of the given set of days.
    /// </summary>
    /// <param name="days">The days to look for in the entries.</param>
    /// <returns>
    /// The entry or set of entries that match the given set of days.
    /// </returns>
    public List<ThrottleScheduleEntry> FindAll(ThrottleDayOfWeek days)
    {
      return FindAll(e => (e.Days & days) == days);
    }

    public List<ThrottleScheduleEntry> FindAll(DateTime dateTime)
    {
      return FindAll(e => e.Includes(dateTime));
    }

    public int FindIndex(Predicate<ThrottleScheduleEntry> match)
    {
      return m_entries.FindIndex(match);
    }

    public ThrottleScheduleEntry FindLast(Predicate<ThrottleScheduleEntry> match)
    {
      return m_entries.FindLast(match);
    }

    public int FindLastIndex(Predicate<ThrottleScheduleEntry> match)
    {
      return m_entries.FindLastIndex(match);
    }

    public void ForEach(Action<ThrottleScheduleEntry> action)
    {
      m_entries.ForEach(action);
    }

    public ThrottleScheduleEntry[] ToArray()
    {
      return m_entries.ToArray();
    }

    public bool TrueForAll(Predicate<ThrottleScheduleEntry> match)
    {
      return m_entries.TrueForAll(match);
    }

    public int RemoveAll(Predicate<ThrottleScheduleEntry> match)
    {
      return m_entries.RemoveAll(match);
    }

    public void RemoveRange(int index, int count)
    {
      m_entries.RemoveRange(index, count);
    }
    #endregion
  }

  [Serializable]
  [DataContract]
  public class ThrottleScheduleEntry
  {
    #region Constructors
    public ThrottleScheduleEntry() { }
    public ThrottleScheduleEntry(
      ThrottleDayOfWeek days, byte startHourInclusive, byte endHourExclusive,
      uint throttleKbps)
    {
      if (startHourInclusive > 23)
        throw new ArgumentOutOfRangeException(GetType().Name + "(startHourInclusive, ...)");
      if (endHourExclusive <= startHourInclusive || endHourExclusive > 24)
        throw new ArgumentOutOfRangeException(GetType().Name + "(..., endHourExclusive)");
      m_days = days;
      m_startHourInclusive = startHourInclusive;
      m_endHourExclusive = endHourExclusive;
      m_throttleKbps = throttleKbps;
    }
    #endregion

    #region Member Data
    private ThrottleDayOfWeek m_days = ThrottleDayOfWeek.AllDays;
    private byte m_startHourInclusive = 8;
    private byte m_endHourExclusive = 17;
    private uint m_throttleKbps = 1024;
    #endregion

    #region Properties
    [DataMember]
    public ThrottleDayOfWeek Days
    {
      get { return m_days; }
      set { m_days = value; }
    }

    [DataMember]
    public byte StartHourInclusive
    {
      get { return m_startHourInclusive; }
      set { m_startHourInclusive = value; }
    }

    [DataMember]
    public byte EndHourExclusive
    {
      get { return m_endHourExclusive; }
      set { m_endHourExclusive = value; }
    }

    [DataMember]
    public uint ThrottleKbps
    {
      get { return m_throttleKbps; }
      set { m_throttleKbps = value; }
    }
    #endregion

    #region Methods
    /// <summary>
    /// Tests whether this schedule entry includes a given date and time.
    /// </summary>
    /// <param name="dateTime"></param>
    /// <returns>
    /// True if this entry includes the given date and time; otherwise false.
    /// </returns>
    public bool Includes(DateTime dateTime)
    {
      ThrottleDayOfWeek day;

      switch (dateTime.DayOfWeek)
      {
        case DayOfWeek.Sunday: day = ThrottleDayOfWeek.Sunday; break;
        case DayOfWeek.Monday: day = ThrottleDayOfWeek.Monday; break;
        case DayOfWeek.Tuesday: day = ThrottleDayOfWeek.Tuesday; break;
        case DayOfWeek.Wednesday: day = ThrottleDayOfWeek.Wednesday; break;
        case DayOfWeek.Thursday: day = ThrottleDayOfWeek.Thursday; break;
        case DayOfWeek.Friday: day = ThrottleDayOfWeek.Friday; break;
        case DayOfWeek.Saturday: day = ThrottleDayOfWeek.Saturday; break;
        default:
          throw new System.ArgumentException(
            new System.Diagnostics.StackFrame().GetMethod().Name +
            "(dateTime) - Unknown DayOfWeek value.");
      }

      return (Days & day) == day
        && dateTime.Hour >= m_startHourInclusive
        && dateTime.Hour < m_endHourExclusive;
    }

    /// <summary>
    /// Tests whether this schedule entry overlaps the hours of the given schedule entry.
    /// </summary>
    /// <param name="entry">The entry to compare to this entry.</param>
    /// <returns>
    /// True if the given entry overlaps any part of this entry; otherwise false.
    /// </returns>
    public bool Overlaps(ThrottleScheduleEntry entry)
    {
      return (entry.Days & m_days) != 0
        && entry.StartHourInclusive < m_endHourExclusive
        && entry.EndHourExclusive > m_startHourInclusive;
    }
    #endregion
  }
}
