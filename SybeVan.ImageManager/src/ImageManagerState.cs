/*
 * Keeps the running directory watches, one per policy, in a static Hashtable keyed by policy GUID,
 * and keeps that table in step with the registry subkeys under ImageManagerSrvc.WatchesKey.
 * ThreadProc runs once at service start: it opens the TCP remoting endpoint, rebuilds a
 * DirectoryWatch from each subkey and syncs its files, calls DirectoryWatch.SyncFinish, and only
 * then starts each valid watch's four threads and clears the initializing flag. Every method that
 * touches the table locks its SyncRoot, and GetPolicies and AddDirectoryWatch throw while
 * initializing is set. Stop signals every watch and then joins its threads.
 */
using System;
using System.Collections;
using System.Runtime.Serialization.Formatters;
using System.Configuration;
using System.Runtime.InteropServices;
using System.Diagnostics;
using Microsoft.Win32;
using System.ServiceProcess;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.IO;
using System.Runtime.Remoting;

namespace SybeVan.ImageManager
{
	public class ImageManagerState
	{
        /// <summary>
        /// Cleared only by ThreadProc once all threads have started. It is never set back. If
        /// ThreadProc throws or stop is set before that point, GetPolicies and AddDirectoryWatch
        /// keep throwing.
        /// </summary>
        private static volatile bool initializing = true;
        /// <summary>
        /// Compared for equality with the table count each time a watch is added or loaded. Both
        /// paths add one watch at a time under the lock, so the count cannot step past the limit.
        /// </summary>
        private static int policyLimit = int.MaxValue;

        /// <summary>
        /// The constructor sets this field and creates dirWatches, so an instance must exist before
        /// any static method is called. A second instance would replace both, leaving an empty
        /// table.
        /// </summary>
        private static ImageManagerSrvc imageManagerBase;
        private static Hashtable dirWatches;

        /// <summary>
        /// ThreadProc checks this flag under the table lock before loading each watch and before
        /// starting threads. It is volatile because Stop sets it from another thread.
        /// </summary>
        public volatile bool stop;

        public ImageManagerState(ImageManagerSrvc serviceBase)
        {
            imageManagerBase = serviceBase;
            dirWatches = new Hashtable();
        }

        public static ImageManagerSrvc GetBase()
        {
            return imageManagerBase;
        }

        public static Hashtable DirWatches
        {
            get { return dirWatches; }
        }

        /// <summary>
        /// Throws if the directory does not exist, or if any current watch resolves to the same
        /// full path, compared case-insensitively. For example, C:\Images\..\Images and c:\images
        /// both resolve to a matching path, so the second one is refused.
        /// </summary>
        public static void CheckForPath(string watchPath)
        {
            if (!Directory.Exists(watchPath))
            {
                throw new Exception(Properties.Resources.Path_Not_Found);
            }

            // Monitor locks are reentrant, so this does not block when AddDirectoryWatch calls in
            // while already holding the same lock.
            lock (dirWatches.SyncRoot)
            {
                string path = Path.GetFullPath(watchPath);
                foreach (DictionaryEntry de in dirWatches)
                {
                    DirectoryWatch dw = (DirectoryWatch)de.Value;
                    string p = Path.GetFullPath(dw.WatchPath);
                    if (p.Equals(path, StringComparison.CurrentCultureIgnoreCase))
                    {
                        throw new Exception(Properties.Resources.Path_Already_Managed);
                    }
                }
            }
        }

