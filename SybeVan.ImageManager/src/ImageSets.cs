/*
 * Groups backup image file headers by volume GUID into ImageSet records and maps set GUIDs to key
 * file paths. Update creates the per-volume ImageSet the first time a volume is seen and passes
 * each header to ImageSet.Update. In sync mode it also widens the time range of the incremental
 * images seen; otherwise it seeds a schedule's weekly and monthly starts from the earliest base
 * image. ImageSet keeps one volume's base file, its latest daily, weekly and monthly collapse
 * times and its earliest pending incremental time. HasCollapseTime reads these to decide whether a
 * collapse can run and how many days to shift, and PostCollapse then moves the weekly or monthly
 * start on.
 */
using System;
using System.Threading;
using SybeVan.ShadowProtect;

namespace SybeVan.ImageManager
{
    public class ImageSets
    {
        /// <summary>
        /// Keyed by volume Guid with ImageSet values; keys below is keyed by set Guid with key file
        /// path strings as values.
        /// </summary>
        private System.Collections.Hashtable sets = new System.Collections.Hashtable();
        private System.Collections.Hashtable keys = new System.Collections.Hashtable();
        /// <summary>
        /// Start as opposite extremes so that the first recorded time replaces both; they hold
        /// local-kind values, and the getters convert them to UTC.
        /// </summary>
        private DateTime leastRecentCreateTime = DateTime.MaxValue;
        private DateTime mostRecentCreateTime = DateTime.MinValue;

        private bool anyFailure;

        public System.Collections.Hashtable Sets
        {
            get { return sets; }
        }
        public System.Collections.Hashtable Keys
        {
            get { return keys; }
        }
        public DateTime LeastRecentCreateTime
        {
            get { return TimeZone.CurrentTimeZone.ToUniversalTime(leastRecentCreateTime); }
        }
        public DateTime MostRecentCreateTime
        {
            get { return TimeZone.CurrentTimeZone.ToUniversalTime(mostRecentCreateTime); }
        }
        public bool AnyFailure
        {
            get { return anyFailure;  }
            set { anyFailure = value; }
        }

        /// <summary>
        /// Returns null when no header for that volume has been passed to Update.
        /// </summary>
        public ImageSet GetImageSet(Guid setGuid)
        {
            if (sets.ContainsKey(setGuid))
            {
                return ((ImageSet) sets[setGuid]);
            }
            else
            {
                return (null);
            }
        }

        /// <summary>
        /// Any exception is written to the log and not rethrown, so the caller's scan goes on after
        /// a bad header.
        /// </summary>
        public void Update(string fileName, SB_FILE_HEADER header, CollapseType collapseType, bool sync, Schedule schedule, Log log)
        {
            try
            {
                if (!sets.ContainsKey(header.VolumeGuid))
                {
                    sets.Add(header.VolumeGuid, new ImageSet(header.VolumeGuid));
                }

                ImageSet imageSet = (ImageSet) sets[header.VolumeGuid];
                // The set is updated before the schedule check below, because FirstSetTime reads
                // the WeeklyStart that this call may have just set.
                imageSet.Update(fileName, header, collapseType, sync);

                if (sync)
                {
                    // Only collapse types ordered below Daily in the enum, and only non-base
                    // images, widen the overall time range.
                    if (collapseType < CollapseType.Daily && !header.IsBase)
                    {
                        // SpecifyKind only relabels the header time as local and does not shift
                        // its clock value.
                        DateTime local = DateTime.SpecifyKind(header.CreationTime, DateTimeKind.Local);

                        if (0 < local.CompareTo(mostRecentCreateTime))
                        {
                            mostRecentCreateTime = local;
                        }

                        if (0 > local.CompareTo(leastRecentCreateTime))
                        {
                            leastRecentCreateTime = local;
                        }
                    }
                }
                else if (header.IsBase && schedule.WeeklyStart == DateTime.MaxValue)
                {
                    schedule.WeeklyStart = FirstSetTime();
                    schedule.MonthlyStart = FirstSetTime();
                }
            }
            catch (Exception e)
            {
                log.WriteException(string.Format("Update Exception: {0}.", e.Message));
            }

            return;
        }

