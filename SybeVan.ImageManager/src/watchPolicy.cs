/*
 * Applies retention rules for one DirectoryWatch to image files listed in a database table reached
 * over ODBC. The Collapsed column carries each row's state: 0 or more means live, -1 marks a file
 * queued by the intra-daily mark, and values below -1 mark files queued for removal. Values below
 * -1 come from -2-Collapsed and are undone with ABS(Collapsed+2). Cleanup marks old collapsed
 * files, verifies the remaining chain and then removes or unmarks them. Enforce removes -1 rows
 * older than the retention window. Both hand the actual file and row removal to
 * EnforcePolicyAction. The file also defines two exception types and a record used for
 * verification.
 */
#region Using

using System;
using System.Collections;
using System.IO;
using System.Data;
using System.Data.Odbc;
using Microsoft.Win32;

#endregion

namespace SybeVan.ImageManager
{
    #region Policy

    public class Policy
    {

        #region Constructors

        /// <summary>
        /// Settings come from the watch's registry key, with 7, 30 and 90 days as defaults. An
        /// action value of 0, or none, selects Move, and any other value selects Delete. The move
        /// target defaults to an Incrementals folder under the watched path.
        /// </summary>
        public Policy(DirectoryWatch dirWatch, RegistryKey key)
        {
            watch = dirWatch;
            keepDays = (int)key.GetValue(ImageManagerSrvc.retainKey, iKeepDays);
            keepDaysCollapseDaily = (int)key.GetValue(ImageManagerSrvc.retainCDKey, iKeepDaysCollapseDaily);
            keepDaysCollapseWeekly = (int)key.GetValue(ImageManagerSrvc.retainCWKey, iKeepDaysCollapseWeekly);
            keepPolicy = 0 == (int)key.GetValue(ImageManagerSrvc.actionKey, 0) ? PolicyAction.Move : PolicyAction.Delete;
            string defaultPath = System.IO.Path.Combine(watch.WatchPath, "Incrementals");
            movePath = (string)key.GetValue(ImageManagerSrvc.movePathKey, defaultPath);
        }

        #endregion

        #region Properties

        public int KeepDays
        {
            get { return keepDays; }
            // Values below 1 are stored as 1. The constructor writes the field directly, so
            // registry values bypass this clamp.
            set { keepDays = value < 1 ? 1 : value; }
        }

        public int KeepDaysCollapseDaily
        {
            get { return keepDaysCollapseDaily; }
            set { keepDaysCollapseDaily = value; }
        }

        public int KeepDaysCollapseWeekly
        {
            get { return keepDaysCollapseWeekly; }
            set { keepDaysCollapseWeekly = value; }
        }

        public PolicyAction KeepPolicy
        {
            get { return keepPolicy; }
            set { keepPolicy = value; }
        }

