/*
 * Verifies image files in a watched directory, either by comparing an MD5 hash or by running
 * sbhard.exe, and writes the outcome to the database file table. Callers queue work through Add or
 * CheckLastVerify, and each enqueue releases a semaphore that wakes VerifyFileThreadProc; that
 * thread dequeues one record at a time and, under a lock shared by every instance, sends it to
 * VerifyFile or VerifyMD5File. VerifyChain and PerformVerify instead follow an image's parent
 * links back to the base image, optionally reverifying stale or failed entries on the way. Long
 * steps poll the DirectoryWatch stop flag and raise StopException, which VerifyFile swallows
 * before any database update. The constructor creates the worker thread but does not start it.
 */
using System;
using System.IO;
using System.Collections;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Data;
using System.Data.Odbc;
using System.Threading;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Globalization;
using Microsoft.Win32;

namespace SybeVan.ImageManager
{
  public class Verify
  {
    /// <summary>
    /// Supplies the watched path, directory id, log, image sets, stop flag and stopLock used by
    /// every method here.
    /// </summary>
    private DirectoryWatch watch;
    private Thread verifyThread;
    /// <summary>
    /// Holds VerifyRec items and is guarded by its SyncRoot; verifyFileCnt is released once per
    /// enqueue, so its count tracks pending wakeups.
    /// </summary>
    private Queue verifyQueue;
    private Semaphore verifyFileCnt;
    private volatile bool doVerify;
    private volatile int verifyDays;
    /// <summary>
    /// Written by SbrunOutputHandler on the output-reading thread, read by SbrunVerify after
    /// WaitForExit, and reset at the start of each run.
    /// </summary>
    private string sbrunErrorMsg;
    private bool sbrunIOError;
    private Regex regexSplitExt;

    private static readonly int iVerifyDays = 7;
    /// <summary>
    /// A VerifyStatus of 0, which is also what a NULL column reads as, means the file has not been
    /// verified.
    /// </summary>
    private static readonly short VerifySuccess = 1;
    private static readonly short VerifyFailed = -1;

    /// <summary>
    /// Static, so verification is serialized across all Verify instances in the process, not just
    /// per directory.
    /// </summary>
    private static object verifyLock = new object();

    private Process sbrun;
    public Process Sbrun { get { return sbrun; } }
    public bool DoVerify { get { return doVerify; } set { doVerify = value; } }
    public int VerifyDaysBetween { get { return verifyDays; } set { verifyDays = value; } }
    public Queue VerifyQueue { get { return verifyQueue; } }
    public Thread VerifyThread { get { return verifyThread; } }