        /// <summary>
        /// Returns the earliest WeeklyStart across all sets, skipping sets still at MinValue, which
        /// have had no base image; with no such set it returns MaxValue. Example: starts of
        /// MinValue, 3 March and 1 February give 1 February.
        /// </summary>
        public DateTime FirstSetTime()
        {
            DateTime firstTime = DateTime.MaxValue;

            foreach (System.Collections.DictionaryEntry set in Sets)
            {
                ImageSet imageSet = (ImageSet)set.Value;

                if (imageSet.WeeklyStart > DateTime.MinValue)
                {
                    if (imageSet.WeeklyStart < firstTime)
                    {
                        firstTime = imageSet.WeeklyStart;
                    }
                }
            }

            return firstTime;
        }

        /// <summary>
        /// Retries a failed read after a one-second sleep, up to 11 attempts in all. After the last
        /// failure it logs the error and sets success only to leave the loop. The loop also ends as
        /// soon as dirWatch.stop is set.
        /// </summary>
        public void ReadKeyFile(string strFilePath, DirectoryWatch dirWatch, bool addToLog)
        {
            Guid guid;
            bool success = false;
            int maxTries = 10;

            while (!dirWatch.stop && !success)
            {
                try
                {
                    ShadowProtectKeyFileLayout keyFile = new ShadowProtectKeyFileLayout();
                    keyFile.ReadKeyFile(strFilePath);
                    guid = new Guid(keyFile.SetGuid);

                    // The first path read for a set GUID is kept, and later files with the same
                    // GUID are ignored.
                    if (!keys.ContainsKey(guid))
                    {
                        keys.Add(guid, strFilePath);

                        if (addToLog)
                        {
                            dirWatch.log.Write(strFilePath + " added", true);
                        }
                    }

                    success = true;
                }
                catch (Exception e)
                {
                    if (0 < maxTries)
                    {
                        Thread.Sleep(1000);
                        maxTries--;
                        continue;
                    }

                    dirWatch.log.WriteException(string.Format("ReadKeyFile Exception: {0} {1}.", strFilePath, e.Message));
                    success = true;
                }
            }

            return;
        }
    }

    /// <summary>
    /// Per-volume state built from the headers passed to Update. MinValue marks "no collapse of
    /// this kind yet", and MaxValue in earliestCreateTime marks "no pending incremental".
    /// </summary>
    public class ImageSet
    {
        private Guid setGuid;
        private uint compression;
        private uint encryption;
        private DateTime earliestCreateTime;
        private DateTime fullCreateTime;
        private DateTime latestDailyCollapse;
        private DateTime weeklyStart;
        private DateTime latestWeeklyCollapse;
        private DateTime monthlyStart;
        private DateTime latestMonthlyCollapse;
        private Guid baseFileGuid;
        private string baseFileName;
        private bool dailyCollapseAttempted;

        /// <summary>
        /// fullCreateTime and baseFileGuid keep their defaults, MinValue and Guid.Empty; Update and
        /// HasCollapseTime test these defaults to mean that no base has been seen.
        /// </summary>
        public ImageSet(Guid guid)
        {
            setGuid = guid;
            earliestCreateTime = DateTime.MaxValue;
            latestDailyCollapse = DateTime.MinValue;
            weeklyStart = DateTime.MinValue;
            latestWeeklyCollapse = DateTime.MinValue;
            monthlyStart = DateTime.MinValue;
            latestMonthlyCollapse = DateTime.MinValue;
            dailyCollapseAttempted = false;
        }
        public DateTime EarliestCreateTime
        {
            get { return earliestCreateTime; }
            set { earliestCreateTime = value; }
        }
        public DateTime LatestDailyCollapse
        {
            get { return latestDailyCollapse; }
            set { latestDailyCollapse = value; }
        }
        public DateTime FullCreateTime
        {
            get { return fullCreateTime; }
        }
        public Guid SetGuid
        {
            get { return setGuid; }
        }
        public uint Compression
        {
            get { return compression; }
        }
        public uint Encryption
        {
            get { return encryption; }
        }
        public DateTime WeeklyStart
        {
            get { return weeklyStart; }
        }
        public DateTime MonthlyStart
        {
            get { return monthlyStart; }
        }
        public Guid BaseFileGuid
        {
            get { return baseFileGuid; }
        }
        public string BaseFileName
        {
            get { return baseFileName; }
        }

