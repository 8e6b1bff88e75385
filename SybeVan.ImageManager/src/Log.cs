/*
 * Keeps a per-directory text log and a companion index file that records, for each day, the byte
 * offset in the log where that day's first entry begins. Open must run first: it opens the log for
 * appending, loads the index into a table and writes a settings header, and every other method
 * shares the writer and the lock it sets up. Write appends lines, and GetPartialLogFile uses the
 * index to return the log text from a requested date onward. Warnings and exceptions go to both
 * the log and the event log, while successes and failures go only to the event log.
 */
using System;
using System.IO;
using System.Text;
using System.ServiceProcess;
using System.Diagnostics;
using System.Reflection;

namespace SybeVan.ImageManager
{
    public class Log
    {
        /// <summary>
        /// Serializes writes with the close-and-reopen of logWriter done by GetPartialLogFile and
        /// by Write's error path.
        /// </summary>
        private object logLock;
        private FileInfo logInfo;
        private FileInfo indexInfo;
        private StreamWriter logWriter = null;
        /// <summary>
        /// Maps a "dd-MMM-yyyy" day key to a boxed long byte offset into the log, filled from the
        /// index file and by UpdateIndexFile.
        /// </summary>
        private System.Collections.Hashtable indexTable;
        /// <summary>
        /// Set back to true whenever a new day is indexed, so a write failure is reported to the
        /// event log at most once per day.
        /// </summary>
        private bool writeLogException;
        private string logPath;

        public  Log()
        {
            logLock = new object();
            indexTable = new System.Collections.Hashtable();
            writeLogException = true;
        }

        public string GetPartialLogFile(DateTime startLogDate)
        {
            string result = "";
            DateTime day = startLogDate.Date;

            // Walks forward one day at a time and stops at the first indexed day; for example,
            // with a start three days ago and only yesterday indexed, the text is read from
            // yesterday's offset. If no day up to today is indexed, an empty string is returned.
            while (day <= DateTime.Today)
            {
                string dayKey = day.ToString("dd-MMM-yyyy");

                if (indexTable.ContainsKey(dayKey))
                {
                    long pos = (long)indexTable[dayKey];

                    lock (logLock)
                    {
                        try
                        {
                            // The writer is closed so its handle is released and the file length
                            // is current before reading; it is reopened in append mode afterwards.
                            logWriter.Close();
                            logInfo.Refresh();

                            using (FileStream fs = new FileStream(logInfo.FullName, FileMode.Open, FileAccess.Read, FileShare.Read))
                            {
                                fs.Seek(pos, SeekOrigin.Begin);

                                int toRead = (int)(fs.Length - pos);
                                byte[] bytes = new byte[toRead];
                                fs.Read(bytes, 0, toRead);
                                result = Encoding.UTF8.GetString(bytes);
                            }

                            logWriter = logInfo.AppendText();
                            logWriter.AutoFlush = true;
                        }
                        catch (Exception e)
                        {
                            WriteWarning(string.Format("GetPartialLogFile Exception: {0}", e.Message));
                        }
                    }

                    // Only the earliest matching day is used, since reading from its offset to the
                    // end already covers every later day.
                    break;
                }

                day = day.AddDays(1);
            }

            return result;
        }

        private void UpdateIndexFile()
        {
            string dayKey = DateTime.Today.ToString("dd-MMM-yyyy");

            // Only the first write of a new day records an offset, which is the log length just
            // before that day's first line.
            if (!indexTable.ContainsKey(dayKey))
            {
                writeLogException = true;
                // FileInfo caches its length, so Refresh is needed to get the size after earlier
                // appends.
                logInfo.Refresh();
                indexTable.Add(dayKey, logInfo.Length);
                // Written as "key offset" so Open can split it on the space into exactly two
                // tokens.
                string line = string.Format("{0} {1}", dayKey, logInfo.Length);

                using(StreamWriter sw = indexInfo.AppendText())
                    sw.WriteLine(line);
            }
        }

        public void WriteWarning(string str)
        {
            Write(str, true);
            ImageManagerState.GetBase().WriteEventLog(str, EventLogEntryType.Warning, ImageManagerSrvc.EventLogID.Warning);
        }

        public void WriteException(string str)
        {
            Write(str, true);
            ImageManagerState.GetBase().WriteEventLog(str, EventLogEntryType.Error, ImageManagerSrvc.EventLogID.Exception);
        }

        public void WriteSuccess(string str)
        {
            ImageManagerState.GetBase().WriteEventLog(str, EventLogEntryType.Information, ImageManagerSrvc.EventLogID.Success);
        }