    /// <summary>
    /// For example "img.sp3" yields ".sp3", which matches and marks a span part; an extension
    /// without a number after "sp" does not match.
    /// </summary>
    private bool HasSplitExt(string imageName)
    {
      return regexSplitExt.IsMatch(Path.GetExtension(imageName).ToLower());
    }
    public Verify(DirectoryWatch dirWatch, RegistryKey key)
    {
      watch = dirWatch;
      sbrun = null;
      verifyQueue = new Queue(10000);
      verifyFileCnt = new Semaphore(0, int.MaxValue);
      verifyThread = new Thread(new ThreadStart(VerifyFileThreadProc));
      // A missing registry value defaults to 1, so verification is on unless 0 is stored; the cast
      // expects a DWORD value.
      doVerify = ((int)key.GetValue(ImageManagerSrvc.verifyKey, 1) == 0) ? false : true;
      verifyDays = (int)key.GetValue(ImageManagerSrvc.verifyDaysKey, iVerifyDays);
      regexSplitExt = new Regex("^.sp([0-9]+)$", RegexOptions.IgnoreCase);
    }
    /// <summary>
    /// Besides pairing with Add, this lets a caller wake the worker with nothing queued; the worker
    /// then finds the queue empty, or sees the stop flag and exits.
    /// </summary>
    public void Release()
    {
      verifyFileCnt.Release();
    }
    public void Add(string name, Guid setGuid, string md5Value, bool lastInSpanSet, bool reverify)
    {
      VerifyRec verifyRec = new VerifyRec(name, setGuid, md5Value, lastInSpanSet, reverify);
      lock (verifyQueue.SyncRoot)
      {
        verifyQueue.Enqueue(verifyRec);
      }
      Release();
    }
    private void SbrunOutputHandler(Object sendingProcess, DataReceivedEventArgs outLine)
    {
      if (!String.IsNullOrEmpty(outLine.Data))
      {
        try
        {
          // The fourth space-separated word is treated as a status code and is read only when the
          // line has at least five words.
          String[] words = outLine.Data.Split(' ');
          bool log = false;
          if (words.Length > 4)
          {
            // For example "a b c 502 read failed" starts with '5', so its text from the fifth word
            // on is captured and it counts as an IO error.
            switch (words[3].Substring(0, 1))
            {
              case "1":
                // SB_HIT_END_OF_FILE = 193 is returned if last extent encountered is in middle of volume data
                if (words[3].Equals("193"))
                  log = true;
                break;
              case "4":
                // Only the first error line of a run is captured; later error lines are still
                // logged.
                if (String.IsNullOrEmpty(sbrunErrorMsg))
                {
                  int index = outLine.Data.IndexOf(words[4]);
                  sbrunErrorMsg = outLine.Data.Substring(index);
                  // 409 is not an IO verify error - this means encryption key must be supplied
                  if (!words[3].Equals("409"))
                    sbrunIOError = true;
                }
                log = true;
                break;
              case "5":
                if (String.IsNullOrEmpty(sbrunErrorMsg))
                {
                  int index = outLine.Data.IndexOf(words[4]);
                  sbrunErrorMsg = outLine.Data.Substring(index);
                  switch (words[3])
                  {
                    case "501":
                    case "502":
                    case "503":
                    case "504":
                      sbrunIOError = true;
                      break;
                  }
                }
                log = true;
                break;
            }
          }
          if (log)
            watch.log.Write(outLine.Data, false);
        }
        catch (Exception e)
        {
          watch.log.WriteWarning(String.Format("SbrunOutputHandler Exception: {0}", e.Message));
        }
      }
    }
    /// <summary>
    /// Returns true on exit code 0 and false when the exit is nonzero but a non-IO message such as
    /// code 409 was captured; throws VerifyException on a nonzero exit with no captured message or
    /// with an IO error, and StopException whenever the stop flag is set.
    /// </summary>
    private bool SbrunVerify(ImageSet set, string imageName)
    {
      String arguments = String.Format("-midn ( sbfile -r \"{0}\" : sbcrypt : sbrest )", imageName);
      bool started = false;
      sbrunErrorMsg = "";
      sbrunIOError = false;
      int exitCode = -1;

      // This is set on the service process itself, so the child started below inherits it.
      Environment.SetEnvironmentVariable("SP_IO_THROTTLE", "25");

      try
      {
        // need this to check for encryption password
        set.CheckForPassword(watch.Keys, watch.log);
      }
      catch (KeyFileException ke)
      {
        // A key problem on a base image becomes a VerifyException that VerifyFile logs; for any
        // other file it becomes a StopException that ends this verify without logging.
        if (imageName.EndsWith(DirectoryWatch.BaseExt, true, CultureInfo.InvariantCulture))
        {
          throw new VerifyException(ke.Message);
        }
        else
          throw new StopException();
      }

      // wait until stop flag is clear
      Monitor.Enter(watch.stopLock);
      // The process is created, started and later cleared only while stopLock is held, so code
      // holding that lock sees Sbrun either null or a started process.
      try
      {
        // check stop while holding onto stopLock
        if (!watch.stop)
        {
          sbrun = new Process();

          sbrun.StartInfo.FileName = Path.Combine(DirectoryWatch.InstallDir, "sbhard.exe");
          sbrun.StartInfo.UseShellExecute = false;
          sbrun.StartInfo.CreateNoWindow = true;
          sbrun.StartInfo.RedirectStandardInput = true;
          sbrun.StartInfo.RedirectStandardOutput = true;
          sbrun.StartInfo.Arguments = arguments;

          sbrun.OutputDataReceived += new DataReceivedEventHandler(SbrunOutputHandler);

          started = sbrun.Start();
        }
      }
      finally
      {
        Monitor.Exit(watch.stopLock);
      }

      // If stop prevented the start, exitCode stays -1, but the stop check below throws before it
      // is returned.
      if (started)
      {
        // not reading input
        _ = sbrun.StandardInput; // execute any code in get accessor

        sbrun.BeginOutputReadLine();
        sbrun.WaitForExit();
        exitCode = sbrun.ExitCode;
        lock (watch.stopLock)
        {
          // check stop while holding onto stopLock
          sbrun.Close();
          sbrun = null;
        }
        // After a stop, a nonzero exit is not treated as an error because the stop check below
        // throws.
        if (!watch.stop && exitCode != 0)
        {
          if (String.IsNullOrEmpty(sbrunErrorMsg) || sbrunIOError)
            throw new VerifyException(String.Format("sbhard.exe error {0}", exitCode.ToString()));
        }
      }

      if (watch.stop)
        throw new StopException();

      return (exitCode == 0);
    }
    /// <summary>
    /// The stream is handed back through fs so VerifyFile closes it even when hashing throws. For a
    /// 614400-byte file: reads of 262144 and 262144 bytes are transformed, the third read returns
    /// 90112 and reaches the end, and those bytes go to TransformFinalBlock.
    /// </summary>
    private bool MD5Verify(string path, string md5Value, out FileStream fs)
    {
      MD5 md5Hash = new MD5CryptoServiceProvider();
      StringBuilder sb = new StringBuilder();
      byte[] b = new byte[262144]; // 256k
      fs = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read, 262144, FileOptions.SequentialScan);
      if (fs.Length <= 262144)
      {
        // compute the entire hash in one shot if file length is less than read size
        md5Hash.ComputeHash(fs);
      }
      else
      {
        // initial read
        int bytesRead = fs.Read(b, 0, b.Length);
        while ((bytesRead > 0) && (fs.Position < fs.Length))
        {
          md5Hash.TransformBlock(b, 0, bytesRead, b, 0);

          // check stop flag
          if (watch.stop)
            throw new StopException();

          // give up some cpu time
          Thread.Sleep(1);

          // next read
          bytesRead = fs.Read(b, 0, b.Length);
        }

        // A zero-byte read before the recorded length is reached means the file came up short.
        if (bytesRead == 0)
          throw new ApplicationException("0 bytes read");

        // final read with remaining bytesRead
        md5Hash.TransformFinalBlock(b, 0, bytesRead);
      }
      foreach (byte x in md5Hash.Hash)
      {
        sb.Append(String.Format("{0:X2}", x));
      }
      md5Hash.Clear();