        public string MovePath
        {
            get { return movePath; }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Changes the Collapsed state of each named row of this watch. Every name is retried until
        /// the update runs or the watch is stopped.
        /// </summary>
        public void MarkFiles(Stack stk, string collapsedName, OdbcConnection conn, int mark)
        {
            string command;
            bool bLog = false;
            // IntraDailyMark sets only rows at 0 to -1. CollapsedMark handles every live row, and
            // any other mark value returns with no change.
            if (IntraDailyMark == mark)
            {
                command = string.Format("UPDATE {0} SET Collapsed=-1 WHERE DirectoryID={1} AND Name=? AND Collapsed=0",
                                        DirectoryWatch.fileTable, watch.Id);
            }
            else
            {
                if (CollapsedMark != mark)
                    return;
                // -2-Collapsed always gives -2 or less for a live row, so the result never
                // collides with -1. For example, 0 becomes -2 and 1 becomes -3, and
                // ABS(Collapsed+2) later gives back 0 and 1.
                command = string.Format("UPDATE {0} SET Collapsed=-2-Collapsed WHERE DirectoryID={1} AND Name=? AND Collapsed>=0",
                                        DirectoryWatch.fileTable, watch.Id);
                watch.log.Write("Marked for removal", true);
                bLog = true;
            }
            OdbcCommand cmd = new OdbcCommand(command, conn);
            cmd.Parameters.Add("@Name", OdbcType.Text, 100);
            // A Stack enumerates from the last name pushed, so names are handled in reverse of the
            // order they were added.
            foreach (string s in stk)
            {
                // The collapsedName entry, when given, is left unchanged.
                if (null != collapsedName && s.Equals(collapsedName))
                    continue;
                cmd.Parameters["@Name"].Value = s;
                int tries = 0;
                while (!watch.stop)
                {
                    try
                    {
                        // Only a row that actually changed is logged. A name already marked, or
                        // one that matches no row, updates zero rows and passes silently.
                        if (1 == cmd.ExecuteNonQuery())
                        {
                            if (bLog)
                            {
                                watch.log.Write(s, false);
                            }
                        }
                        break;
                    }
                    catch (Exception e)
                    {
                        // The warning is written once, when the retry count reaches
                        // DatabaseRetryExceptionCount. The loop keeps sleeping and retrying after
                        // that.
                        if (tries == DirectoryWatch.DatabaseRetryExceptionCount)
                        {
                            watch.log.WriteWarning(string.Format("Mark collapse exception: {0} {1}", s, e.Message));
                        }
                        System.Threading.Thread.Sleep(DirectoryWatch.DatabaseRetryWait);
                        tries++;
                    }
                }
            }
            cmd.Dispose();
        }

        public void Cleanup(ImageSet set, CollapseType type, OdbcConnection conn, bool logErrors)
        {
            // Nothing is done for a set without a daily collapse, or when the retention for the
            // requested type is zero, which turns that cleanup off.
            if (!set.HasDailyCollapse() ||
                (KeepDaysCollapseDaily == 0 && type == CollapseType.Daily) ||
                (KeepDaysCollapseWeekly == 0 && type == CollapseType.Weekly))
            {
                return;
            }

            DateTime policyDate;
            // Computed for every type because the later verification of rows with Collapsed=1 and
            // Collapsed=2 uses it.
            DateTime policyCollapseWeekly = set.LatestDailyCollapse.AddDays(-KeepDaysCollapseWeekly);
            // Every cutoff is measured back from the set's latest daily collapse, not from now.
            // With KeepDaysCollapseDaily at 30 and the latest collapse on day D, Daily cleanup
            // considers rows created before D−30.
            if (CollapseType.Any == type)
            {
                policyDate = set.LatestDailyCollapse.AddDays(-KeepDays);
            }
            else if (CollapseType.Daily == type)
            {
                policyDate = set.LatestDailyCollapse.AddDays(-KeepDaysCollapseDaily);
            }
            else if (CollapseType.Weekly == type)
            {
                policyDate = policyCollapseWeekly;
            }
            else
            {
                return;    // Do not clean up Monthlys
            }

            try
            {
                Stack stk = new Stack();
                // Selects this set's rows whose Collapsed equals the requested type, that are
                // older than the cutoff, and that share a FileGuid with some row whose Collapsed
                // is higher. Those rows are marked at once.
                OdbcCommand selectCmd = new OdbcCommand(
                            string.Format("SELECT w1.Name FROM {0} w1 INNER JOIN {0} w2 ON w1.FileGuid=w2.FileGuid " +
                                          "WHERE w1.DirectoryID={1} AND w1.SetGuid='{2}' AND w2.Collapsed>{3} AND w1.Collapsed={3} AND w1.CreateTime<?",
                                          DirectoryWatch.fileTable, watch.Id, set.SetGuid.ToString(), (int)type),
                            conn);
                selectCmd.Parameters.Add("@CreateTime", OdbcType.DateTime).Value = policyDate;
                using (OdbcDataReader rdr = selectCmd.ExecuteReader())
                {
                    while (rdr.Read())
                        stk.Push(rdr.GetString(0));
                }
                if (0 < stk.Count)
                {
                    MarkFiles(stk, null, conn, CollapsedMark);
                }

                // Get the parent from the last collapse - this is the starting point for cleanup

                string cmdText = string.Format("SELECT TOP 1 ParentGuid FROM {0} WHERE DirectoryID={1} AND SetGuid='{2}' AND Collapsed>0 ORDER BY CreateTime DESC",
                                    DirectoryWatch.fileTable, watch.Id, set.SetGuid.ToString());
                OdbcCommand cmd = new OdbcCommand(cmdText, conn);
                // The chain walk runs only when PerformVerify accepts the parent of the newest
                // collapsed row.
                if (watch.verify.PerformVerify(cmd, set, conn, true))
                {
                    Guid parentGuid = Guid.Empty;
                    bool bFinished = false;
                    bool bContinue;

                    // Each pass starts a chain at the oldest remaining row of the type between the
                    // full image time and the cutoff. It then follows children by ParentGuid.
                    do
                    {
                        bContinue = false;
                        // The stack is reused, so names from the previous pass are dropped here.
                        stk.Clear();
                        cmd.CommandText = string.Format("SELECT TOP 1 Name, FileGuid, CreateTime FROM {0} WHERE DirectoryID={1} AND SetGuid='{2}' AND Collapsed={3} AND CreateTime<? AND CreateTime>? ORDER BY CreateTime ASC",
                                                        DirectoryWatch.fileTable, watch.Id, set.SetGuid.ToString(), (int)type);
                        cmd.Parameters.Clear();
                        cmd.Parameters.Add("@CreateTime", OdbcType.DateTime).Value = policyDate;
                        cmd.Parameters.Add("@FullCreateTime", OdbcType.DateTime).Value = set.FullCreateTime;

                        using (OdbcDataReader rdr = cmd.ExecuteReader())
                        {
                            if (rdr.Read())
                            {
                                stk.Push(rdr.GetString(0));
                                parentGuid = new Guid(rdr.GetString(1));
                                DateTime createTime;
                                DateTime.TryParse(rdr.GetString(2), out createTime);
                            }
                            else
                            {
                                // No start row remains, so the walk ends.
                                break;
                            }
                        }

                        cmdText = string.Format("SELECT FileGuid, Name, CreateTime, Collapsed FROM {0} WHERE DirectoryID={1}",
                                                DirectoryWatch.fileTable, watch.Id);
                        // Children are ordered by Collapsed ascending. Because parentGuid is
                        // overwritten by every row read, the last row, the one with the highest
                        // collapse value, becomes the next link.
                        cmdText += " AND Collapsed>=0 AND SetGuid=? AND ParentGuid=? ORDER BY Collapsed ASC";
                        cmd.CommandText = cmdText;
                        cmd.Parameters.Clear();
                        cmd.Parameters.Add("@SetGuid", OdbcType.Text).Value = set.SetGuid.ToString();
                        cmd.Parameters.Add("@ParentGuid", OdbcType.Text);

                        CollapseType nextType = type;
                        while (!watch.stop && !bFinished)
                        {
                            cmd.Parameters["@ParentGuid"].Value = parentGuid.ToString();
                            using (OdbcDataReader rdr = cmd.ExecuteReader())
                            {
                                string name = null;
                                DateTime createTime;
                                while (!bFinished && rdr.Read())
                                {
                                    parentGuid = new Guid(rdr.GetString(0));
                                    name = rdr.GetString(1);
                                    DateTime.TryParse(rdr.GetString(2), out createTime);
                                    CollapseType currentType = (CollapseType)rdr.GetInt32(3);
                                    // The walk stops at a child created on or after the cutoff, or
                                    // at one of a higher collapse type. The names gathered for
                                    // that chain are then left unmarked.
                                    if (createTime >= policyDate || currentType > nextType)
                                    {
                                        bFinished = true;
                                    }
                                }
                                if (!bFinished)
                                {
                                    if (null != name)
                                    {
                                        // Only the name of the last row read at each level is
                                        // pushed.
                                        stk.Push(name);
                                    }
                                    else
                                    {
                                        // No child means the chain ended below the cutoff, so its
                                        // names are marked. Marking takes them out of the
                                        // Collapsed-equals-type query, which lets the next pass
                                        // start at a different row.
                                        bContinue = true;
                                        MarkFiles(stk, null, conn, CollapsedMark);
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    while (bContinue);

                    cmd.Parameters.Clear();
                    // Counts rows now marked for removal in this set. When there are none, the
                    // verification and removal steps are skipped.
                    cmd.CommandText = string.Format("SELECT COUNT(*) FROM {0} WHERE DirectoryID={1} AND SetGuid='{2}' AND Collapsed<-1",
                                                    DirectoryWatch.fileTable, watch.Id, set.SetGuid.ToString());
                    int cnt = (int)cmd.ExecuteScalar();
                    if (0 < cnt)
                    {
                        cmd.CommandText = string.Format("SELECT TOP 1 ParentGuid FROM {0} WHERE DirectoryID={1} AND SetGuid='{2}' AND Collapsed>=0 ORDER BY CreateTime DESC",
                                                        DirectoryWatch.fileTable, watch.Id, set.SetGuid.ToString());
                        // Removal goes ahead only if three checks pass: the parent of the newest
                        // live row, then the earliest Collapsed=1 row, then the earliest
                        // Collapsed=2 row newer than the weekly cutoff.
                        bool bVerified = watch.verify.PerformVerify(cmd, set, conn, false);
                        if (bVerified)
                        {
                            cmd.CommandText = string.Format("SELECT TOP 1 ParentGuid FROM {0} WHERE DirectoryID={1} AND SetGuid='{2}' AND CreateTime>? AND Collapsed=1 ORDER BY CreateTime ASC",
                                                            DirectoryWatch.fileTable, watch.Id, set.SetGuid.ToString());
                            cmd.Parameters.Add("@CreateTime", OdbcType.DateTime).Value = policyCollapseWeekly;
                            bVerified = watch.verify.PerformVerify(cmd, set, conn, false);
                        }
                        if (bVerified)
                        {
                            cmd.CommandText = string.Format("SELECT TOP 1 ParentGuid FROM {0} WHERE DirectoryID={1} AND SetGuid='{2}' AND CreateTime>? AND Collapsed=2 ORDER BY CreateTime ASC",
                                                            DirectoryWatch.fileTable, watch.Id, set.SetGuid.ToString());
                            // The @CreateTime parameter added for the previous query is still
                            // attached, so this query uses the same weekly cutoff.
                            bVerified = watch.verify.PerformVerify(cmd, set, conn, false);
                        }
                        if (bVerified)
                        {
                            cmdText = string.Format("SELECT Name FROM {0} WHERE DirectoryID={1} AND SetGuid='{2}' AND Collapsed<-1",
                                                    DirectoryWatch.fileTable, watch.Id, set.SetGuid.ToString());
                            OdbcCommand delCmd = new OdbcCommand(cmdText, conn);
                            // Marked files are always moved to MovePath here, whatever KeepPolicy
                            // says. Passing cleanup as true skips the dependency check in
                            // EnforcePolicyAction.
                            int num = EnforcePolicyAction(delCmd, conn, PolicyAction.Move, logErrors, true);
                            if (0 < num)
                            {
                                watch.log.Write(string.Format("{0} marked files removed", num.ToString()), true);
                            }
                        }
                        else
                        {
                            watch.log.Write("Unmark cleanup files", true);
                            // If verification fails, every marked row of the set is restored to
                            // its live value, using the same retry rule as MarkFiles.
                            cmdText = string.Format("UPDATE {0} SET Collapsed=ABS(Collapsed+2) WHERE DirectoryID={1} AND SetGuid='{2}' AND Collapsed<-1",
                                                    DirectoryWatch.fileTable, watch.Id, set.SetGuid.ToString());
                            OdbcCommand unmarkCmd = new OdbcCommand(cmdText, conn);
                            int loopCnt = 0;
                            while (!watch.stop)
                            {
                                try
                                {
                                    unmarkCmd.ExecuteNonQuery();
                                    break;
                                }
                                catch (Exception e)
                                {
                                    if (loopCnt == DirectoryWatch.DatabaseRetryExceptionCount)
                                    {
                                        watch.log.WriteWarning(string.Format("Restore collapse value exception: {0}", e.Message));
                                    }
                                    System.Threading.Thread.Sleep(DirectoryWatch.DatabaseRetryWait);
                                    loopCnt++;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Any failure in the steps above is only logged as a warning, so the caller never
                // sees an exception from Cleanup.
                watch.log.WriteWarning(string.Format("EnforceCleanupPolicy exception: {0}", e.Message));
            }
        }

        public void Enforce(ImageSet set, DateTime policyDate, OdbcConnection conn, bool logErrors)
        {
            // The window covers KeepDays days including policyDate. With KeepDays at 7, -1 rows
            // created more than 6 days before policyDate are removed. A KeepDays of 1 or less uses
            // policyDate itself.
            DateTime date = 1 < KeepDays ? policyDate.AddDays(-(KeepDays - 1)) : policyDate;
            OdbcCommand cmd = new OdbcCommand("", conn);
            // The cutoff goes through the current time zone's ToLocalTime before being compared
            // with CreateTime.
            cmd.Parameters.Add("@CreateTime", OdbcType.DateTime).Value = TimeZone.CurrentTimeZone.ToLocalTime(date);
            cmd.CommandText = string.Format("SELECT Name FROM {0} WHERE DirectoryID={1} AND SetGuid='{2}' AND Collapsed=-1 AND CreateTime<?",
                                            DirectoryWatch.fileTable, watch.Id, set.SetGuid.ToString());
            // Files are deleted or moved according to KeepPolicy, and the dependency check runs
            // because cleanup is false.
            EnforcePolicyAction(cmd, conn, keepPolicy, logErrors, false);
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Runs selectCmd to get file names, removes or moves each file with its MD5 file, and
        /// deletes its row. It returns how many rows were deleted, and every exception ends as a
        /// logged warning.
        /// </summary>
        private int EnforcePolicyAction(OdbcCommand selectCmd, OdbcConnection conn,
                                        PolicyAction policy, bool logErrors, bool cleanup)
        {
            int num = 0;
            System.Collections.ArrayList alIssues = new System.Collections.ArrayList();
            System.Collections.Stack deleteFiles = new System.Collections.Stack();
            OdbcCommand deleteCmd;
            string name = null;
            try
            {
                using (OdbcDataReader rdr = selectCmd.ExecuteReader())
                {
                    while (rdr.Read())
                        deleteFiles.Push(rdr.GetString(0));
                }
                if (deleteFiles.Count > 0)
                {
                    // A name is a candidate for the dependency check when no live row shares its
                    // FileGuid. If any live row has a candidate as its parent, nothing is removed.
                    if (!cleanup)
                    {
                        string cmdText = string.Format("SELECT COUNT(*) FROM {0} WHERE DirectoryID={1} AND FileGuid=(SELECT FileGuid FROM {0} WHERE DirectoryID={1} AND Name=?) AND Collapsed>=0",
                                                       DirectoryWatch.fileTable, watch.Id);
                        OdbcCommand testCmd = new OdbcCommand(cmdText, conn);
                        testCmd.Parameters.Add("@Name", OdbcType.Text, 100);
                        System.Text.StringBuilder sb = new System.Text.StringBuilder();
                        System.Collections.ArrayList testNames = new System.Collections.ArrayList();
                        string comma = "";
                        object count = null;
                        foreach (object o in deleteFiles)
                        {
                            name = o.ToString();
                            testCmd.Parameters["@Name"].Value = name;
                            count = testCmd.ExecuteScalar();
                            if (null == count)
                            {
                                // A null count stops the scan, and the check below turns it into a
                                // "database read error".
                                break;
                            }
                            if ((int)count == 0)
                            {
                                // One ? placeholder is added for each candidate. An example is
                                // "?,?,?" for three names.
                                sb.AppendFormat("{0}?", comma);
                                testNames.Add(name);
                                comma = ",";
                            }
                        }
                        if (null != count && 0 < sb.Length)
                        {
                            testCmd.Parameters.Clear();
                            testCmd.CommandText = string.Format("SELECT COUNT(*) FROM {0} WHERE DirectoryID={1} AND Collapsed>=0 AND ParentGuid IN (SELECT FileGuid FROM {0} WHERE DirectoryID={1} AND Name IN ({2}))",
                                                                DirectoryWatch.fileTable, watch.Id, sb.ToString());
                            for (int n = 0; n < testNames.Count; n++)
                            {
                                // ODBC placeholders are positional, so parameters must be added in
                                // the same order as the names in the IN list.
                                testCmd.Parameters.Add("@Name" + n.ToString(), OdbcType.Text, 100).Value = testNames[n];
                            }
                            count = testCmd.ExecuteScalar();
                            if (null != count && 0 < (int)count)
                            {
                                // This throw is caught by the outer handler, so no file is removed
                                // and 0 is returned.
                                throw new Exception("dependent file exists - cannot remove marked files");
                            }
                        }
                        {
                            if (null == count)
                            {
                                throw new Exception("database read error");
                            }
                        }
                    }
                    string cmd = string.Format("DELETE FROM {0} WHERE DirectoryID={1} AND Name=?", DirectoryWatch.fileTable, watch.Id);
                    deleteCmd = new OdbcCommand(cmd, conn);
                    deleteCmd.Parameters.Add("@Name", OdbcType.Text, 100);
                    foreach (object o in deleteFiles)
                    {
                        // A stop request ends the loop between files. Files already handled stay
                        // removed.
                        if (watch.stop)
                            break;
                        name = o.ToString();
                        string path, md5E, md5;
                        try
                        {
                            // Each file change and its row deletion happen while
                            // deletedFiles.SyncRoot is held, so the name is added to deletedFiles
                            // inside the same lock.
                            lock (watch.deletedFiles.SyncRoot)
                            {
                                path = System.IO.Path.Combine(watch.WatchPath, name);
                                // The companion MD5 file is named by replacing IncrementalExt with
                                // MD5FileExt in the file name.
                                md5E = name.Replace(DirectoryWatch.IncrementalExt, DirectoryWatch.MD5FileExt);
                                md5 = System.IO.Path.Combine(watch.WatchPath, md5E);
                                if (policy == PolicyAction.Delete)
                                {
                                    System.IO.File.Delete(path);
                                    if (System.IO.File.Exists(md5))
                                    {
                                        // A failure on the MD5 file is only logged and does not
                                        // stop removal of the main row.
                                        try { System.IO.File.Delete(md5); }
                                        catch (Exception e) { watch.log.Write(string.Format("Unable to remove {0}: {1}", md5E, e.Message), true); }
                                    }
                                }
                                else if (policy == PolicyAction.Move)
                                {
                                    System.IO.File.Move(path, System.IO.Path.Combine(movePath, name));
                                    if (System.IO.File.Exists(md5))
                                    {
                                        try { System.IO.File.Move(md5, System.IO.Path.Combine(movePath, md5E)); }
                                        catch (Exception e) { watch.log.Write(string.Format("Unable to remove {0}: {1}", md5E, e.Message), true); }
                                    }
                                }
                                deleteCmd.Parameters["@Name"].Value = name;
                                // The name is recorded and counted only when exactly one row was
                                // deleted.
                                if (1 == deleteCmd.ExecuteNonQuery())
                                {
                                    watch.deletedFiles.Add(name);
                                    num++;
                                }
                            }
                        }
                        catch (Exception e)
                        {
                            // A failure on the main file skips its row deletion and is collected.
                            // TrimEnd with an empty array removes trailing whitespace.
                            alIssues.Add(name + ": " + e.Message.TrimEnd(new char[] { }));
                        }
                    }
                    if (logErrors && 0 < alIssues.Count)
                    {
                        System.Text.StringBuilder sb = new System.Text.StringBuilder();
                        alIssues.Sort();
                        foreach (string s in alIssues)
                        {
                            sb.AppendLine(s);
                        }
                        // The collected issues are sorted, joined one per line and thrown. The
                        // outer handler logs them as a single warning, and num still reports the
                        // files that were removed.
                        throw new Exception(sb.ToString());
                    }
                }
            }
            catch (Exception e)
            {
                watch.log.WriteWarning(string.Format("EnforcePolicyAction Exception: {0}", e.Message));
            }
            return num;
        }

        #endregion

        #region Member variables

        private DirectoryWatch watch;
        private static readonly int iKeepDays = 7;
        private static readonly int iKeepDaysCollapseDaily = 30;
        private static readonly int iKeepDaysCollapseWeekly = 90;
        /// <summary>
        /// Mode values accepted by MarkFiles. Any other value makes it return without changes.
        /// </summary>
        public static readonly int IntraDailyMark = 1;
        public static readonly int CollapsedMark = 2;
        /// <summary>
        /// Volatile, so settings changed by another thread are seen on the next read.
        /// </summary>
        private volatile string movePath;
        private volatile int keepDays;
        private volatile int keepDaysCollapseDaily;
        private volatile int keepDaysCollapseWeekly;
        private volatile PolicyAction keepPolicy;

        #endregion

    }
    #endregion

    #region Exceptions

    /// <summary>
    /// ToString returns only Message, so logging this exception prints no type name or stack trace.
    /// </summary>
    public class VerifyException : ApplicationException
    {
        public VerifyException() { }
        public VerifyException(string str) : base(str) { }
        public override string ToString() { return Message; }
    }

    /// <summary>
    /// Like VerifyException, ToString returns only the message text.
    /// </summary>
    public class StopException : ApplicationException
    {
        public StopException() { }
        public StopException(string str) : base(str) { }
        public override string ToString() { return Message; }
    }

    /// <summary>
    /// Holds the values for one file to verify: its name, set, MD5 value, whether it is last in its
    /// span set, and whether it was verified before.
    /// </summary>
    public class VerifyRec
    {
        public string fileName = null;
        public Guid setGuid = System.Guid.Empty;
        public string md5Value = null;
        public bool lastInSpanSet = false;
        public bool reverify = false;

        public VerifyRec(string name, Guid guid, string md5, bool last, bool previouslyVerified)
        {
            fileName = name;
            setGuid = guid;
            md5Value = md5;
            lastInSpanSet = last;
            reverify = previouslyVerified;
        }
    }
    #endregion

}