        public void WriteFailure(string str)
        {
            ImageManagerState.GetBase().WriteEventLog(str, EventLogEntryType.Error, ImageManagerSrvc.EventLogID.Failure);
        }

        public void Write(string str, bool includeTime)
        {
            string line = !(includeTime) ? str : (DateTime.Now.ToString("dd-MMM-yyyy HH:mm:ss") + " " + str);

            lock (logLock)
            {
                try
                {
                    // When Open has not run or failed before creating the writer, the entry is
                    // silently dropped.
                    if (null != logWriter)
                    {
                        // Indexing runs before the line is written, so the recorded offset points
                        // at the start of this line.
                        UpdateIndexFile();

                        try
                        {
                            logWriter.WriteLine(line);
                        }
                        catch (Exception)
                        {
                            logWriter.Close();
                            logInfo.Refresh();

                            // keep the old formatting as is, and write this entry to a new line.
                            logWriter = logInfo.AppendText();
                            logWriter.AutoFlush = true;
                            // The blank line makes the retried entry start on a fresh line after
                            // any partial text left by the failed write.
                            logWriter.WriteLine();
                            logWriter.WriteLine(line);
                        }
                    }
                }
                catch (Exception e)
                {
                    if (writeLogException)
                    {
                        // Only write the exception message to the log once.
                        writeLogException = false;

                        string exceptionMessage = string.Format("Log Write exception: {0}", e.Message);
                        ImageManagerState.GetBase().WriteEventLog(exceptionMessage, EventLogEntryType.Error, ImageManagerSrvc.EventLogID.Exception);
                    }
                }
            }
        }

        public void Open(DirectoryWatch dirWatch, string directoryId)
        {
            try
            {
                // Log and index names combine the watched directory with directoryId, so each
                // watched directory keeps its own pair of files.
                logPath = string.Format(@"{0}\ImageManager{1}.log", dirWatch.WatchPath, directoryId);
                logInfo = new FileInfo(logPath);
                logWriter = logInfo.AppendText();
                logWriter.AutoFlush = true;

                string indexPath = string.Format(@"{0}\index{1}.log", dirWatch.WatchPath, directoryId);
                indexInfo = new FileInfo(indexPath);

                if (indexInfo.Exists)
                {
                    using (StreamReader sr = indexInfo.OpenText())
                    {
                        while (!sr.EndOfStream)
                        {
                            string line = sr.ReadLine();
                            string[] tok = line.Split(' ');

                            // Index lines that do not split into exactly two tokens are skipped. A
                            // repeated day key makes Add throw, which ends Open through the catch
                            // below with the writer already open.
                            if (2 == tok.Length)
                            {
                                indexTable.Add(tok[0], Convert.ToInt64(tok[1]));
                            }
                        }
                    }
                }

                lock (logLock)
                {
                    // Indexing before the header places the header lines after today's offset when
                    // today is not yet indexed, so they fall inside today's partial log.
                    UpdateIndexFile();

                    logWriter.WriteLine();
                    logWriter.WriteLine(string.Format("Version {0}", Assembly.GetExecutingAssembly().GetName().Version.ToString()));

                    FileVersionInfo vInfo = FileVersionInfo.GetVersionInfo(Path.Combine(DirectoryWatch.InstallDir, "sbhard.exe"));

                    logWriter.WriteLine(string.Format("corelogic version: {0}", vInfo.ProductVersion), true);

                    logWriter.WriteLine(string.Format("daily start: {0}", dirWatch.schedule.DailyStart));
                    logWriter.WriteLine(string.Format("delay: {0}", Schedule.DefaultDelay));
                    logWriter.WriteLine(string.Format("Keep Days = {0}", dirWatch.GetPolicy().KeepDays), true);
                    logWriter.WriteLine(string.Format("Keep Days Daily Collapse = {0}", dirWatch.GetPolicy().KeepDaysCollapseDaily), true);
                    logWriter.WriteLine(string.Format("Keep Days Weekly Collapse = {0}", dirWatch.GetPolicy().KeepDaysCollapseWeekly), true);
                    logWriter.WriteLine(string.Format("Days Between Reverify = {0}", dirWatch.verify.VerifyDaysBetween), true);
                }
            }
            catch (Exception e)
            {
                WriteException(string.Format("Log Open exception: {0}", e.Message));
            }
        }

        public void Close()
        {
            // Write treats a writer that was never created as "log not open", so Close only closes
            // a writer that exists.
            if (null != logWriter) logWriter.Close();
        }
    }
}
