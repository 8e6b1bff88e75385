/*
 * Decides when the next collapse run should start and which kind of run it is. There is a daily
 * run at a fixed time of day, plus weekly and monthly runs that start once a stored due date has
 * passed. Service-wide defaults are read once in the static constructor from the key named by
 * ImageManagerSrvc.ParametersKey. Each instance then reads its own key and falls back to those
 * defaults. GetWaitTime takes the previous collapse type and moves it from daily to weekly to
 * monthly. SetWeeklyStart and SetMonthlyStart move a due date forward by one period.
 */
#region Using

using System;
using Microsoft.Win32;

#endregion

namespace SybeVan.ImageManager
{
    public class Schedule
    {
        #region Member variables

        private static readonly string weeklyStartKey = "WeeklyStart";
        private static readonly string monthlyStartKey = "MonthlyStart";
        private static readonly string delayKey = "CollapseDelay";
        /// <summary>
        /// Collapse delay, in seconds, used when the registry has no CollapseDelay value.
        /// GetWaitTime adds this delay to every wait it returns.
        /// </summary>
        private static readonly int iDefaultDelay = 30;
        private static TimeSpan defaultDailyStart;
        private static DateTime defaultWeeklyStart;
        private static DateTime defaultMonthlyStart;
        private static TimeSpan defaultDelay;
        private static TimeSpan fullDay; 
        private TimeSpan dailyStart;
        private DateTime weeklyStart;
        private DateTime monthlyStart;
        private object dailyLock;

        #endregion

        #region Constructors

        /// <summary>
        /// Runs once, before the first use of the class. An absent or unparsable start value leaves
        /// its default at TimeSpan.Zero or DateTime.MinValue, and GetWaitTime treats MinValue as
        /// "no weekly or monthly run".
        /// </summary>
        static Schedule()
        {
            RegistryKey key = Registry.LocalMachine.OpenSubKey(ImageManagerSrvc.ParametersKey);
            string defDaily = (string)key.GetValue(ImageManagerSrvc.dailyStartKey, "");
            string defWeekly = (string)key.GetValue(weeklyStartKey, "");
            string defMonthly = (string)key.GetValue(monthlyStartKey, "");
            int defDelay = (int)key.GetValue(delayKey, iDefaultDelay);
            key.Close();
            // The delay counts seconds, so the default of 30 becomes a 30-second TimeSpan.
            defaultDelay = new TimeSpan(0, 0, defDelay);
            fullDay = new TimeSpan(24, 0, 0);
            TimeSpan.TryParse(defDaily, out defaultDailyStart);
            DateTime.TryParse(defWeekly, out defaultWeeklyStart);
            DateTime.TryParse(defMonthly, out defaultMonthlyStart);
        }

        /// <summary>
        /// Reads instance values from the given key. When a value is absent, the matching static
        /// default is formatted with ToString and then parsed back.
        /// </summary>
        public Schedule(RegistryKey key)
        {
            dailyLock = new object();
            TimeSpan.TryParse((string)key.GetValue(ImageManagerSrvc.dailyStartKey, defaultDailyStart.ToString()), out dailyStart);
            DateTime.TryParse((string)key.GetValue(weeklyStartKey, defaultWeeklyStart.ToString()), out weeklyStart);
            // Only the date part is kept, so GetWaitTime compares the due date as midnight of that
            // day.
            weeklyStart = weeklyStart.Date;
            DateTime.TryParse((string)key.GetValue(monthlyStartKey, defaultMonthlyStart.ToString()), out monthlyStart);
            monthlyStart = monthlyStart.Date;
        }

        #endregion

        #region Static methods

        public static TimeSpan DefaultDelay { get { return defaultDelay; } }
        public static TimeSpan DefaultDailyStart { get { return defaultDailyStart; } }
        public static DateTime DefaultWeeklyStart { get { return defaultWeeklyStart; } }
        public static DateTime DefaultMonthlyStart { get { return defaultMonthlyStart; } }

        public static DateTime AddWeek(DateTime time, int weeks)
        {
            return time.AddDays(weeks * 7);
        }

        /// <summary>
        /// AddMonths clamps to the end of a shorter month. A start on the 31st followed by a 30-day
        /// month lands on the 30th, and every later month keeps the 30th.
        /// </summary>
        public static DateTime AddMonth(DateTime time, int months)
        {
            return time.AddMonths(months);
        }

        #endregion

        #region Accessors

        public TimeSpan DailyStart
        {
            // All reads and writes of dailyStart go through dailyLock.
            get { lock (dailyLock) { return dailyStart; } }
            set { lock (dailyLock) { dailyStart = value; } }
        }

        public DateTime WeeklyStart
        {
            get { return weeklyStart; }
            set { weeklyStart = value; }
        }

        public DateTime MonthlyStart
        {
            get { return monthlyStart; }
            set { monthlyStart = value; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// The in-memory date always moves on by one week. The registry copy at keyName is written
        /// only when failure is false, so after a restart the older date is read back and the run
        /// is due again.
        /// </summary>
        public void SetWeeklyStart(string keyName, bool failure)
        {
            weeklyStart = AddWeek(weeklyStart, 1);
            if (!failure)
            {
                Registry.SetValue(keyName, weeklyStartKey, weeklyStart.ToString());
            }
        }

        public void SetMonthlyStart(string keyName, bool failure)
        {
            monthlyStart = AddMonth(monthlyStart, 1);
            if (!failure)
            {
                Registry.SetValue(keyName, monthlyStartKey, monthlyStart.ToString());
            }
        }

        public TimeSpan GetWaitTime(DateTime currentTime, ref CollapseType collapseType, bool reset)
        {
            TimeSpan wait;
            TimeSpan timeToPerformDaily = DailyStart;
            CollapseType oldType = collapseType;
            // If today's daily time has already passed, the wait runs to that time tomorrow. With
            // DailyStart at 02:00, at 23:00 the wait is 02:00 + (24:00 − 23:00) = 3 h, and at
            // 01:00 it is 1 h.
            if (timeToPerformDaily < currentTime.TimeOfDay)
            {
                wait = timeToPerformDaily.Add(fullDay.Subtract(currentTime.TimeOfDay));
            }
            else
            {
                wait = timeToPerformDaily.Subtract(currentTime.TimeOfDay);
            }
            // When reset is true, collapseType is left as passed in and only the daily wait is
            // returned.
            if (!reset)
            {
                collapseType = CollapseType.Daily;
                // A weekly run is chosen only right after a daily one, when a weekly date is set
                // and already past. It then starts at once.
                if (WeeklyStart > DateTime.MinValue && oldType == CollapseType.Daily && WeeklyStart < currentTime)
                {
                    wait = TimeSpan.Zero;
                    collapseType = CollapseType.Weekly;
                }
                if (MonthlyStart > DateTime.MinValue && (oldType == CollapseType.Daily || oldType == CollapseType.Weekly))
                {
                    // The wait > 0 test stops a monthly run from replacing a weekly run chosen in
                    // the same call. When both are due, the next call passes Weekly, the weekly
                    // branch is skipped, and the monthly run is picked.
                    if (wait > TimeSpan.Zero && MonthlyStart < currentTime)
                    {
                        wait = TimeSpan.Zero;
                        collapseType = CollapseType.Monthly;
                    }
                }
            }
            // Example: a 3 h daily wait plus the default delay returns 3 h 0 min 30 s, while an
            // immediate weekly or monthly run returns only the 30-second delay.
            return wait.Add(DefaultDelay);
        }
        #endregion
    }
}