        public bool HasDailyCollapse()
        {
            return (latestDailyCollapse != DateTime.MinValue);
        }
        public bool HasWeeklyCollapse()
        {
            return (latestWeeklyCollapse != DateTime.MinValue);
        }

        public void Update(string fileName, SB_FILE_HEADER header, CollapseType collapseType, bool sync)
        {
            if (header.IsBase)
            {
                // Takes this base when none is recorded yet or when it is older than the current
                // one, so the oldest base image wins.
                if (baseFileGuid == Guid.Empty || 0 < fullCreateTime.CompareTo(header.CreationTime))
                {
                    compression = header.CompressionOptions;
                    encryption = header.EncryptionOptions;
                    baseFileGuid = header.FileGuid;
                    baseFileName = fileName;
                    fullCreateTime = header.CreationTime;

                    DateTime local = DateTime.SpecifyKind(fullCreateTime, DateTimeKind.Local);

                    // The weekly and monthly starts are set only from the first base accepted; a
                    // later, older base does not move them.
                    if (weeklyStart == DateTime.MinValue)
                    {
                        weeklyStart = TimeZone.CurrentTimeZone.ToUniversalTime(local);
                    }

                    if (monthlyStart == DateTime.MinValue)
                    {
                        monthlyStart = TimeZone.CurrentTimeZone.ToUniversalTime(local);
                    }
                }
            }
            else
            {
                // For incrementals, each collapse type keeps only its newest creation time.
                switch (collapseType)
                {
                    case CollapseType.Daily:
                        if (0 < header.CreationTime.CompareTo(latestDailyCollapse))
                        {
                            latestDailyCollapse = header.CreationTime;
                        }
                        break;

                    case CollapseType.Weekly:
                        if (0 < header.CreationTime.CompareTo(latestWeeklyCollapse))
                        {
                            latestWeeklyCollapse = header.CreationTime;
                        }
                        break;

                    case CollapseType.Monthly:
                        if (0 < header.CreationTime.CompareTo(latestMonthlyCollapse))
                        {
                            latestMonthlyCollapse = header.CreationTime;
                        }
                        break;

                    case CollapseType.Policy:
                    case CollapseType.None:
                        // Uncollapsed incrementals are tracked only outside sync mode, keeping the
                        // oldest one as the start of pending work.
                        if (!sync && 0 > header.CreationTime.CompareTo(earliestCreateTime))
                        {
                            earliestCreateTime = header.CreationTime;
                        }
                        break;

                    default:
                        break;
                }
            }

            return;
        }

        /// <summary>
        /// For an encrypted set, uses the key file for this set first, then an entry under
        /// Guid.Empty, and otherwise throws. For an unencrypted set, password stays null, and
        /// SetEnvironmentVariable with null removes the variable.
        /// </summary>
        public void CheckForPassword(System.Collections.Hashtable keys, Log log)
        {
            string password = null;

            if (0 < encryption)
            {
                if (keys.ContainsKey(setGuid))
                {
                    password = (string) keys[setGuid];
                }
                else if (keys.ContainsKey(Guid.Empty))
                {
                    password = (string) keys[Guid.Empty];
                }
                else
                {
                    throw new KeyFileException("key file not found");
                }
            }

            Environment.SetEnvironmentVariable("SP_KEYFILE_NAME", password);
            return;
        }