        /// <summary>
        /// Builds a snapshot of each watch's live settings as policy objects. The array is sized
        /// from the count under the same lock that guards the loop, so every slot is filled.
        /// </summary>
        public static ImageManagerPolicy[] GetPolicies()
        {
            if (initializing)
            {
                throw new Exception(Properties.Resources.Watch_Paths_Initializing);
            }

            ImageManagerPolicy[] policies = null;

            lock (dirWatches.SyncRoot)
            {
                int i = 0;
                policies = new ImageManagerPolicy[dirWatches.Count];
                foreach (DictionaryEntry de in dirWatches)
                {
                    DirectoryWatch dw = (DirectoryWatch)de.Value;
                    ImageManagerPolicy p = new ImageManagerPolicy();
                    // The table key is the policy GUID, and that same GUID names the registry
                    // subkey.
                    p.policyGuid = (Guid)de.Key;
                    p.watchPath = dw.WatchPath;
                    p.dailyCollapseStart = dw.schedule.DailyStart;
                    // Only PolicyAction.Delete maps to true. Any other action reads back as false,
                    // and EditDirectoryWatch writes false back as Move.
                    p.deleteFilesPolicy = dw.KeepPolicy == PolicyAction.Delete;
                    p.keepDays = dw.KeepDays;
                    p.keepDaysCollapseDaily = dw.KeepDaysCollapseDaily;
                    p.keepDaysCollapseWeekly = dw.KeepDaysCollapseWeekly;
                    p.keepCollapseFiles = dw.collapse.KeepDuplicates;
                    p.collapse = dw.collapse.DoCollapse;
                    p.verify = dw.verify.DoVerify;
                    p.verifyDaysBetween = dw.verify.VerifyDaysBetween;
                    policies[i++] = p;
                }
            }

            return policies;
        }