      // The hash is built as uppercase hex and compared ignoring case, so stored lowercase values
      // also match.
      bool result = md5Value.Equals(sb.ToString(), StringComparison.CurrentCultureIgnoreCase);
      if (!result)
      {
        watch.log.Write(String.Format("expected md5 = {0}", md5Value), false);
        watch.log.Write(String.Format("calculated md5 = {0}", sb.ToString()), false);
      }
      return result;
    }

    /// <summary>
    /// Returns true only when the MD5 or sbhard.exe check passes; on pass or fail it updates the
    /// file's row, on failure it also writes a bad-file marker, and on stop or error it returns
    /// false with no update.
    /// </summary>
    public bool VerifyFile(ImageSet set, string imageName, string md5Value, OdbcConnection conn)
    {
      bool result = false;
      FileStream fs = null;
      // ensure filestream is closed if exception exists during verify
      try
      {
        string type;
        string path = Path.Combine(watch.WatchPath, imageName);

        if (!String.IsNullOrEmpty(md5Value))
        {
          result = MD5Verify(path, md5Value, out fs);
          type = "MD5";
        }
        else
        {
          // only verify chain or base image
          try
          {
            // A span part is not checked by itself: an incremental part is replaced by its name
            // without the span extension, any other part by the name with the base extension, and
            // that file is passed to sbhard.exe.
            if (this.HasSplitExt(imageName))
            {
              if (imageName.ToLower().Contains(DirectoryWatch.IncrementalExt))
              {
                imageName = Path.GetFileNameWithoutExtension(imageName);
              }
              else
              {
                imageName = imageName.Replace(Path.GetExtension(imageName), DirectoryWatch.BaseExt);
              }
              path = Path.Combine(watch.WatchPath, imageName);
            }
            result = SbrunVerify(set, path);
          }
          catch (VerifyException ve)
          {
            watch.log.Write(String.Format("unable to verify {0}: {1}", imageName, ve), true);
            throw new StopException();
          }
          // After an sbhard.exe success the MD5 column is written as an empty string.
          md5Value = "";
          type = "Sbrun";
        }

        // IMPORTANT !!! null fields must have a value for interop
        short verifyStatus = 0;
        // ODBC "?" placeholders are positional, so parameters must be added in placeholder order;
        // both branches below keep that order.
        String cmdText = String.Format("UPDATE {0} SET LastVerified=?, MD5=?," +
                                       " VerifyStatus=? WHERE DirectoryID={1} AND Name=?",
                                       DirectoryWatch.fileTable, watch.Id);
        OdbcCommand cmd = new OdbcCommand(cmdText, conn);
        if (result)
        {
          watch.log.Write(String.Format("{0} verify succeeded: {1}", type, imageName), true);
          cmd.Parameters.Add("@LastVerified", OdbcType.DateTime).Value = DateTime.Now;
          cmd.Parameters.Add("@MD5", OdbcType.Text, 50).Value = md5Value;
          verifyStatus = VerifySuccess;
        }
        else
        {
          // IMPORTANT !!! null fields must have a value for interop
          cmd.CommandText = String.Format("UPDATE {0} SET VerifyStatus=? WHERE DirectoryID={1} AND Name=?",
                                          DirectoryWatch.fileTable, watch.Id);
          String head = String.Format("File Watch Directory - {0}\n", watch.WatchPath);
          String msg = String.Format("{0} verify failed: {1}", type, imageName);
          watch.log.WriteFailure(head + msg);
          watch.log.Write(msg, true);
          verifyStatus = VerifyFailed;
          ImageFile.WriteBadFile(watch.WatchPath, imageName);
        }
        cmd.Parameters.Add("@VerifyStatus", OdbcType.SmallInt).Value = verifyStatus;
        cmd.Parameters.Add("@Name", OdbcType.Text, 100).Value = imageName;
        // Retries until the update runs or stop is set; the warning is logged once, when the retry
        // count reaches the threshold, and retries continue after it.
        int retryCount = 0;
        while (!watch.stop)
        {
          try
          {
            if (1 != cmd.ExecuteNonQuery())
            {
              watch.log.Write(String.Format("Update failed: {0}", imageName), true);
            }
            break;
          }
          catch (Exception e)
          {
            if (retryCount == DirectoryWatch.DatabaseRetryExceptionCount)
              watch.log.WriteWarning(String.Format("Verify update exception: {0} {1}", imageName, e.Message));
            Thread.Sleep(DirectoryWatch.DatabaseRetryWait);
            retryCount++;
          }
        }
      }
      catch (StopException)
      {
      }
      catch (Exception e)
      {
        // Any other exception is logged and the method returns false with no database update.
        watch.log.WriteException(String.Format("VerifyFile Exception: {0} {1}", Path.Combine(watch.WatchPath, imageName), e.Message));
      }
      finally
      {
        if (fs != null)
          fs.Close();
      }

      return result;
    }
    /// <summary>
    /// Verifies each file listed in an MD5 file and returns true only if the last checked entry
    /// passed; it stops at the first failure and returns false if the file is missing or
    /// unreadable.
    /// </summary>
    public bool VerifyMD5File(string md5Name, OdbcConnection conn)
    {
      String md5Path = Path.Combine(watch.WatchPath, md5Name);
      int nlines = 0;
      bool result = false;

      try
      {
        if (File.Exists(md5Path))
        {
          using (StreamReader sr = new StreamReader(md5Path))
          {
            while (!sr.EndOfStream)
            {
              String md5Line = sr.ReadLine();
              // Format is : nnnnnnnnnnnn *filename
              if (Regex.IsMatch(md5Line, "^[0-9a-f]{32}[ |\t]+", RegexOptions.IgnoreCase))
              {
                nlines++;
                // For "0123...ef *img.x" this yields "0123...ef " and "img.x"; TrimEnd with an
                // empty array removes the trailing whitespace.
                String[] words = md5Line.Split(new char[] { '*' });
                if (words.Length == 2)
                {
                  // A null set is passed because VerifyFile does not use it when an MD5 value is
                  // given.
                  result = VerifyFile(null, words[1], words[0].TrimEnd(new char[0]), conn);
                  if (!result)
                    break;
                }
              }
            }
          }
          if (nlines == 0)
            watch.log.Write(String.Format("No MD5 values: {0}", md5Name), true);
        }
      }
      catch (Exception e)
      {
        watch.log.WriteException(String.Format("VerifyMD5File Exception: {0} {1}", md5Path, e.Message));
      }

      return result;
    }
    /// <summary>
    /// Starting from dependentGuid, looks up each image's row, moves to its ParentGuid and repeats
    /// until the base file guid has been handled. It returns false on a broken link, a failed
    /// check, an existing bad log or a stop.
    /// </summary>
    public bool VerifyChain(Guid dependentGuid, ImageSet set, OdbcConnection conn, CollapseType type, bool verifyData)
    {
      bool verifyFailed = false;
      String name = null;
      DateTime lastVerified;
      String md5Value;
      short verifyStatus;
      bool isSplitExt;
      bool lastInSpanSet;
      String sqlText;
      bool checkBadLog = true;
      // Policy walks rows with any non-negative Collapsed value; other types accept only rows with
      // Collapsed above zero or names ending in the base extension.
      if (type == CollapseType.Policy)
      {
        sqlText = String.Format("SELECT ParentGuid, Name, Collapsed, LastVerified, MD5, VerifyStatus, LastInSpanSet FROM {0}" +
                                " WHERE DirectoryID={1} AND Collapsed>=0 AND SetGuid=? AND FileGuid=? ORDER BY Collapsed DESC", DirectoryWatch.fileTable, watch.Id);
      }
      else
      {
        sqlText = String.Format("SELECT ParentGuid, Name, Collapsed, LastVerified, MD5, VerifyStatus, LastInSpanSet FROM {0}" +
                                " WHERE DirectoryID={1} AND (Collapsed>0 OR Name LIKE '%{2}')" +
                                " AND SetGuid=? AND FileGuid=? ORDER BY Collapsed DESC", DirectoryWatch.fileTable, watch.Id, DirectoryWatch.BaseExt);
      }
      OdbcCommand cmd = new OdbcCommand(sqlText, conn);
      cmd.Parameters.Add("@SetGuid", OdbcType.Text).Value = set.SetGuid.ToString();
      cmd.Parameters.Add("@FileGuid", OdbcType.Text);

      while (!watch.stop)
      {
        // Computed before the query for the current guid, so the walk ends after the base image's
        // own row is processed.
        bool initialGuid = dependentGuid.Equals(set.BaseFileGuid);
        cmd.Parameters["@FileGuid"].Value = dependentGuid.ToString();
        OdbcDataReader rdr = cmd.ExecuteReader();
        using (rdr)
        {
          if (rdr.Read())
          {
            // Rows are read while the current one is a span part, so the loop ends on the first
            // non-span row in Collapsed order, or on the last row if all are span parts.
            do
            {
              // ParentGuid becomes the guid queried on the next pass.
              dependentGuid = new Guid(rdr.GetString(0));
              name = rdr.GetString(1);
              isSplitExt = HasSplitExt(name);
              rdr.GetInt32(2); // type
              lastVerified = (!rdr.IsDBNull(3)) ? rdr.GetDateTime(3) : DateTime.MinValue;
              md5Value = (!rdr.IsDBNull(4)) ? rdr.GetString(4) : null;
              verifyStatus = (!rdr.IsDBNull(5)) ? rdr.GetInt16(5) : (short)0;
              lastInSpanSet = rdr.GetBoolean(6);
              // The bad-log check runs only for the first failed row met in the whole walk.
              if (verifyStatus == VerifyFailed && checkBadLog)
              {
                if (ImageFile.DoesBadLogExist(watch.WatchPath, name))
                {
                  // verify failure already exists
                  String head = String.Format("File Watch Directory - {0}\n", watch.WatchPath);
                  String msg = String.Format("Previous verify attempt failed: {0}", name);
                  watch.log.WriteFailure(head + msg);
                  watch.log.Write(msg, true);
                  ImageFile.WriteBadFile(watch.WatchPath, name);
                  return false;
                }
                checkBadLog = false;
              }
            } while (rdr.Read() && isSplitExt);

            // only span set parts found - dependency is broken
            if (isSplitExt)
            {
              verifyFailed = true;
              break;
            }

            if (verifyData)
            {
              // A row is rechecked when never verified, older than verifyDays, or last failed;
              // with verifyDays = 7, a row verified ten days ago is rechecked.
              if (lastVerified == DateTime.MinValue ||
                  DateTime.Now.AddDays(-(double)verifyDays) > lastVerified ||
                  verifyStatus == VerifyFailed)
              {
                // The stored MD5 is used only for the last span part; otherwise a matching MD5
                // file is preferred, and sbhard.exe is the last resort.
                if (!String.IsNullOrEmpty(md5Value) && lastInSpanSet)
                {
                  if (!VerifyFile(set, name, md5Value, conn))
                    return false;
                }
                else if (File.Exists(Path.Combine(watch.WatchPath,
                                                  Path.GetFileNameWithoutExtension(name) + DirectoryWatch.MD5FileExt)))
                {
                  if (!VerifyMD5File(Path.GetFileNameWithoutExtension(name) + DirectoryWatch.MD5FileExt, conn))
                    return false;
                }
                else if (!VerifyFile(set, name, null, conn))
                {
                  return false;
                }
              }
            }

            // quit at base
            if (initialGuid)
              break;
          }
          else
          {
            // dependent image not found - dependency is broken
            verifyFailed = true;
            break;
          }
        }
      }

      if (verifyFailed)
      {
        // The name is empty only when the first lookup found no row. The reused command keeps both
        // positional parameters, so the missing guid is bound to ParentGuid and names a child of
        // the missing image.
        if (String.IsNullOrEmpty(name))
        {
          cmd.CommandText = String.Format("SELECT Name FROM {0}" +
            " WHERE DirectoryID={1} AND SetGuid=? AND ParentGuid=? ORDER BY Collapsed DESC",
            DirectoryWatch.fileTable, watch.Id);
          Object result = cmd.ExecuteScalar();
          name = (result != null) ? result.ToString() : dependentGuid.ToString();
        }
        String msg = String.Format("Verify dependency failed: {0}", name);
        String head = String.Format("File Watch Directory - {0}\n", watch.WatchPath);
        String colTypeStr;
        switch (type)
        {
          case CollapseType.Daily:
            colTypeStr = "Daily";
            break;
          case CollapseType.Weekly:
            colTypeStr = "Weekly";
            break;
          case CollapseType.Monthly:
            colTypeStr = "Monthly";
            break;
          case CollapseType.Policy:
            colTypeStr = "Policy";
            break;
          default:
            colTypeStr = "None";
            break;
        }
        String typeLine = String.Format("Collapse File Type - {0}\n", colTypeStr);
        watch.log.WriteFailure(head + typeLine + msg);
        watch.log.Write(msg, true);
        return false;
      }
      // Also false when stop interrupted the walk.
      return (!watch.stop);
    }
    /// <summary>
    /// The command must return a starting file guid; only the dependency chain is checked, not file
    /// data.
    /// </summary>
    public bool PerformVerify(OdbcCommand cmd, ImageSet set, OdbcConnection conn, bool mustExist)
    {
      Object result = cmd.ExecuteScalar();
      if (result == null)
      {
        // No image to check - return based on image existence requirements
        return !mustExist;
      }
      return VerifyChain(new Guid(result.ToString()), set, conn, CollapseType.Policy, false);
    }