        /// <summary>
        /// Returns whether a collapse of the given type should run at utcTime. It also returns,
        /// through adjustDays, a non-positive day offset derived from how far back the pending work
        /// reaches.
        /// </summary>
        public bool HasCollapseTime(CollapseType type, DateTime utcTime, Log log, out int adjustDays)
        {
            bool success = true;
            TimeSpan deltaTime = TimeSpan.Zero;
            adjustDays = 0;

            if (type == CollapseType.Daily)
            {
                // With no pending incremental, a daily collapse is allowed only on the first call
                // for this set.
                if (EarliestCreateTime == DateTime.MaxValue)
                {
                    success = !dailyCollapseAttempted;
                }
                else if (EarliestCreateTime < utcTime)
                {
                    log.Write(string.Format("start: {0} - earliest: {1}", utcTime.ToString(), EarliestCreateTime.ToString()), true);
                    // Example: earliest 1 March 08:00 and utcTime 3 March 13:00 give 2 days 5
                    // hours, so adjustDays becomes -3 below.
                    deltaTime = utcTime - EarliestCreateTime;
                }

                // Set on every daily check, so a later check with still no pending incremental
                // returns false.
                dailyCollapseAttempted = true;
            }
            else if (type == CollapseType.Weekly)
            {
                // A weekly collapse needs at least one daily collapse and none older than the last
                // weekly collapse.
                if (LatestDailyCollapse == DateTime.MinValue || LatestDailyCollapse < latestWeeklyCollapse)
                {
                    success = false;
                }
                else
                {
                    DateTime prevTime = Schedule.AddWeek(utcTime, -1);
                    DateTime thisTime = LatestDailyCollapse;

                    // Steps forward one week at a time from the latest daily collapse until it
                    // reaches a week before utcTime; deltaTime is the distance stepped, and stays
                    // zero when no step is taken.
                    while (thisTime < prevTime)
                    {
                        thisTime = Schedule.AddWeek(thisTime, +1);
                        deltaTime = thisTime - LatestDailyCollapse; 
                    } 
                }
            }
            else if (type == CollapseType.Monthly)
            {
                if (LatestDailyCollapse == DateTime.MinValue || LatestDailyCollapse < latestMonthlyCollapse)
                {
                    success = false;
                }
                else
                {
                    // With no monthly collapse yet, the base creation time is used as the
                    // baseline. This assignment persists in the field, so later checks also
                    // measure from it.
                    if (latestMonthlyCollapse == DateTime.MinValue)
                    {
                        if (fullCreateTime == DateTime.MinValue)
                        {
                            success = false;
                        }
                        else
                        {
                            latestMonthlyCollapse = fullCreateTime;
                        }
                    }

                    if (success)
                    {
                        DateTime prevTime = Schedule.AddMonth(utcTime, -1);
                        DateTime fromTime = Schedule.AddMonth(latestMonthlyCollapse, +1);
                        DateTime thisTime = fromTime;

                        // Steps forward a month at a time from one month after the baseline until
                        // it reaches a month before utcTime; deltaTime is the distance covered.
                        while (thisTime < prevTime)
                        {
                            thisTime = Schedule.AddMonth(thisTime, +1);
                            deltaTime = thisTime - fromTime; 
                        } 
                    }
                }
            }

            if (deltaTime != TimeSpan.Zero)
            {
                // The partial day is rounded up and the sign is flipped, so 2 days 5 hours, or
                // exactly 2 days, both give -3.
                adjustDays = -(deltaTime.Days+1);
            }

            return success;
        }

        /// <summary>
        /// Advances the weekly or monthly start by one period after that collapse; any other type
        /// leaves the starts unchanged.
        /// </summary>
        public void PostCollapse(CollapseType type)
        {
            switch (type)
            {
                case CollapseType.Weekly:
                    weeklyStart = Schedule.AddWeek(WeeklyStart, 1);
                    break;

                case CollapseType.Monthly:
                    monthlyStart = Schedule.AddMonth(MonthlyStart, 1);
                    break;

                default:
                    break;
            }

            return;
        }
    }
}