        /// <summary>
        /// Checks the limit and the path, gives the policy a new GUID, and writes its settings to a
        /// new registry subkey. It then builds the DirectoryWatch from that subkey, so the live
        /// watch reads the same values that will be reloaded at the next start. On success the
        /// watch joins the table and its four threads start at once. On failure the subkey is
        /// deleted and the error is rethrown to the caller.
        /// </summary>
        public static void AddDirectoryWatch(ImageManagerPolicy policy)
        {
            if (initializing)
            {
                throw new Exception(Properties.Resources.Watch_Paths_Initializing);
            }

            lock (dirWatches.SyncRoot)
            {
                // The equality test is enough here because the count only grows one step at a time
                // under this lock.
                if (policyLimit == dirWatches.Count)
                {
                    throw new Exception(Properties.Resources.Watch_Paths_Exceeded);
                }

                CheckForPath(policy.watchPath);

                // Any GUID the caller supplied is overwritten, and the new one is returned in the
                // policy object.
                policy.policyGuid = System.Guid.NewGuid();

                // Save policy to the registry
                RegistryKey dirWatchesKey = Registry.LocalMachine.CreateSubKey(ImageManagerSrvc.WatchesKey);
                if (dirWatchesKey != null)
                {

                    // The "B" format wraps the GUID in braces. This matches the name that
                    // ThreadProc parses back with new Guid(dwKey) and the name that edit and
                    // remove open.
                    RegistryKey dirWatchKey = dirWatchesKey.CreateSubKey(policy.policyGuid.ToString("B"));
                    dirWatchKey.SetValue(DirectoryWatch.pathKey, policy.watchPath);
                    dirWatchKey.SetValue(ImageManagerSrvc.dailyStartKey, policy.dailyCollapseStart);
                    dirWatchKey.SetValue(ImageManagerSrvc.retainKey, policy.keepDays);
                    dirWatchKey.SetValue(ImageManagerSrvc.retainCDKey, policy.keepDaysCollapseDaily);
                    dirWatchKey.SetValue(ImageManagerSrvc.retainCWKey, policy.keepDaysCollapseWeekly);
                    dirWatchKey.SetValue(ImageManagerSrvc.actionKey, policy.deleteFilesPolicy ? 1 : 0);
                    dirWatchKey.SetValue(ImageManagerSrvc.keepDuplicatesKey, policy.keepCollapseFiles ? 1 : 0);
                    dirWatchKey.SetValue(ImageManagerSrvc.collapseKey, policy.collapse ? 1 : 0);
                    dirWatchKey.SetValue(ImageManagerSrvc.verifyKey, policy.verify ? 1 : 0);
                    dirWatchKey.SetValue(ImageManagerSrvc.verifyDaysKey, policy.verifyDaysBetween);
                    
                    try
                    {
                        // The second argument is true for a watch added at run time. ThreadProc
                        // passes false when loading saved watches at start-up.
                        DirectoryWatch dw = new DirectoryWatch(dirWatchKey, true);
                        
                        // The subkey is closed before the threads start, because the watch has
                        // already read its settings.
                        dirWatchKey.Close();

                        if (dw.IsValid)
                        {
                            dirWatches.Add(policy.policyGuid, dw);
                            dw.WatchThread.Start();
                            dw.RemoveThread.Start();
                            dw.RenameThread.Start();
                            dw.VerifyThread.Start();
                        }
                        else
                        {
                            // Removing the subkey keeps a policy that never entered the table from
                            // being loaded at the next start. The exception thrown next is caught
                            // below, which deletes again with throwOnMissing false, so the repeat
                            // delete does not fail.
                            dirWatchesKey.DeleteSubKey(policy.policyGuid.ToString("B"));
                            throw new Exception(Properties.Resources.Path_Not_Found);
                        }
                    }
                    catch (TypeInitializationException ti)
                    {
                        // Cleanup matches the general catch. The inner exception is rethrown so
                        // the caller sees the constructor's own error rather than the wrapper.
                        dirWatchKey.Close();
                        dirWatchesKey.DeleteSubKey(policy.policyGuid.ToString("B"), false);
                        imageManagerBase.WriteEventLog(String.Format("Type initialization error: {0}", ti.InnerException.Message), System.Diagnostics.EventLogEntryType.Error);
                        throw ti.InnerException;
                    }
                    catch (Exception e)
                    {
                        dirWatchKey.Close();
                        dirWatchesKey.DeleteSubKey(policy.policyGuid.ToString("B"), false);
                        imageManagerBase.WriteEventLog(String.Format("Directory initialization failed: {0}", e.Message), System.Diagnostics.EventLogEntryType.Error);
                        throw e;
                    }
                    finally
                    {
                        // Runs on every path, including both rethrows, so the parent key is always
                        // closed here.
                        dirWatchesKey.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Updates both the stored and the live settings of an existing watch. An unknown GUID is
        /// silently ignored, and the watch path is never changed. Unlike add, this does not check
        /// initializing.
        /// </summary>
        public static void EditDirectoryWatch(ImageManagerPolicy policy)
        {
            lock (dirWatches.SyncRoot)
            {
                if (dirWatches.Contains(policy.policyGuid))
                {
                    DirectoryWatch dw = (DirectoryWatch)dirWatches[policy.policyGuid];
                    if (!dw.IsValid)
                        throw new Exception(Properties.Resources.Path_Not_Found);

                    // The parent key is opened read-only, which is enough because only the child
                    // key is written.
                    RegistryKey dirWatchesKey = Registry.LocalMachine.OpenSubKey(ImageManagerSrvc.WatchesKey);
                    if (dirWatchesKey != null)
                    {
                        // ReadWriteSubTree is needed because the plain OpenSubKey overload returns
                        // a read-only key, and SetValue on it would throw.
                        RegistryKey dirWatchKey = dirWatchesKey.OpenSubKey(policy.policyGuid.ToString("B"), RegistryKeyPermissionCheck.ReadWriteSubTree);

                        dirWatchKey.SetValue(ImageManagerSrvc.dailyStartKey, policy.dailyCollapseStart);
                        dirWatchKey.SetValue(ImageManagerSrvc.retainKey, policy.keepDays);
                        dirWatchKey.SetValue(ImageManagerSrvc.retainCDKey, policy.keepDaysCollapseDaily);
                        dirWatchKey.SetValue(ImageManagerSrvc.retainCWKey, policy.keepDaysCollapseWeekly);
                        dirWatchKey.SetValue(ImageManagerSrvc.actionKey, policy.deleteFilesPolicy ? 1 : 0);
                        dirWatchKey.SetValue(ImageManagerSrvc.keepDuplicatesKey, policy.keepCollapseFiles ? 1 : 0);
                        dirWatchKey.SetValue(ImageManagerSrvc.collapseKey, policy.collapse ? 1 : 0);
                        dirWatchKey.SetValue(ImageManagerSrvc.verifyKey, policy.verify ? 1 : 0);
                        dirWatchKey.SetValue(ImageManagerSrvc.verifyDaysKey, policy.verifyDaysBetween);

                        dirWatchKey.Close();
                        dirWatchesKey.Close();
                    }

                    // Captured before the new settings are applied, so the comparison below can
                    // tell whether the start time actually moved.
                    TimeSpan dailyStart = dw.schedule.DailyStart;

                    dw.KeepDays = policy.keepDays;
                    dw.KeepDaysCollapseDaily = policy.keepDaysCollapseDaily;
                    dw.KeepDaysCollapseWeekly = policy.keepDaysCollapseWeekly;
                    dw.KeepPolicy = policy.deleteFilesPolicy ? PolicyAction.Delete : PolicyAction.Move;
                    dw.collapse.KeepDuplicates = policy.keepCollapseFiles;
                    dw.schedule.DailyStart = policy.dailyCollapseStart;
                    dw.verify.VerifyDaysBetween = policy.verifyDaysBetween;
                    dw.collapse.DoCollapse = policy.collapse;
                    dw.verify.DoVerify = policy.verify;

                    // if the daily start time changed then wake up the collapse thread
                    if (dailyStart.CompareTo(policy.dailyCollapseStart) != 0)
                    {
                        // Called only when the start time differs. Changes to any other setting
                        // are applied without waking the thread.
                        dw.ReleaseAddWait();
                    }
                }
            }
        }

        /// <summary>
        /// Remove the specified policy from running
        /// </summary>
        /// <param name="guid">Policy to remove</param>
        public static void RemoveDirectoryWatch(System.Guid guid)
        {
            // The lock is held across the joins, so every other call that needs the table waits
            // until this watch's threads have ended.
            lock (dirWatches.SyncRoot)
            {
                if (dirWatches.Contains(guid))
                {
                    DirectoryWatch dw = (DirectoryWatch)dirWatches[guid];

                    // An invalid watch never had its threads started by this class, so only its
                    // table entry and registry key are removed.
                    if (dw.IsValid)
                    {
                        dw.log.Write("Remove this directory watch", true);
                        // Stop only signals the threads. The joins that follow wait for each
                        // thread, and the log is closed only after all four have ended.
                        dw.Stop();
                        if (dw.WatchThread.IsAlive)
                        {
                            dw.WatchThread.Join();
                        }

                        if (dw.RemoveThread.IsAlive)
                        {
                            dw.RemoveThread.Join();
                        }

                        if (dw.RenameThread.IsAlive)
                        {
                            dw.RenameThread.Join();
                        }

                        if (dw.VerifyThread.IsAlive)
                        {
                            dw.VerifyThread.Join();
                        }

                        dw.log.Close();
                        dw.RemoveAllEntries();
                    }

                    dirWatches.Remove(guid);

                    // Opened writable because DeleteSubKey needs write access. This DeleteSubKey
                    // overload throws if the subkey is already missing.
                    RegistryKey dirWatchesKey = Registry.LocalMachine.OpenSubKey(ImageManagerSrvc.WatchesKey, RegistryKeyPermissionCheck.ReadWriteSubTree);
                    dirWatchesKey.DeleteSubKey(guid.ToString("B"));
                    dirWatchesKey.Close();
                }
            }
            // Written whether or not the GUID was found.
            imageManagerBase.WriteEventLog("Watch thread terminated.", EventLogEntryType.Information);
        }

        /// <summary>
        /// Counts the files directly inside the watch directory and sums their sizes;
        /// subdirectories are not included. For example, files of 10, 20 and 30 bytes give numFiles
        /// 3 and totalSizeOfFiles 60. An unknown GUID returns an empty path and zeros; an invalid
        /// watch returns its path with zeros.
        /// </summary>
        public static void GetDirectoryInfo(System.Guid guid,
                                            out string dirName,
                                            out ulong numFiles,
                                            out ulong totalSizeOfFiles)
        {
            dirName = "";
            numFiles = 0;
            totalSizeOfFiles = 0;

            lock (dirWatches.SyncRoot)
            {
                if (dirWatches.Contains(guid))
                {
                    DirectoryWatch dw = (DirectoryWatch)dirWatches[guid];

                    dirName = dw.WatchPath;

                    if (dw.IsValid)
                    {
                        // The directory is listed while the table lock is held, so a large
                        // directory delays every other table call.
                        DirectoryInfo di = new DirectoryInfo(dw.WatchPath);
                        FileInfo[] fia = di.GetFiles();

                        foreach (FileInfo fi in fia)
                        {
                            numFiles++;
                            totalSizeOfFiles += (ulong)fi.Length;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the watch's log text from startLogDate onward. An unknown GUID or an invalid
        /// watch gives an empty string.
        /// </summary>
        public static string GetLogFromDate(System.Guid guid, DateTime startLogDate)
        {
            string logText = "";

            lock (dirWatches.SyncRoot)
            {
                if (dirWatches.Contains(guid))
                {
                    DirectoryWatch dw = (DirectoryWatch)dirWatches[guid];
                    if (dw.IsValid)
                    {
                        logText = dw.log.GetPartialLogFile(startLogDate);
                    }
                }
            }

            return logText;
        }

        /// <summary>
        /// All watches are signalled first and joined afterwards, so they wind down together
        /// instead of one after another.
        /// </summary>
        public void Stop()
        {
            lock (dirWatches.SyncRoot)
            {
                // Set under the same lock that ThreadProc holds while loading watches and starting
                // threads. Once Stop holds the lock, ThreadProc adds no more watches and starts no
                // threads. Watches that were loaded but never started fail the IsAlive checks and
                // are skipped.
                this.stop = true;

                foreach (DictionaryEntry de in dirWatches)
                {
                    DirectoryWatch dw = (DirectoryWatch)de.Value;

                    if (dw.IsValid)
                    {
                        dw.Stop();
                    }
                }

                foreach (DictionaryEntry de in dirWatches)
                {
                    DirectoryWatch dw = (DirectoryWatch)de.Value;

                    if (dw.IsValid)
                    {
                        if (dw.WatchThread.IsAlive)
                        {
                            dw.WatchThread.Join();
                        }
                        if (dw.RemoveThread.IsAlive)
                        {
                            dw.RemoveThread.Join();
                        }
                        if (dw.RenameThread.IsAlive)
                        {
                            dw.RenameThread.Join();
                        }
                        if (dw.VerifyThread.IsAlive)
                        {
                            dw.VerifyThread.Join();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs once on the thread started by OnStart. If remoting setup fails, the failure is
        /// logged and the watches are still loaded. Each saved watch is built and added under the
        /// lock, then synced outside it. SyncFinish runs after all syncs, and threads start only
        /// after that. A failure on one watch is logged and the loop moves on to the next.
        /// </summary>
        public void ThreadProc()
        {
            try
            {
                // First, start the remoting end point
                BinaryClientFormatterSinkProvider clientProv = null;
                // A server sink with TypeFilterLevel.Low restricts which types clients may send
                // for deserialization. The client provider is left null, so the channel uses its
                // default.
                BinaryServerFormatterSinkProvider serverProv = new BinaryServerFormatterSinkProvider();
                serverProv.TypeFilterLevel = TypeFilterLevel.Low;
                System.Collections.IDictionary props = new System.Collections.Hashtable();
                // A missing setting makes Convert.ToUInt32 of null return 0. A value that is not a
                // number throws, which the catch below logs.
                props["port"] = System.Convert.ToUInt32(System.Configuration.ConfigurationSettings.AppSettings["Image Manager TCP Port"]);
                props["typeFilterLevel"] = TypeFilterLevel.Low;
                TcpChannel chan = new TcpChannel(props, clientProv, serverProv);
                ChannelServices.RegisterChannel(chan, false);
                Type t = Type.GetType("SybeVan.ImageManager.IImageManagerFactoryImpl");
                // Singleton mode has one factory instance serve every client. Its
                // InitializeLifetimeService returns null, so the lease never expires.
                RemotingConfiguration.RegisterWellKnownServiceType(t, "IImageManagerFactoryEndPoint", WellKnownObjectMode.Singleton);
                imageManagerBase.WriteEventLog("Successfully started IImageManagerFactory remoting interface.", System.Diagnostics.EventLogEntryType.Information);
            }
            catch (Exception ex)
            {
                imageManagerBase.WriteEventLog("Failed to start IImageManager remoting interface.  Error: " + ex.Message, System.Diagnostics.EventLogEntryType.Error, ImageManagerSrvc.EventLogID.Exception);
            }

            try
            {
                RegistryKey watchesKey = Registry.LocalMachine.OpenSubKey(ImageManagerSrvc.WatchesKey);
                if (watchesKey != null)
                {
                    string[] directoryWatchKeys = watchesKey.GetSubKeyNames();

                    foreach (string dwKey in directoryWatchKeys)
                    {
                        if (dwKey != null)
                        {
                            DirectoryWatch dw = null;
                            try
                            {
                                lock (dirWatches.SyncRoot)
                                {
                                    // The break leaves the loop over subkeys, and the lock is
                                    // released on the way out. The parent key is still closed
                                    // after the loop.
                                    if (stop || policyLimit == dirWatches.Count)
                                    {
                                        break;
                                    }

                                    // The using block closes the subkey even when the
                                    // DirectoryWatch constructor throws.
                                    using (RegistryKey dirWatchKey = watchesKey.OpenSubKey(dwKey))
                                    {
                                        // This occasionally throws a TypeInitializationException that wraps the
                                        // inner exception from DirectoryWatch constructor
                                        dw = new DirectoryWatch(dirWatchKey, false);
                                    }

                                    // Add dw to the hashtable.  No thread is started until after sync is finished.
                                    dirWatches.Add(new Guid(dwKey), dw);
                                }

                                // Sync runs outside the lock so remote calls are not held up by
                                // it. If the sync throws, the watch stays in the table and still
                                // gets its threads if valid. A subkey name that is not a GUID
                                // makes new Guid throw before the watch is added, and the failure
                                // is logged with the watch path.
                                dw.SyncFiles(false);
                            }
                            catch (TypeInitializationException ti)
                            {
                                // dw was never assigned on this path, so there is no watch path to
                                // log.
                                imageManagerBase.WriteEventLog(String.Format("Type initialization error: {0}", ti.InnerException.Message), System.Diagnostics.EventLogEntryType.Error);
                            }
                            catch (Exception ex)
                            {
                                string path = (dw != null) ? dw.WatchPath : "";
                                imageManagerBase.WriteEventLog(String.Format("Directory init/sync failed: {0} {1}", path, ex.Message), System.Diagnostics.EventLogEntryType.Warning);
                            }
                        }
                    }
                    watchesKey.Close();
                }

                if (!stop)
                {
                    // Called once, after every watch has been loaded and synced and before any
                    // watch thread starts.
                    DirectoryWatch.SyncFinish();
                }

                lock (dirWatches.SyncRoot)
                {
                    // Checked again under the lock because Stop may have run during the sync. In
                    // that case no thread starts and initializing stays set.
                    if (!stop)
                    {
                        foreach (DictionaryEntry de in dirWatches)
                        {
                            DirectoryWatch dw = (DirectoryWatch)de.Value;
                            if (dw.IsValid)
                            {
                                dw.WatchThread.Start();
                                dw.RemoveThread.Start();
                                dw.RenameThread.Start();
                                dw.VerifyThread.Start();
                            }
                        }

                        imageManagerBase.WriteEventLog("Watch threads running.", EventLogEntryType.Information);

                        // Clearing this flag only after every thread has started is what lets
                        // GetPolicies and AddDirectoryWatch serve remote callers.
                        initializing = false;
                    }
                }
            }
            catch (Exception e)
            {
                // Catches failures in registry access, SyncFinish or thread start. A remoting
                // endpoint that was already registered stays up while initializing stays set.
                imageManagerBase.WriteEventLog("ImageManager error: " + e.Message, EventLogEntryType.Error, ImageManagerSrvc.EventLogID.Exception);
            }
        }
	}
}
