/*
 * Keeps an Access database table of image files in step with one watched folder, reacting to file
 * system events and running scheduled collapse and verify passes. A FileSystemWatcher puts
 * created, deleted and renamed names on three queues, each paired with a semaphore, and three
 * worker threads drain them. The add thread inserts rows and also times the daily, weekly and
 * monthly work, while the remove and rename threads delete or rename rows. SyncFiles reconciles
 * the table with a full folder listing: it stamps each existing row it finds with syncTime and
 * deletes rows left with an older one. The folder's row ID obtained by SyncFiles scopes every
 * later query, a static lock keeps collapse work of different folders from overlapping, and Stop
 * sets a flag and releases each semaphore so blocked threads wake and exit.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using System.IO;
using System.ServiceProcess;
using System.Data.Odbc;
using System.Data;
using Microsoft.Win32;
using System.Collections;
using System.Text.RegularExpressions;
using System.Reflection;
using System.Diagnostics;
using System.Globalization;
using SybeVan.ImageManager.Properties;

namespace SybeVan.ImageManager {
    /// <summary>
    /// One instance per watched folder, built from a registry key; the static members hold the
    /// database location and connection string that all instances share.
    /// </summary>
    public class DirectoryWatch {
        public static readonly string fileTable = "WatchFiles";
        /// <summary>
        /// Name suffixes placed just before IncrementalExt that mark a file as already collapsed
        /// daily, weekly or monthly; the IsCollapse*File checks test for them.
        /// </summary>
        public static readonly string collapseDailySuffix = "-cd";
        public static readonly string collapseWeeklySuffix = "-cw";
        public static readonly string collapseMonthlySuffix = "-cm";
        /// <summary>
        /// Only these two extensions are counted on disk when the timed pass compares file and row
        /// counts.
        /// </summary>
        public static readonly string BaseExt = ".spf";
        public static readonly string IncrementalExt = ".spi";
        public static readonly string TmpFileExt = ".tmp";
        public static readonly string MD5FileExt = ".md5";
        public static readonly string BadFileExt = ".bad.log";
        /// <summary>
        /// Key files share the watcher wildcard with images, so IsKeyFile is what tells them apart.
        /// </summary>
        private static readonly string KeyFileExt = ".spk";
        /// <summary>
        /// Registry value name that holds the folder to watch.
        /// </summary>
        public static readonly string pathKey = "Path";
        private static readonly string pathTable = "WatchPaths";
        /// <summary>
        /// Wildcard used both by the watcher and by folder enumeration; it admits images and key
        /// files alike.
        /// </summary>
        private static readonly string filter = "*.sp*";
        /// <summary>
        /// Pause between attempts of a failing database command; DatabaseRetryExceptionCount sets
        /// how many failures the bounded retry loops accept, and the unbounded loops log one
        /// warning when their counter reaches it.
        /// </summary>
        public static readonly int DatabaseRetryWait = 1000; // millisec
        public static readonly int DatabaseRetryExceptionCount = 5;
        /// <summary>
        /// Live database file; cleanDbFile is an empty template that the static constructor copies
        /// into its place when it is absent.
        /// </summary>
        private static readonly string dbFile = "ImageManager.mdb";
        private static readonly string cleanDbFile = "ImageManager.clean.mdb";
        /// <summary>
        /// Marker written into the SyncTime column of each existing row found during SyncFiles;
        /// rows whose SyncTime stays earlier are then deleted as no longer on disk. It is reset to
        /// the current time before a timed resync.
        /// </summary>
        private DateTime syncTime = DateTime.Now;
        private static OdbcConnectionStringBuilder connectionString;
        /// <summary>
        /// Static, so only one collapse pass at a time runs across every DirectoryWatch instance.
        /// </summary>
        private static object collapseLock;
        private static string installDir;

        Thread watchThread;
        Thread removeThread;
        Thread renameThread;
        /// <summary>
        /// Each queue is paired with the semaphore of the same name: a producer enqueues under the
        /// queue's SyncRoot and then releases the semaphore once, and a consumer thread waits on
        /// the semaphore before dequeuing.
        /// </summary>
        Queue addFileQueue;
        Queue deleteFileQueue;
        Queue renameFileQueue;
        /// <summary>
        /// Semaphores start at zero and allow at most 10000 outstanding counts; a Release past that
        /// throws SemaphoreFullException.
        /// </summary>
        Semaphore addFileCnt;
        Semaphore deleteFileCnt;
        Semaphore renameFileCnt;
        string keyName;
        /// <summary>
        /// ID of this folder's row in the WatchPaths table, kept as a string because it is
        /// formatted straight into SQL text; it stays "0" until SyncFiles reads the real value.
        /// </summary>
        string directoryID;
        FileSystemWatcher fsw;
        /// <summary>
        /// When true, the add thread runs a full SyncFiles itself before watching; otherwise the
        /// first timed pass does it.
        /// </summary>
        bool syncOnThread;
        string watchPath;
        Regex regexCollapse;
        Regex regexImage;
        /// <summary>
        /// Set only after InitializeFSW completes without an exception; while it is false, each
        /// timed pass tries the watcher setup again.
        /// </summary>
        bool initialized = false;
        /// <summary>
        /// True once SyncFiles has written its merged rows to the database; it gates collapse,
        /// verify and the count-based resync.
        /// </summary>
        bool syncDone = false;

        public volatile bool stop = false;
        /// <summary>
        /// Set when the add thread processes a queued name and cleared after each timed pass; while
        /// false, the timed pass compares file and row counts to catch missed events. ErrorNotify
        /// also clears it after logging a watcher error.
        /// </summary>
        public volatile bool anyFileSignal = false;
        public ImageSets imageSets;
        public object stopLock;
        public Schedule schedule;
        public Collapse collapse;
        public Verify verify;
        public Log log;
        /// <summary>
        /// A name listed here is taken out of the list the next time a matching delete or rename
        /// event arrives, and that event's database change is skipped.
        /// </summary>
        public ArrayList deletedFiles;
        public ArrayList renamedFiles;

        /// <summary>
        /// Runs once before the class is first used, so the database path and connection string
        /// exist before any instance is built.
        /// </summary>
        static DirectoryWatch() {
            // build static install location if it hasn't been already
            string assemblyPath = Assembly.GetExecutingAssembly().Location;
            installDir = Path.GetDirectoryName(assemblyPath);

            // copy real database to new install if it doesn't exist
            string dbPath = Path.Combine(installDir, dbFile);
            // A missing template or a failed copy is swallowed, and the connection string below is
            // built from the same path either way.
            if (!File.Exists(dbPath)) {
                try {
                    File.Copy(Path.Combine(installDir, cleanDbFile), dbPath);
                } catch (Exception) { }
            }
            // initialize connection string
            connectionString = new OdbcConnectionStringBuilder();
            // The Access ODBC driver opens the .mdb named by Dbq; every connection in this class
            // uses this string.
            connectionString.Driver = "Microsoft Access Driver (*.mdb)";
            connectionString.Add("Dbq", dbPath);
            collapseLock = new object();
        }

        /// <summary>
        /// An empty watch path throws before anything is built, and the caller sees that exception.
        /// Any later failure is swallowed, and IsValid then reports whether construction got as far
        /// as creating the worker threads. Schedule, Collapse and Verify are all handed the same
        /// registry key.
        /// </summary>
        public DirectoryWatch(RegistryKey key, bool sync) {
            // get watch path and check that it is non-null
            watchPath = (string)key.GetValue(pathKey, "");
            if (watchPath.Length == 0) {
                throw new Exception("Watch path not specified");
            }

            try {
                // initialize objects
                imageSets = new ImageSets();
                schedule = new Schedule(key);
                log = new Log();

                // dependent objects need schedule
                collapse = new Collapse(this, key);
                verify = new Verify(this, key);

                // initialize data
                stopLock = new object();
                keyName = key.Name;
                // Placeholder until SyncFiles reads this folder's row ID.
                directoryID = "0";

                // create locks
                syncOnThread = sync;
                // Initial queue capacity and maximum semaphore count are both 10000.
                addFileQueue = new Queue(10000);
                addFileCnt = new Semaphore(0, 10000);
                deleteFileQueue = new Queue(10000);
                deleteFileCnt = new Semaphore(0, 10000);
                renameFileQueue = new Queue(10000);
                renameFileCnt = new Semaphore(0, 10000);
                deletedFiles = new ArrayList();
                renamedFiles = new ArrayList();

                // setup file extension filter
                regexCollapse = new Regex("-c[dwm].spi$", RegexOptions.IgnoreCase);
                // Image names end in sp followed by f, i or digits: x.spf, x.spi and x.sp12 match,
                // while a key file ending in spk does not.
                regexImage = new Regex(".sp([if]|[0-9]+)$", RegexOptions.IgnoreCase);
                // setup watcher thread
                watchThread = new Thread(new ThreadStart(AddFileThreadProc));
                // setup remove thread
                removeThread = new Thread(new ThreadStart(RemoveFileThreadProc));
                // setup rename thread
                renameThread = new Thread(new ThreadStart(RenameFileThreadProc));
                // setup events 
                InitializeFSW();
            } catch (Exception) { }
        }

        /// <summary>
        /// Rebuilds the watcher from scratch, so it can be called again after a failed attempt; the
        /// previous watcher is disposed first so two watchers never feed the same queues.
        /// </summary>
        void InitializeFSW() {
            try {
                if (fsw != null)
                    fsw.Dispose();
                fsw = new FileSystemWatcher();
                ((System.ComponentModel.ISupportInitialize)(fsw)).BeginInit();
                fsw.EnableRaisingEvents = true;
                fsw.Filter = filter;
                // Only name changes are reported, so writing into an existing file raises no
                // event.
                fsw.NotifyFilter = NotifyFilters.FileName;
                fsw.Path = watchPath;
                fsw.Created += new FileSystemEventHandler(CreateNotify);
                fsw.Deleted += new FileSystemEventHandler(DeleteNotify);
                fsw.Renamed += new RenamedEventHandler(RenameNotify);
                fsw.Error += new ErrorEventHandler(ErrorNotify);
                ((System.ComponentModel.ISupportInitialize)(fsw)).EndInit();
                // create the deleted file move folder
                string fileAction = this.GetPolicy().MovePath;
                if (!Directory.Exists(fileAction)) {
                    Directory.CreateDirectory(fileAction);
                }
                initialized = true;
            } catch (Exception) { }
        }

        #region properties
        public static string ConnectionString {
            get { return connectionString.ConnectionString; }
        }
        public static string InstallDir {
            get { return installDir; }
        }
        public Thread WatchThread {
            get { return watchThread; }
        }
        public Thread RemoveThread {
            get { return removeThread; }
        }
        public Thread RenameThread {
            get { return renameThread; }
        }
        public Thread VerifyThread {
            get { return verify.VerifyThread; }
        }
        public string Id {
            get { return directoryID; }
        }
        public string KeyName {
            get { return keyName; }
        }
        public string WatchPath {
            get { return watchPath; }
        }
        public Hashtable Keys {
            get { return imageSets.Keys; }
        }
        /// <summary>
        /// Retention settings live in the policy object held by collapse; the Keep* properties
        /// below read and write it directly.
        /// </summary>
        public Policy GetPolicy() {
            return this.collapse.policy;
        }
        public int KeepDays {
            get { return GetPolicy().KeepDays; }
            set { GetPolicy().KeepDays = value; }
        }
        public int KeepDaysCollapseDaily {
            get { return GetPolicy().KeepDaysCollapseDaily; }
            set { GetPolicy().KeepDaysCollapseDaily = value; }
        }
        public int KeepDaysCollapseWeekly {
            get { return GetPolicy().KeepDaysCollapseWeekly; }
            set { GetPolicy().KeepDaysCollapseWeekly = value; }
        }
        public PolicyAction KeepPolicy {
            get { return GetPolicy().KeepPolicy; }
            set { GetPolicy().KeepPolicy = value; }
        }
        /// <summary>
        /// False when the constructor failed before the watch thread was created, since its
        /// exceptions are swallowed.
        /// </summary>
        public bool IsValid {
            get { return (WatchThread != null); }
        }
        #endregion

        #region wait timers
        /// <summary>
        /// Each release adds one count and wakes one waiting thread; Stop uses these to wake
        /// threads that have nothing queued.
        /// </summary>
        public void ReleaseAddWait() {
            addFileCnt.Release();
        }
        public void ReleaseDeleteWait() {
            deleteFileCnt.Release();
        }
        public void ReleaseRenameWait() {
            renameFileCnt.Release();
        }
        public void ReleaseVerifyWait() {
            verify.Release();
        }
        #endregion

        #region identify collapsed images
        /// <summary>
        /// Case-insensitive with invariant culture, so name-CD.SPI counts as a daily collapse.
        /// </summary>
        public bool IsCollapseDailyFile(string fileName) {
            return fileName.EndsWith(collapseDailySuffix + IncrementalExt, true, CultureInfo.InvariantCulture);
        }
        public bool IsCollapseWeeklyFile(string fileName) {
            return fileName.EndsWith(collapseWeeklySuffix + IncrementalExt, true, CultureInfo.InvariantCulture);
        }
        public bool IsCollapseMonthlyFile(string fileName) {
            return fileName.EndsWith(collapseMonthlySuffix + IncrementalExt, true, CultureInfo.InvariantCulture);
        }
        /// <summary>
        /// Used as a pre-check; the three suffix tests then decide which collapse type a name
        /// carries.
        /// </summary>
        public bool IsCollapseFile(string fileName) {
            return regexCollapse.IsMatch(fileName.ToLower());
        }
        #endregion

        #region determine key and image file names
        bool IsKeyFile(string name) {
            return name.EndsWith(KeyFileExt, true, CultureInfo.InvariantCulture);
        }
        bool IsImageFile(string fileName) {
            return regexImage.IsMatch(fileName.ToLower());
        }
        #endregion

        #region queue change notifications
        /// <summary>
        /// Runs on the watcher's thread, so it only queues the name and signals; the database work
        /// happens on the add thread. Key files are queued as well so the add thread can read them
        /// into the image sets.
        /// </summary>
        void CreateNotify(object sender, FileSystemEventArgs e) {
            try {
                if (IsImageFile(e.Name) || IsKeyFile(e.Name)) {
                    lock (addFileQueue.SyncRoot) {
                        addFileQueue.Enqueue(e.Name);
                    }
                    // Signalled after the lock is released; if the semaphore is already at its
                    // maximum, Release throws and the catch logs it while the name stays queued.
                    ReleaseAddWait();
                }
            } catch (Exception ex) {
                log.WriteException(string.Format("CreateNotify ({0}) Exception: {1}.", e.FullPath, ex.Message));
            }
        }

        /// <summary>
        /// Only image names are queued for deletion; deleting a key file has no database effect.
        /// </summary>
        void DeleteNotify(object sender, FileSystemEventArgs e) {
            try {
                if (IsImageFile(e.Name)) {
                    lock (deleteFileQueue.SyncRoot) {
                        deleteFileQueue.Enqueue(e.Name);
                    }
                    ReleaseDeleteWait();
                }
            } catch (Exception ex) {
                log.WriteException(string.Format("DeleteNotify ({0}) Exception: {1}.", e.FullPath, ex.Message));
            }
        }

        /// <summary>
        /// A rename from a non-image name to an image name, for example x.tmp to x.spi, is treated
        /// as a new file. Any other rename with an image name on either side goes to the rename
        /// queue with its full event args, so both names are kept.
        /// </summary>
        void RenameNotify(object sender, RenamedEventArgs e) {
            try {
                if (IsImageFile(e.Name) && !IsImageFile(e.OldName)) {
                    lock (addFileQueue.SyncRoot) {
                        addFileQueue.Enqueue(e.Name);
                    }
                    ReleaseAddWait();
                } else if (IsImageFile(e.Name) || IsImageFile(e.OldName)) {
                    lock (renameFileQueue.SyncRoot) {
                        renameFileQueue.Enqueue(e);
                    }
                    ReleaseRenameWait();
                }
            } catch (Exception ex) {
                log.WriteException(string.Format("RenameNotify ({0}) exception: {1}.", e.OldFullPath, ex.Message));
            }
        }

        /// <summary>
        /// Only the first error after file activity is logged; clearing anyFileSignal also makes
        /// the next timed pass compare file and row counts.
        /// </summary>
        void ErrorNotify(object source, ErrorEventArgs e) {
            if (anyFileSignal) {
                Exception ex = e.GetException();
                log.WriteWarning(ex.Message);
                anyFileSignal = false;
            }
        }
        #endregion

        #region stop watch thread
        /// <summary>
        /// Sets stop under stopLock and releases each wait once, so every worker blocked on a
        /// semaphore wakes, sees stop and exits. Any still-running process held in Sbrun by
        /// collapse or verify has its standard input closed inside the same lock.
        /// </summary>
        public void Stop() {
            try {
                log.Write("Processing stop message", true);
                lock (stopLock) {
                    stop = true;
                    ReleaseAddWait();
                    ReleaseDeleteWait();
                    ReleaseRenameWait();
                    ReleaseVerifyWait();
                    if (collapse.Sbrun != null && !collapse.Sbrun.HasExited) {
                        collapse.Sbrun.StandardInput.Close();
                    }
                    if (verify.Sbrun != null && !verify.Sbrun.HasExited) {
                        verify.Sbrun.StandardInput.Close();
                    }
                }
            } catch (Exception ex) {
                log.WriteException("Stop Exception: " + ex.Message);
            }
        }
        #endregion

        #region database entry management
        /// <summary>
        /// Used by the timed pass, so a failed sync is logged as a warning and the add thread keeps
        /// running.
        /// </summary>
        void TrySyncFiles(bool resync) {
            try {
                SyncFiles(resync);
            } catch (Exception ex) {
                log.WriteWarning(string.Format("Directory sync failed: {0} {1}", WatchPath, ex.Message));
            }
        }

        /// <summary>
        /// Works in stages: find or create this folder's WatchPaths row, load its file rows into a
        /// DataSet, add rows for new files and stamp existing ones with syncTime, and write back.
        /// It then drops already recorded names from the head of the add queue and deletes rows
        /// left with an older SyncTime. With resync false it also opens the log and writes the
        /// enumeration counts.
        /// </summary>
        public void SyncFiles(bool resync) {
            // Cleared first, so a failure anywhere below leaves syncDone false and the timed pass
            // tries again.
            syncDone = false;
            if (!this.IsValid) {
                throw new Exception(Resources.Path_Not_Found);
            }
            using (OdbcConnection conn = new OdbcConnection(ConnectionString)) {
                // see if record of directory exists
                string query = string.Format("SELECT Index FROM {0} WHERE path=?", pathTable);
                OdbcCommand cmd = new OdbcCommand(query, conn);
                cmd.Parameters.Add("@Path", OdbcType.Text).Value = WatchPath;
                conn.Open();
                // ExecuteScalar returns null when no row has this path.
                Object result = cmd.ExecuteScalar();
                if (result == null) {
                    // add watch directory to the directory table
                    bool added = false;
                    int exceptionCount = 0;
                    cmd.CommandText = string.Format("INSERT INTO {0} (path) VALUES(?)", pathTable);
                    // writing to multiple files using ODBC caused the occasional hang so added a loop to retry
                    while (!stop && !added) {
                        try {
                            added = (cmd.ExecuteNonQuery() == 1);
                            if (added) {
                                // get the auto-increment ID
                                cmd.CommandText = query;
                                result = cmd.ExecuteScalar();
                            }
                        } catch (Exception) {
                            Thread.Sleep(DatabaseRetryWait);
                            exceptionCount++;
                            added = (exceptionCount >= DatabaseRetryExceptionCount);
                        }
                    }
                }
                // A null result means the insert loop gave up or was stopped; stopping returns
                // quietly, and anything else fails the sync.
                if (result == null) {
                    if (stop)
                        return;
                    throw new Exception("directory ID error");
                }
                // From here on directoryID is formatted directly into each query to scope it to
                // this folder.
                directoryID = result.ToString();
                cmd.Parameters.Clear();

                // add any files that are not in the database
                DateTime.SpecifyKind(syncTime, DateTimeKind.Utc);
                string entryName = null;
                // Returns full paths matching the wildcard, so key files are listed alongside
                // images.
                string[] fileNames = Directory.GetFiles(WatchPath, filter);
                DataSet dataSet = new DataSet();
                OdbcDataAdapter da = new OdbcDataAdapter();

                // enumerate watch directory
                if (!resync) {
                    log.Open(this, directoryID);
                    log.Write(string.Format("Enumerate {0} {1} files", fileNames.Length, filter), true);
                }

                // get the count of database entries matching our directory ID
                cmd.CommandText = string.Format("SELECT COUNT(*) FROM {0} WHERE DirectoryID={1}", fileTable, directoryID);
                // Counted separately so the fill below can be checked against it.
                int entryCount = (int)cmd.ExecuteScalar();
                if (!resync) {
                    log.Write(string.Format("Synchronize {0} database entries", entryCount), true);
                }

                // On Update the adapter writes Added rows with the INSERT and Modified rows with
                // the UPDATE, which only sets SyncTime on the row matched by name and file GUID.
                string selectCommand = string.Format("SELECT * FROM {0} WHERE DirectoryID={1}", fileTable, directoryID);
                da.SelectCommand = new OdbcCommand(selectCommand, conn);
                string insertCommand = string.Format("INSERT INTO {0} (Name,CreateTime,FileGuid,ParentGuid,SetGuid,DirectoryID,Collapsed,LastInSpanSet) VALUES (?,?,?,?,?,?,?,?)", fileTable);
                da.InsertCommand = new OdbcCommand(insertCommand, conn);
                da.InsertCommand.Parameters.Add("@Name", OdbcType.Text, 100, "Name");
                da.InsertCommand.Parameters.Add("@CreateTime", OdbcType.DateTime).SourceColumn = "CreateTime";
                da.InsertCommand.Parameters.Add("@FileGuid", OdbcType.Text).SourceColumn = "FileGuid";
                da.InsertCommand.Parameters.Add("@ParentGuid", OdbcType.Text).SourceColumn = "ParentGuid";
                da.InsertCommand.Parameters.Add("@SetGuid", OdbcType.Text).SourceColumn = "SetGuid";
                da.InsertCommand.Parameters.Add("@DirectoryID", OdbcType.Int).SourceColumn = "DirectoryID";
                da.InsertCommand.Parameters.Add("@Collapsed", OdbcType.Int).SourceColumn = "Collapsed";
                da.InsertCommand.Parameters.Add("@LastInSpanSet", OdbcType.Bit).SourceColumn = "LastInSpanSet";
                string updateCommand = string.Format("UPDATE {0} SET SyncTime=? WHERE DirectoryID={1} AND Name=? AND FileGuid=?", fileTable, directoryID);
                da.UpdateCommand = new OdbcCommand(updateCommand, conn);
                da.UpdateCommand.Parameters.Add("@SyncTime", OdbcType.DateTime).SourceColumn = "SyncTime";
                da.UpdateCommand.Parameters.Add("@Name", OdbcType.Text, 100, "Name");
                da.UpdateCommand.Parameters.Add("@FileGuid", OdbcType.Text, 50, "FileGuid");

                // fill dataset
                da.Fill(dataSet);
                // Makes the name and GUID Select below ignore case.
                dataSet.CaseSensitive = false;
                DataTable dataTable = dataSet.Tables[0];
                // A fill that returns fewer or more rows than COUNT(*) aborts the sync; otherwise
                // unread rows would look like new files and their real rows would be deleted as
                // stale.
                if (entryCount != dataTable.Rows.Count) {
                    log.Write(string.Format("Sync error: {0} of {1} file names read", dataTable.Rows.Count, entryCount), true);
                    throw new Exception("SyncFiles database read error");
                }

                // add watch folder file names to database, insert in GUID linked order
                bool addInsertMsg = false;
                // A failure on one file is logged and the loop moves on, but a null name or header
                // while stopping returns from the whole method before anything is written.
                foreach (string fileName in fileNames) {
                    try {
                        if (fileName == null) {
                            continue;
                        }
                        if (IsKeyFile(fileName)) {
                            // adding key file to image set table
                            imageSets.ReadKeyFile(fileName, this, false);
                        } else if (IsImageFile(fileName)) {
                            // create new row
                            entryName = Path.GetFileName(fileName);
                            if (entryName == null) {
                                if (stop)
                                    return;
                                throw new Exception("name is invalid");
                            }
                            // The header supplies the file GUID used for matching, plus the
                            // creation time, parent and set GUIDs and span flag stored in the row.
                            SB_FILE_HEADER header = ImageFile.ReadHeader(fileName, this);
                            if (header == null) {
                                if (stop)
                                    return;
                                throw new Exception(string.Format("{0} header is invalid", entryName));
                            }
                            // Matches on name and file GUID together, with single quotes doubled
                            // for the filter syntax, so bob's.spf becomes 'bob''s.spf'. A file
                            // whose name has a row but whose GUID differs gets a new row, and the
                            // old row is later deleted as stale.
                            DataRow[] dataRows = dataTable.Select(string.Format("Name='{0}' AND FileGuid='{1}'", entryName.Replace("'", "''"), header.FileGuid.ToString()));
                            DataRow row = null;
                            if (dataRows.Length == 0) {
                                if (!addInsertMsg) {
                                    log.Write("New file(s)", true);
                                    addInsertMsg = true;
                                }
                                log.Write(entryName, false);
                                // New files go to verify when collapse is off, or on a first sync
                                // of a directory that already had rows; with collapse on they are
                                // not queued on a resync or on the first fill of an empty
                                // directory.
                                if (!collapse.DoCollapse || (!resync && entryCount > 0)) {
                                    verify.Add(entryName, header.VolumeGuid, null, header.LastInSpanSet, false);
                                }

                                // create new database entry
                                row = dataTable.NewRow();
                                row["Name"] = entryName;
                                row["CreateTime"] = header.CreationTime;
                                row["FileGuid"] = header.FileGuid;
                                row["ParentGuid"] = header.DependentFileGuid;
                                row["SetGuid"] = header.VolumeGuid;
                                row["DirectoryID"] = directoryID;
                                // The collapse type comes from the name suffix: name-cm.spi
                                // becomes Monthly, while a plain name.spi stays None.
                                CollapseType collapsed = CollapseType.None;
                                if (IsCollapseFile(entryName)) {
                                    if (IsCollapseDailyFile(entryName)) {
                                        collapsed = CollapseType.Daily;
                                    } else if (IsCollapseWeeklyFile(entryName)) {
                                        collapsed = CollapseType.Weekly;
                                    } else if (IsCollapseMonthlyFile(entryName)) {
                                        collapsed = CollapseType.Monthly;
                                    }
                                }
                                row["Collapsed"] = (int)collapsed;
                                row["LastInSpanSet"] = header.LastInSpanSet;
                                dataTable.Rows.Add(row);
                            } else {
                                row = dataRows[0];
                            }
                            // Stamps new and existing rows alike; for an existing row this marks
                            // it Modified, so the UPDATE writes the new SyncTime and keeps the row
                            // out of the stale delete below.
                            row["SyncTime"] = syncTime;

                            // update image set table
                            imageSets.Update(entryName, header, (CollapseType)row["Collapsed"], true, schedule, log);
                        }
                    } catch (Exception ex) {
                        log.Write(string.Format("File enumeration error: {0}", ex.Message), true);
                    }
                }

                // update database
                log.Write("Update database", true);
                da.Update(dataSet);

                // finished with sync, default waits are calculated and immediate collapse is checked for
                syncDone = true;

                // remove database entries that propably came from this list
                // there could have been some outstanding remove records that happen to match an add record
                // for a renamed file - this will eliminate them
                bool removeDone;
                // Looks only at the head of the add queue: while that name already has a row for
                // this directory it is dequeued and the next head is checked, and the first name
                // without a row ends the loop. Each dequeued name leaves its semaphore count
                // behind, so the add thread later wakes to an empty queue.
                do {
                    removeDone = false;
                    lock (addFileQueue.SyncRoot) {
                        entryName = 0 < addFileQueue.Count ? (string)addFileQueue.Peek() : null;
                    }
                    if (entryName != null) {
                        cmd.CommandText = string.Format("SELECT COUNT(*) FROM {0} WHERE DirectoryID={1} AND Name=?", fileTable, directoryID);
                        cmd.Parameters.Clear();
                        cmd.Parameters.Add("@Name", OdbcType.Text).Value = entryName;
                        entryCount = (int)cmd.ExecuteScalar();
                        if (0 < entryCount) {
                            lock (addFileQueue.SyncRoot) {
                                addFileQueue.Dequeue();
                            }
                            removeDone = true;
                            log.Write(string.Format("File {0} removed from queue", entryName), true);
                        }
                    }
                } while (removeDone);

                // remove database entries that are no longer lists
                bool removeInsertMsg = false;
                // Rows not stamped in this pass keep an older SyncTime; their names are logged
                // first and then deleted in one statement.
                cmd.CommandText = string.Format("SELECT Name FROM {0} WHERE DirectoryID={1} AND SyncTime<?", fileTable, directoryID);
                cmd.Parameters.Clear();
                cmd.Parameters.Add("@SyncTime", OdbcType.DateTime).Value = syncTime;
                OdbcDataReader dataReader = cmd.ExecuteReader();
                if (dataReader.Read()) {
                    removeInsertMsg = true;
                    log.Write("Removed file(s)", true);
                    do {
                        log.Write(dataReader.GetString(0), false);
                    } while (dataReader.Read());
                }
                dataReader.Close();
                if (removeInsertMsg) {
                    // The DELETE reuses the @SyncTime parameter already attached to cmd.
                    cmd.CommandText = string.Format("DELETE FROM {0} WHERE DirectoryID={1} AND SyncTime<?", fileTable, directoryID);
                    RemoveEntries(cmd);
                }
            }
        }

        /// <summary>
        /// Runs a command with bounded retries: six attempts with a DatabaseRetryWait pause after
        /// each of the first five failures, after which the last exception is rethrown.
        /// </summary>
        private void RemoveEntries(OdbcCommand cmd) {
            int exceptionCount = 0;
            while (true) {
                try {
                    cmd.ExecuteNonQuery();
                    break;
                } catch (Exception ex) {
                    if (exceptionCount >= DatabaseRetryExceptionCount)
                        throw ex;
                    Thread.Sleep(DatabaseRetryWait);
                    exceptionCount++;
                } 
            }
        }

        /// <summary>
        /// Deletes every file row of this folder but leaves its WatchPaths row; it uses whatever
        /// directoryID holds, "0" before SyncFiles has run.
        /// </summary>
        public void RemoveAllEntries() {
            string command = string.Format("DELETE FROM {0} WHERE DirectoryID={1}", fileTable, directoryID);
            OdbcConnection conn = new OdbcConnection(ConnectionString);
            OdbcCommand cmd = new OdbcCommand(command, conn);
            using (conn) {
                conn.Open();
                RemoveEntries(cmd);
            }
        }

        /// <summary>
        /// Runs once against the whole database, not per folder. A positive count of rows with a
        /// negative VerifyStatus is reported to the event log. An OdbcException from the count is
        /// taken to mean the verify columns are absent, so they are added and each valid watch logs
        /// it.
        /// </summary>
        public static void SyncFinish() {
            using (OdbcConnection conn = new OdbcConnection(ConnectionString)) {
                string query = string.Format("SELECT COUNT(*) FROM {0} WHERE VerifyStatus<0", fileTable);
                OdbcCommand cmd = new OdbcCommand(query, conn);
                bool addColumnsMsg = false;
                try {
                    conn.Open();
                    int badCount = (int)cmd.ExecuteScalar();
                    if (badCount > 0) {
                        string logMsg = string.Format("{0} file(s) previously failed to verify", badCount.ToString());
                        ImageManagerState.GetBase().WriteEventLog(logMsg, EventLogEntryType.Warning, ImageManagerSrvc.EventLogID.Warning);
                    }
                } catch (OdbcException) {
                    // Adds LastVerified, MD5 and VerifyStatus as nullable columns on the
                    // connection that is already open.
                    cmd.CommandText = string.Format("ALTER TABLE {0} ADD LastVerified datetime NULL, MD5 string NULL, VerifyStatus smallint NULL", fileTable);
                    cmd.ExecuteNonQuery();
                    addColumnsMsg = true;
                } catch (Exception ex) {
                    string logMsg = string.Format("SyncFinish: {0}", ex.Message);
                    ImageManagerState.GetBase().WriteEventLog(logMsg, EventLogEntryType.Warning, ImageManagerSrvc.EventLogID.Warning);
                }
                if (addColumnsMsg) {
                    // Walks the shared collection under its SyncRoot, and a failure for one watch
                    // is logged to that watch without stopping the others.
                    lock (ImageManagerState.DirWatches.SyncRoot) {
                        foreach (DictionaryEntry item in ImageManagerState.DirWatches) {
                            DirectoryWatch dirWatch = (DirectoryWatch)item.Value;
                            try {
                                if (dirWatch.IsValid) {
                                    dirWatch.log.Write("Columns added to ImageManager.mdb", true);
                                }
                            } catch (Exception ex) {
                                dirWatch.log.WriteException("SyncFinish Exception: " + ex.Message);
                            }
                        }
                    }
                }
            }
        }
        #endregion

        #region start collapse
        /// <summary>
        /// Catches up on collapse work: it first lines up the weekly and monthly start points with
        /// the earliest image set, then under collapseLock runs daily collapses over the recorded
        /// range and weekly and monthly collapses up to now. Exceptions are logged and not
        /// rethrown.
        /// </summary>
        void UpdateCollapse() {
            try {
                log.Write("Update collapse", true);

                // ending point is today
                DateTime endWeek = DateTime.SpecifyKind(DateTime.Today, DateTimeKind.Utc);
                DateTime startWeek = imageSets.LeastRecentCreateTime;

                // If WeeklyStart is after the first set, it moves back one AddWeek step at a time
                // while the step before it is still after FirstSetTime; with the first set between
                // two and three steps earlier, it moves back twice. Otherwise WeeklyStart is set
                // to FirstSetTime.
                if (schedule.WeeklyStart > imageSets.FirstSetTime()) {
                    // back up in time by one period, and loop
                    // while still after the first set
                    DateTime pastStart = Schedule.AddWeek(schedule.WeeklyStart, -1);
                    while (pastStart > imageSets.FirstSetTime()) {
                        schedule.WeeklyStart = pastStart;
                        pastStart = Schedule.AddWeek(schedule.WeeklyStart, -1);
                    }
                } else {
                    schedule.WeeklyStart = imageSets.FirstSetTime();
                }
                // Same backing-up rule, using monthly steps.
                if (schedule.MonthlyStart > imageSets.FirstSetTime()) {
                    // back up in time by one period, and loop
                    // while still after the first set
                    DateTime pastStart = Schedule.AddMonth(schedule.MonthlyStart, -1);
                    while (pastStart > imageSets.FirstSetTime()) {
                        schedule.MonthlyStart = pastStart;
                        pastStart = Schedule.AddMonth(schedule.MonthlyStart, -1);
                    }
                } else {
                    schedule.MonthlyStart = imageSets.FirstSetTime();
                }
                log.Write("Waiting for collapse lock", true);
                lock (collapseLock) {
                    using (OdbcConnection conn = new OdbcConnection(ConnectionString)) {
                        conn.Open();
                        DateTime currentDay = imageSets.LeastRecentCreateTime.Date;
                        DateTime finalDay = imageSets.MostRecentCreateTime.Date;

                        // do daily checks
                        log.Write(string.Format("daily check starts {0}", currentDay.ToString("dd-MMM-yy")), true);
                        // Walks days from the oldest creation date to the newest, stopping before
                        // today, on stop, or as soon as DailyCollapse returns false.
                        for (; !stop && currentDay <= finalDay && currentDay < endWeek; currentDay = currentDay.AddDays(1)) {
                            if (collapse.DailyCollapse(currentDay, false, conn, false) == false) {
                                break;
                            }
                        }

                        // check for monthly that didn't get done
                        currentDay = schedule.MonthlyStart;
                        log.Write(string.Format("monthly check starts {0}", DateTime.SpecifyKind(currentDay.Date, DateTimeKind.Utc).ToString("dd-MMM-yy")), true);
                        // The MinValue test skips an unset start; the loop ends once the start
                        // passes the current time, leaving MonthlyStart at the first step after
                        // now.
                        while (!stop && currentDay > DateTime.MinValue && currentDay < DateTime.Now) {
                            startWeek = DateTime.SpecifyKind(currentDay.Date, DateTimeKind.Utc);
                            collapse.WeeklyOrMonthlyCollapse(startWeek, CollapseType.Monthly, false, conn);
                            // If the collapse call left schedule.MonthlyStart later than
                            // currentDay, the walk resumes there; otherwise both advance by one
                            // month.
                            if (currentDay < schedule.MonthlyStart) {
                                currentDay = schedule.MonthlyStart;
                            } else {
                                // increments to the next monthly collapse
                                schedule.MonthlyStart = currentDay = Schedule.AddMonth(currentDay, 1);
                            }
                        }

                        // check for weekly that didn't get done
                        currentDay = schedule.WeeklyStart;
                        log.Write(string.Format("weekly check starts {0}", DateTime.SpecifyKind(currentDay.Date, DateTimeKind.Utc).ToString("dd-MMM-yy")), true);
                        // Same walk as the monthly one, using weekly steps and
                        // schedule.WeeklyStart.
                        while (!stop && currentDay > DateTime.MinValue && currentDay < DateTime.Now) {
                            startWeek = DateTime.SpecifyKind(currentDay.Date, DateTimeKind.Utc);
                            collapse.WeeklyOrMonthlyCollapse(startWeek, CollapseType.Weekly, false, conn);
                            if (currentDay < schedule.WeeklyStart) {
                                currentDay = schedule.WeeklyStart;
                            } else {
                                // increments to the next weekly collapse
                                schedule.WeeklyStart = currentDay = Schedule.AddWeek(currentDay, 1);
                            }
                        }
                    }
                }
            } catch (Exception ex) {
                log.WriteException(string.Format("UpdateCollapse Exception: {0}", ex.Message));
            }
        }
        #endregion

        #region thread functions
        /// <summary>
        /// Main loop of the add thread. Each pass computes or continues a deadline from the
        /// schedule and waits on addFileCnt: a signal with a queued name inserts that file, a
        /// signal with nothing queued forces a new deadline, and a timeout runs the scheduled work.
        /// The deadline carries across file signals, so a stream of new files does not postpone the
        /// scheduled work.
        /// </summary>
        public void AddFileThreadProc() {
            bool waitAgain = false;
            bool waitReCheck = false;
            TimeSpan timeToWait;
            DateTime timeNow;
            DateTime waitUntil = DateTime.MinValue;
            CollapseType collapseType = CollapseType.None;

            try {
                // default synchronize
                if (syncOnThread) {
                    // Unlike TrySyncFiles, an exception from this sync reaches the outer catch,
                    // which logs it and ends the thread.
                    SyncFiles(false);
                }
                if (collapse.DoCollapse && syncDone) {
                    UpdateCollapse();
                }

                log.Write("Watch thread started on " + WatchPath, true);
                while (!stop) {
                    timeNow = DateTime.Now;
                    // A fresh deadline is computed on the first pass, after a timeout, or after an
                    // empty signal; after a processed file only the time left until waitUntil is
                    // waited.
                    if (!waitAgain || waitReCheck) {
                        // get wait until time to for collapse specified time
                        if (!collapse.DoCollapse && !waitReCheck) {
                            // force daily
                            collapseType = CollapseType.None;
                        }

                        // collapseType is passed by reference, and the value it holds afterwards
                        // decides which work the timeout branch does.
                        timeToWait = schedule.GetWaitTime(timeNow, ref collapseType, waitReCheck);
                        waitUntil = timeNow.Add(timeToWait);
                        // Any type other than Weekly or Daily, None included, is logged as
                        // monthly.
                        string collapseTypeMsg = collapseType == CollapseType.Weekly ? "weekly" : (collapseType == CollapseType.Daily ? "daily" : "monthly");
                        log.Write(string.Format("{0} wait = {1}:{2}:{3}:{4}", collapseTypeMsg, timeToWait.Days.ToString("d02"), timeToWait.Hours.ToString("d02"), timeToWait.Minutes.ToString("d02"), timeToWait.Seconds.ToString("d02")), true);
                        waitReCheck = false;
                    } else {
                        // wait for the rest of the time left
                        if (waitUntil > timeNow) {
                            timeToWait = waitUntil.Subtract(timeNow);
                        } else {
                            timeToWait = TimeSpan.Zero;
                        }
                    }

                    // wait for file
                    waitAgain = (timeToWait != TimeSpan.Zero) ? addFileCnt.WaitOne((int)timeToWait.TotalMilliseconds, false) : false;
                    if (stop)
                        break;
                    if (waitAgain) {
                        // get file
                        string entryName = null;
                        lock (addFileQueue.SyncRoot) {
                            if (addFileQueue.Count > 0) {
                                entryName = (string)addFileQueue.Dequeue();
                            }
                        }
                        // A signal can find the queue empty, for example when SyncFiles already
                        // dequeued a name whose count was still pending.
                        if (!string.IsNullOrEmpty(entryName)) {
                            // process file
                            anyFileSignal = true;
                            using (OdbcConnection conn = new OdbcConnection(ConnectionString)) {
                                conn.Open();
                                if (IsKeyFile(entryName)) {
                                    // adding key file to image set table
                                    imageSets.ReadKeyFile(Path.Combine(WatchPath, entryName), this, true);
                                } else {
                                    // read image header
                                    SB_FILE_HEADER header = ImageFile.ReadHeader(Path.Combine(WatchPath, entryName), this);
                                    if (!stop && header != null) {
                                        // file guid should not be in database already so insert it
                                        bool didInsert = DoesFileGuidExist(header, conn);
                                        if (!didInsert) {
                                            // determine if the file was pre-collapsed
                                            CollapseType collapsed = CollapseType.None;
                                            if (IsCollapseFile(entryName)) {
                                                if (IsCollapseDailyFile(entryName)) {
                                                    collapsed = CollapseType.Daily;
                                                } else if (IsCollapseWeeklyFile(entryName)) {
                                                    collapsed = CollapseType.Weekly;
                                                } else if (IsCollapseMonthlyFile(entryName)) {
                                                    collapsed = CollapseType.Monthly;
                                                }
                                            }
                                            // InsertFile retries until the row is written or stop
                                            // is set, so false means stop was set.
                                            didInsert = InsertFile(entryName, header, collapsed, conn);
                                            string logMsg;
                                            if (didInsert) {
                                                logMsg = string.Format("{0} added", entryName);
                                                imageSets.Update(entryName, header, collapsed, false, schedule, log);
                                                // verify the last file in the spanset
                                                if (header.LastInSpanSet) {
                                                    verify.Add(entryName, header.VolumeGuid, null, true, false);
                                                }
                                            } else {
                                                logMsg = string.Format("Error adding {0}", entryName);
                                            }
                                            log.Write(logMsg, true);
                                        }
                                    }
                                }
                            }
                            // Loops back with waitAgain true, so the next wait covers only the
                            // time left until waitUntil.
                            continue;
                        } else {
                            // file wait succeeded with nothing to add
                            log.Write(string.Format("new daily start: {0}", schedule.DailyStart.ToString()), true);
                            waitReCheck = true;
                        }
                    } else {
                        // get begining and ending points
                        DateTime endWeek = DateTime.SpecifyKind(DateTime.Today, DateTimeKind.Utc);
                        DateTime startWeek = endWeek.AddDays(-1);
                        lock (collapseLock) {
                            // only this one thread should handle the db here
                            // current day is the one we work on - open database
                            if (!stop) {
                                bool forceResync = false;
                                using (OdbcConnection conn = new OdbcConnection(ConnectionString)) {
                                    conn.Open();
                                    // Retries a watcher setup that failed in the constructor or on
                                    // an earlier pass.
                                    if (!initialized) {
                                        InitializeFSW();
                                    }
                                    // resync if haven't been on the first pass
                                    if (!syncDone) {
                                        TrySyncFiles(false);
                                        // default synchronize
                                        if (collapse.DoCollapse && syncDone) {
                                            UpdateCollapse();
                                        }
                                    } else if (!anyFileSignal) {
                                        // resync database and watch path if there may be missed files
                                        string query = string.Format("SELECT COUNT(*) FROM {0} WHERE DirectoryID={1} AND Name LIKE '%.sp[fi]'", fileTable, directoryID);
                                        OdbcCommand cmd = new OdbcCommand(query, conn);
                                        int entryCount = (int)cmd.ExecuteScalar();
                                        string[] baseFileNames = Directory.GetFiles(WatchPath, string.Format("*{0}", BaseExt));
                                        string[] incrementalFileNames = Directory.GetFiles(WatchPath, string.Format("*{0}", IncrementalExt));
                                        int fileCount = baseFileNames.Length + incrementalFileNames.Length;
                                        if (entryCount != fileCount && collapseType == CollapseType.Daily) {
                                            syncTime = DateTime.Now;
                                            log.Write(string.Format("Resync - files {0}, database entries {1}", fileCount, entryCount), true);
                                            // The connection is closed while the resync runs on
                                            // its own connection and is reopened for the collapse
                                            // and verify calls below.
                                            conn.Close();
                                            TrySyncFiles(true);
                                            conn.Open();
                                            forceResync = true;
                                        }
                                    }
                                    // settle with database (e.g. missing files) after first sync
                                    if (syncDone) {
                                        if (collapseType == CollapseType.Daily) {
                                            if (collapse.DoCollapse) {
                                                // forceResync is true only when this same pass has
                                                // just resynced.
                                                collapse.DailyCollapse(startWeek, true, conn, forceResync);
                                            }
                                            if (verify.DoVerify) {
                                                // do lazy verify of the most recent daily set
                                                log.Write("Verify files", true);
                                                foreach (DictionaryEntry item in imageSets.Sets) {
                                                    ImageSet imageSet = (ImageSet)item.Value;
                                                    verify.CheckLastVerify(imageSet, conn);
                                                }
                                            }
                                        } else if (collapse.DoCollapse) {
                                            // Weekly and monthly deadlines collapse from the
                                            // schedule's current start for that type.
                                            startWeek = (collapseType == CollapseType.Weekly) ? schedule.WeeklyStart : schedule.MonthlyStart;
                                            collapse.WeeklyOrMonthlyCollapse(startWeek, collapseType, true, conn);
                                        }
                                    }
                                }
                                // Cleared after each timed pass, so the next pass runs the count
                                // check unless a file arrives in between.
                                anyFileSignal = false;
                            }
                        }
                    }
                }
                log.Write("Watch thread finished", true);
            } catch (Exception ex) {
                log.WriteException(string.Format("Directory watch exception: {0}.", ex.Message));
            }
        }

        /// <summary>
        /// Consumes deleteFileCnt without a timeout and deletes the row named by each queued entry
        /// for this directory. The row is looked up first so a missing name is only logged, and the
        /// delete counts as done when exactly one row is removed. Database errors are retried every
        /// DatabaseRetryWait until success or stop, with one warning at the sixth failure.
        /// </summary>
        public void RemoveFileThreadProc() {
            while (!stop) {
                try {
                    bool waitAgain = this.deleteFileCnt.WaitOne();
                    if (stop)
                        break;
                    if (waitAgain) {
                        // get entry to delete
                        string entryName = null;
                        lock (deleteFileQueue.SyncRoot) {
                            if (deleteFileQueue.Count > 0) {
                                entryName = (string)deleteFileQueue.Dequeue();
                            }
                        }
                        // Key names are skipped.
                        if (entryName != null && !IsKeyFile(entryName)) {
                            bool processRemove = false;
                            // A listed name is taken out of deletedFiles and its database delete
                            // is skipped, so each listing suppresses one event.
                            lock (deletedFiles.SyncRoot) {
                                processRemove = deletedFiles.Contains(entryName);
                                if (processRemove) {
                                    deletedFiles.Remove(entryName);
                                }
                            }
                            if (!processRemove) {
                                using (OdbcConnection conn = new OdbcConnection(DirectoryWatch.ConnectionString)) {
                                    string querySql = string.Format("SELECT * FROM {0} WHERE DirectoryID={1} AND Name=?", fileTable, directoryID);
                                    string deleteSql = string.Format("DELETE FROM {0} WHERE DirectoryID={1} AND Name=?", fileTable, directoryID);
                                    OdbcCommand queryCmd = new OdbcCommand(querySql, conn);
                                    queryCmd.Parameters.Add("@Name", OdbcType.Text).Value = entryName;
                                    OdbcCommand deleteCmd = new OdbcCommand(deleteSql, conn);
                                    deleteCmd.Parameters.Add("@Name", OdbcType.Text).Value = entryName;
                                    conn.Open();
                                    int counter = 0;
                                    processRemove = false;
                                    while (!stop) {
                                        try {
                                            // ExecuteScalar returns null when no row has this
                                            // name.
                                            if (queryCmd.ExecuteScalar() == null) {
                                                log.Write(string.Format("unable to remove from database: {0} not found", entryName), true);
                                            } else {
                                                processRemove = (deleteCmd.ExecuteNonQuery() == 1);
                                                log.Write(entryName + (processRemove ? " removed from database" : " database remove failed"), true);
                                            }
                                            break;
                                        } catch (Exception ex) {
                                            if (counter == DatabaseRetryExceptionCount) {
                                                log.WriteWarning(string.Format("Remove datebase entry exception: {0} {1}", entryName, ex.Message));
                                            }
                                            Thread.Sleep(DatabaseRetryWait);
                                            counter++;
                                        }
                                    }
                                }
                            }
                        }
                    }
                } catch (Exception ex) {
                    log.WriteException(string.Format("RemoveFileThreadProc exception: {0}", ex.Message));
                }
            }
        }

        /// <summary>
        /// Consumes renameFileCnt without a timeout. A rename from an image name to a non-image one
        /// becomes a delete of the old name; otherwise the row's Name is changed from old to new,
        /// with the same lookup, retry and warning pattern as RemoveFileThreadProc.
        /// </summary>
        public void RenameFileThreadProc() {
            while (!stop) {
                try {
                    bool waitAgain = this.renameFileCnt.WaitOne();
                    if (stop)
                        break;
                    if (waitAgain) {
                        // get entry to rename
                        string newName = null, oldName = null;
                        lock (renameFileQueue.SyncRoot) {
                            if (renameFileQueue.Count > 0) {
                                RenamedEventArgs e = (RenamedEventArgs)renameFileQueue.Dequeue();
                                newName = e.Name;
                                oldName = e.OldName;
                            }
                        }
                        // Renames whose old name is a key file are ignored; a rename from a
                        // non-image to an image name never reaches here, because RenameNotify
                        // sends it to the add queue.
                        if (oldName != null && !IsKeyFile(oldName)) {
                            if (newName == null || !IsImageFile(newName)) {
                                log.Write(string.Format("Remove {0} from database instead of rename to {1}", oldName, (newName != null) ? newName : "?"), true);
                                // The remove thread then handles the old name, including any
                                // deletedFiles suppression.
                                lock (deleteFileQueue.SyncRoot) {
                                    deleteFileQueue.Enqueue(oldName);
                                }
                                ReleaseDeleteWait();
                            } else {
                                bool processRename = false;
                                // renamedFiles works like deletedFiles: a listed old name is
                                // consumed and its rename skipped.
                                lock (renamedFiles.SyncRoot) {
                                    processRename = renamedFiles.Contains(oldName);
                                    if (processRename) {
                                        renamedFiles.Remove(oldName);
                                    }
                                }
                                if (!processRename) {
                                    log.Write(string.Format("Database rename from {0} to {1}", oldName, newName), true);
                                    using (OdbcConnection conn = new OdbcConnection(DirectoryWatch.ConnectionString)) {
                                        string querySql = string.Format("SELECT * FROM {0} WHERE DirectoryID={1} AND Name=?", fileTable, directoryID);
                                        string renameSql = string.Format("UPDATE {0} SET Name=? WHERE DirectoryID={1} AND Name=?", fileTable, directoryID);
                                        OdbcCommand queryCmd = new OdbcCommand(querySql, conn);
                                        queryCmd.Parameters.Add("@Name", OdbcType.Text).Value = oldName;
                                        OdbcCommand renameCmd = new OdbcCommand(renameSql, conn);
                                        renameCmd.Parameters.Add("@NewName", OdbcType.Text).Value = newName;
                                        renameCmd.Parameters.Add("@OldName", OdbcType.Text).Value = oldName;
                                        conn.Open();
                                        int counter = 0;
                                        while (!stop) {
                                            try {
                                                if (queryCmd.ExecuteScalar() == null) {
                                                    log.Write(string.Format("{0} not found", oldName), true);
                                                } else {
                                                    processRename = (renameCmd.ExecuteNonQuery() == 1);
                                                    log.Write(oldName + (processRename ? " renamed to " + newName : " rename failed"), true);
                                                }
                                                break;
                                            } catch (Exception ex) {
                                                if (counter == DatabaseRetryExceptionCount) {
                                                    log.WriteWarning(string.Format("Rename datebase entry exception: {0} {1}", oldName, ex.Message));
                                                }
                                                Thread.Sleep(DatabaseRetryWait);
                                                counter++;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                } catch (Exception ex) {
                    log.WriteException(string.Format("RenameFileThreadProc exception: {0}", ex.Message));
                }
            }
        }
        #endregion

        #region utility methods
        /// <summary>
        /// Only last-in-span headers are checked. It returns true when this folder already has a
        /// last-in-span row with the same file GUID, and false for every other header without
        /// querying.
        /// </summary>
        bool DoesFileGuidExist(SB_FILE_HEADER header, OdbcConnection conn) {
            bool retVal = false;
            if (header.LastInSpanSet) {
                string query = string.Format("SELECT Name, ParentGuid FROM {0} WHERE DirectoryID={1} AND FileGuid=? AND LastInSpanSet<>0", fileTable, directoryID);
                OdbcCommand cmd = new OdbcCommand(query, conn);
                cmd.Parameters.Add("@FileGuid", OdbcType.Text).Value = header.FileGuid.ToString();
                OdbcDataReader qryRslt = cmd.ExecuteReader();
                if (qryRslt.Read()) {
                    retVal = true;
                }
                qryRslt.Close();
            }
            return retVal;
        }
        /// <summary>
        /// Inserts one row built from the header, with GUIDs stored as text. It retries every
        /// DatabaseRetryWait until exactly one row is reported or stop is set, and logs one warning
        /// at the sixth failure; the return value is false only when stop ended the loop.
        /// </summary>
        public bool InsertFile(string fileName, SB_FILE_HEADER header, CollapseType collapsed, OdbcConnection conn) {
            bool retVal = false;
            int exceptionCount = 0;
            // set-up insert run
            string sql = string.Format("INSERT INTO {0} (Name,CreateTime,FileGuid,ParentGuid,SetGuid,Collapsed,DirectoryID,LastInSpanSet) VALUES (?,?,?,?,?,?,?,?)", fileTable);
            OdbcCommand cmd = new OdbcCommand(sql, conn);
            cmd.Parameters.Add("@Name", OdbcType.Text).Value = fileName;
            cmd.Parameters.Add("@CreateTime", OdbcType.DateTime).Value = header.CreationTime;
            cmd.Parameters.Add("@FileGuid", OdbcType.Text).Value = header.FileGuid.ToString();
            cmd.Parameters.Add("@ParentGuid", OdbcType.Text).Value = header.DependentFileGuid.ToString();
            cmd.Parameters.Add("@SetGuid", OdbcType.Text).Value = header.VolumeGuid.ToString();
            cmd.Parameters.Add("@Collapsed", OdbcType.Int).Value = (int)collapsed;
            cmd.Parameters.Add("@DirectoryID", OdbcType.Int).Value = directoryID;
            cmd.Parameters.Add("@LastInSpanSet", OdbcType.Bit).Value = header.LastInSpanSet;
            while (!stop && !retVal) {
                try {
                    retVal = (cmd.ExecuteNonQuery() == 1);
                } catch (Exception ex) {
                    if (exceptionCount == DatabaseRetryExceptionCount) {
                        log.WriteWarning(string.Format("InsertFile exception: {0} {1}", fileName, ex.Message));
                    }
                    Thread.Sleep(DatabaseRetryWait);
                    exceptionCount++;
                }
            }
            return retVal;
        }
        /// <summary>
        /// Sets numFiles to this folder's row count; Convert turns the boxed integer from
        /// ExecuteScalar into a ulong.
        /// </summary>
        public void GetFileInfo(ref ulong numFiles, ref ulong totalSizeOfFiles) {
            using (OdbcConnection conn = new OdbcConnection(ConnectionString)) {
                // get the count of database entries matching our directory ID
                string getFileInfo = string.Format("SELECT COUNT(*) FROM {0} WHERE DirectoryID={1}", fileTable, directoryID);
                OdbcCommand cmd = new OdbcCommand(getFileInfo, conn);
                conn.Open();
                numFiles = Convert.ToUInt64(cmd.ExecuteScalar());
            }
        }
        #endregion
    }
}