    /// <summary>
    /// Queues every non-span file in the set that was never verified or was verified more than
    /// verifyDays ago, marking each record as a reverify.
    /// </summary>
    public void CheckLastVerify(ImageSet set, OdbcConnection conn)
    {
      string name;
      bool lastInSpanSet;
      string md5Value;
      short verifyStatus;
      String sqlText;

      sqlText = String.Format("SELECT Name, LastInSpanSet, MD5, VerifyStatus FROM {0}" +
                              " WHERE DirectoryID={1} AND SetGuid=? AND Collapsed>=0" +
                              " AND (LastVerified IS NULL OR LastVerified<?)", DirectoryWatch.fileTable, watch.Id);
      OdbcCommand cmd = new OdbcCommand(sqlText, conn);
      cmd.Parameters.Add("@SetGuid", OdbcType.Text).Value = set.SetGuid.ToString();
      cmd.Parameters.Add("@LastVerified", OdbcType.DateTime).Value = DateTime.Now.AddDays(-verifyDays);

      try
      {
        // The bad log is checked once, for the set's base file name, and applies to every failed
        // row below.
        bool badLogExists = ImageFile.DoesBadLogExist(watch.WatchPath, set.BaseFileName);
        using (OdbcDataReader rdr = cmd.ExecuteReader())
        {
          while (!watch.stop && rdr.Read())
          {
            name = rdr.GetString(0);
            lastInSpanSet = rdr.GetBoolean(1);
            md5Value = (!rdr.IsDBNull(2)) ? rdr.GetString(2) : null;
            verifyStatus = (!rdr.IsDBNull(3)) ? rdr.GetInt16(3) : (short)0;
            if (!this.HasSplitExt(name))
            {
              // don't bother with verify if bad images exist
              if (verifyStatus != VerifyFailed || !badLogExists)
              {
                Add(name, set.SetGuid, md5Value, lastInSpanSet, true);
              }
              else
              {
                ImageFile.WriteBadFile(watch.WatchPath, name);
              }
            }
          }
        }
      }
      catch (Exception e)
      {
        watch.log.Write(String.Format("Reverify Exception: {0}", e.Message), true);
      }
    }
    public void VerifyFileThreadProc()
    {
      while (!watch.stop)
      {
        try
        {
          // With no timeout this blocks until Add or Release signals.
          bool release = verifyFileCnt.WaitOne();

          // check stop
          if (watch.stop)
            break;

          if (release)
          {
            VerifyRec verifyRec = null;

            // The queue can be empty when Release was called without an item.
            lock (verifyQueue.SyncRoot)
            {
              if (0 < verifyQueue.Count)
              {
                verifyRec = (VerifyRec)verifyQueue.Dequeue();
              }
            }
            if (verifyRec != null)
            {
              lock (verifyLock)
              {
                // check stop while process is blocked
                if (watch.stop)
                  break;

                using (OdbcConnection conn = new OdbcConnection(DirectoryWatch.ConnectionString))
                {
                  conn.Open();
                  // check if verify already completed (i.e. finished during shutdown)
                  if (verifyRec.reverify)
                  {
                    String sqlText = String.Format("SELECT COUNT(*) FROM {0} WHERE" +
                                                   " DirectoryID={1} AND Name=? AND" +
                                                   " LastVerified IS NOT NULL AND" +
                                                   " LastVerified>?",
                                                   DirectoryWatch.fileTable, watch.Id);
                    OdbcCommand cmd = new OdbcCommand(sqlText, conn);
                    cmd.Parameters.Add("@Name", OdbcType.Text, 100).Value = verifyRec.fileName;
                    cmd.Parameters.Add("@LastVerified", OdbcType.DateTime).Value = DateTime.Now.AddDays(-verifyDays);
                    // Continue leaves the using block and lock, so the connection is disposed
                    // before the next wait.
                    if ((int)cmd.ExecuteScalar() > 0)
                      continue;
                  }

                  // check if file still exists
                  if (!File.Exists(Path.Combine(watch.WatchPath, verifyRec.fileName)))
                    continue;

                  ImageSet set = watch.imageSets.GetImageSet(verifyRec.setGuid);
                  // md5 value specified - verify using md5 hash
                  if (!String.IsNullOrEmpty(verifyRec.md5Value) && verifyRec.lastInSpanSet)
                  {
                    VerifyFile(set, verifyRec.fileName, verifyRec.md5Value, conn);
                  }
                  else
                  {
                    if (!verifyRec.reverify)
                    {
                      // wait for md5 file write to complete
                      Thread.Sleep(1000);
                    }
                    // for base image set, require a .md5 file
                    String md5Path = Path.GetFileNameWithoutExtension(verifyRec.fileName);
                    if (md5Path.EndsWith(DirectoryWatch.IncrementalExt, true, CultureInfo.InvariantCulture))
                    {
                      md5Path = Path.GetFileNameWithoutExtension(md5Path);
                    }
                    md5Path += DirectoryWatch.MD5FileExt;
                    bool b_MD5Exists = File.Exists(Path.Combine(watch.WatchPath, md5Path));
                    // A new file gets about five seconds in all for its MD5 file to appear;
                    // reverify records do not wait.
                    if (!b_MD5Exists && !verifyRec.reverify)
                    {
                      // Backup or replication jobs use an external MD5 process that is not synchronous to the image file write - SBM1-429
                      Thread.Sleep(4000);
                      b_MD5Exists = File.Exists(Path.Combine(watch.WatchPath, md5Path));
                    }

                    // verify MD5 file (if it exists) or just the image file itself
                    if (b_MD5Exists)
                    {
                      VerifyMD5File(md5Path, conn);
                    }
                    else
                    {
                      VerifyFile(watch.imageSets.GetImageSet(verifyRec.setGuid), verifyRec.fileName, null, conn);
                    }
                  }
                }
              }
            }
          }
        }
        catch (Exception e)
        {
          watch.log.WriteException(String.Format("VerifyFileThreadProc exception: {0}", e.Message));
        }
      }
    }
  }
}
