/*
 * Merges chains of incremental image files into daily, weekly or monthly consolidated images for
 * each image set listed in dirWatch.imageSets, using file rows held in a database table.
 * DailyCollapse and WeeklyOrMonthlyCollapse query the rows for each set and pass them to
 * HandleCollapse. HandleCollapse gets the ordered stack of file names from GetCollapseFiles and
 * BuildCollapseList, which follow FileGuid/ParentGuid links, verifies the chain, then calls
 * PerformCollapse to run an external process whose output lines go to SbrunOutputHandler. On
 * success the new image is recorded in the set, the database and the verification list, and
 * consumed or superseded files are marked or deleted before Policy enforcement and cleanup.
 * currentSet and the sbrun* fields are shared per run, so the outer loops must set currentSet
 * before each HandleCollapse and collapses must not overlap.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Odbc;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text;
using Microsoft.Win32;

namespace SybeVan.ImageManager
{
  /// <summary>
  /// Holds one directory's collapse settings and the state of the collapse currently running; all
  /// database work goes through the connection each public method is given.
  /// </summary>
  public class Collapse
  {
    /// <summary>
    /// Image set being processed; assigned by the per-set loops before HandleCollapse, and read by
    /// PerformCollapse for the password check and set update.
    /// </summary>
    private       ImageSet         currentSet;
    /// <summary>
    /// Redirected standard input of the child process, captured right after it starts.
    /// </summary>
    private       StreamWriter     inputStream;
    private       DirectoryWatch   dirWatch;
    /// <summary>
    /// Child process of the current collapse, or null; created and released only while holding
    /// dirWatch.stopLock.
    /// </summary>
    private       Process          sbrun;
    /// <summary>
    /// Registry value; any positive number logs the child command line and lets more child output
    /// lines through SbrunOutputHandler.
    /// </summary>
    private       int              detailedLogging;
    private bool                    doCollapse;
    private bool                    keepDuplicates;
    /// <summary>
    /// First error text reported by the child, or a local message; reset to empty at the start of
    /// each PerformCollapse.
    /// </summary>
    private       string           sbrunErrorMsg;
    /// <summary>
    /// Checksum and file name taken from the child's checksum line, used to write the MD5 file
    /// after a successful collapse.
    /// </summary>
    private       string           sbrunMD5;
    private       string           sbrunMD5Name;
    public        Policy           policy;

    /// <summary>
    /// Removed from the checksum file name when that name starts with it, compared after
    /// lower-casing the name.
    /// </summary>
    private readonly string smbPrefix = "smb://";

    /// <summary>
    /// Reads settings from the registry key with defaults of no detailed logging, collapse on and
    /// duplicates removed; the (int) unboxing throws if a value is stored as anything other than a
    /// 32-bit integer.
    /// </summary>
    public Collapse(DirectoryWatch watch, RegistryKey key)
    {
      detailedLogging = (int)key.GetValue(ImageManagerSrvc.loggingKey, 0);
      policy                                          = new Policy(watch, key);
      dirWatch                                        = watch;
      sbrun                                           = null;
      doCollapse                                      = (int)key.GetValue(ImageManagerSrvc.collapseKey, 1) != 0;
      keepDuplicates                                  = (int)key.GetValue(ImageManagerSrvc.keepDuplicatesKey, 0) != 0;
    }

    /// <summary>
    /// Null whenever no collapse process is running.
    /// </summary>
    public Process Sbrun
    {
      get { return sbrun; }
    }

    public bool DoCollapse
    {
      get { return doCollapse; }
      set { doCollapse = value; }
    }

    public bool KeepDuplicates
    {
      get { return keepDuplicates; }
      set { keepDuplicates = value; }
    }

    /// <summary>
    /// Walks down from row to the newest descendant, taking the child with the highest Collapsed
    /// value at each step. It then climbs back through ParentGuid, pushing names while their
    /// Collapsed level is below type, so the leaf goes in first and enumeration yields the oldest
    /// file first. collapseFileGuid becomes the leaf's guid, and dependentGuid the ParentGuid held
    /// when the climb stops. Example for Daily: I1→I2→I3 uncollapsed with parent daily D0 pushes
    /// I3, I2, I1, stops at D0, then also pushes D0 and reports it as collapsedName.
    /// </summary>
    private Stack BuildCollapseList(DataTable dt, DataRow row, CollapseType type, ref string collapsedName, ref Guid dependentGuid, ref Guid collapseFileGuid)
    {
      Stack      fileStack            = new Stack();
      object     parentGuid           = null;
      object     guid                 = null;
      CollapseType collapsedType      = CollapseType.None;
      string     name                 = null;
      
      DataRow [] rows = new DataRow[1] {row};
      if (0 < rows.Length)
      {
        while (0 < rows.Length)
        {
          name          = (string)rows[0]["Name"];
          collapsedType = (CollapseType)rows[0]["Collapsed"];
          parentGuid    = rows[0]["ParentGuid"];
          guid          = rows[0]["FileGuid"];
          // Select returns children sorted by Collapsed descending, so rows[0] prefers an already
          // collapsed child over a plain one.
          rows          = dt.Select(string.Format("ParentGuid='{0}'",guid),"Collapsed DESC");
        }

        collapseFileGuid = new Guid(guid.ToString());
      
        // Stops at the first ancestor already collapsed at type's level or above, or when the
        // parent row is not in the table.
        while (type > collapsedType)
        {
          fileStack.Push(name);
          rows = dt.Select(string.Format("FileGuid='{0}'",parentGuid),"Collapsed DESC");
          if (rows.Length == 0)
            break;

          name          = (string)rows[0]["Name"];
          parentGuid    = rows[0]["ParentGuid"];
          collapsedType = (CollapseType)rows[0]["Collapsed"];
        }

        // an earlier daily of the same day is taken in and removed after the collapse
        if (CollapseType.Daily == type && type == collapsedType && 0 < fileStack.Count)
        {
          fileStack.Push(name);
          collapsedName = name;
        }

        // Guid of the image the collapsed chain depends on, checked later by VerifyChain.
        dependentGuid = new Guid(parentGuid.ToString());
      }

      return fileStack;
    }

    /// <summary>
    /// Rows arrive newest first (CreateTime DESC), so dt.Rows[0] is the latest file. If that file
    /// already has children, or type is Weekly or Monthly, the chain comes from BuildCollapseList.
    /// For a Daily with no children, rows are scanned newest to oldest, pushing each uncollapsed
    /// incremental while each next row is exactly the parent of the previous one. The scan stops at
    /// the first collapsed row, and falls back to BuildCollapseList when that row is a daily the
    /// chain depends on, or when creation order and parent links disagree.
    /// </summary>
    private Stack GetCollapseFiles(DataTable dt, CollapseType type, ref string collapsedName, ref Guid dependentGuid, ref Guid collapseFileGuid)
    {
      Stack      fileStack = null;
      Guid       latestGuid        = Guid.Empty;
      object     guid      = dt.Rows[0]["FileGuid"];
      DataRow [] rows      = dt.Select(string.Format("ParentGuid='{0}'", guid), "Collapsed DESC");
      
      if (0 < rows.Length)
         fileStack = BuildCollapseList(dt, rows[0], type, ref collapsedName, ref dependentGuid, ref collapseFileGuid);
      else if (type == CollapseType.Weekly || type == CollapseType.Monthly)
         fileStack = BuildCollapseList(dt, dt.Rows[0], type, ref collapsedName, ref dependentGuid, ref collapseFileGuid);
      else if (type == CollapseType.Daily)
      {
        // Defaults to the latest file; BuildCollapseList overwrites it if called.
        collapseFileGuid = new Guid(guid.ToString());
        fileStack = new Stack();
        foreach (DataRow dr in dt.Rows)
        {
          string name = (string)dr["Name"];
          // The first already-collapsed row ends the scan; it is only taken in when it is a daily
          // and is the parent the pushed chain expects.
          if ((CollapseType)dr["Collapsed"] > CollapseType.None)
          {
            if (type == (CollapseType)dr["Collapsed"] && dependentGuid.Equals(new Guid((string)dr["FileGuid"])))
              fileStack = BuildCollapseList(dt, dt.Rows[0], type, ref collapsedName, ref dependentGuid, ref collapseFileGuid);
            break;
          }
          
          // Once a file is pushed, each later row must be its parent; the same FileGuid appearing
          // again is skipped, and any other guid means time order and chain differ.
          if (0 < fileStack.Count)
          {
            Guid fileGuid = new Guid((string)dr["FileGuid"]);
            if (latestGuid.Equals(fileGuid))
              continue;
            if (!dependentGuid.Equals(fileGuid))
            {
              dirWatch.log.Write("Build dependent list - create time order", true);
              fileStack = BuildCollapseList(dt, dt.Rows[0], type, ref collapsedName, ref dependentGuid, ref collapseFileGuid);
              break;
            }
          }
          // Only incremental names are pushed; dependentGuid moves to the pushed file's parent so
          // the next row can be checked against it.
          if (name.EndsWith(DirectoryWatch.IncrementalExt, true,CultureInfo.InvariantCulture))
          {
            fileStack.Push(name);
            dependentGuid = new Guid((string)dr["ParentGuid"]);
            latestGuid        = new Guid((string)dr["FileGuid"]);
          }
        }
      }
      // Logs the files in stack order, oldest first.
      if (0 < fileStack.Count)
      {
        dirWatch.log.Write(string.Format("Collapse files, type = {0}", ((int)type).ToString()), true);
        foreach (string file in fileStack)
        {
          dirWatch.log.Write(file, false);
        }
      }

      return fileStack;
    }

    /// <summary>
    /// Runs on the process output thread for each line. Lines are split on single spaces, and the
    /// first character of the fourth token selects the handling. Lines starting with "1" are logged
    /// only with detailed logging and not for sbset 100, "5" keeps the first error text only, and
    /// "6" is never logged; any other line is logged. Exceptions from malformed lines are logged as
    /// warnings so they do not leave the event handler.
    /// </summary>
    private void SbrunOutputHandler(object sendingProcess, DataReceivedEventArgs outLine)
    {
      // Collect the process output.
      if (!String.IsNullOrEmpty(outLine.Data))
      {
        try
        {
          string [] tokens = outLine.Data.Split(' ');
          bool logIt = true;
          if (tokens.Length > 4)
          {
            switch(tokens[3].Substring(0,1))
            {
              case "1":
                if (tokens[3].Equals("193")) // SP_NOTIFY_WRITE_CHECKSUM
                {
                  // Fifth token is the checksum; tokens from the sixth on are rejoined with single
                  // spaces, so a file name containing spaces survives the split.
                  sbrunMD5 = tokens[4];
                  if (6 < tokens.Length)
                  {
                    StringBuilder sb = new StringBuilder(tokens[5]);
                    for (int i= 6; i < tokens.Length; ++i)
                      sb.AppendFormat(" {0}",tokens[i]);
                    sbrunMD5Name = sb.ToString();
                  }
                  else
                    sbrunMD5Name = tokens[5];

                  if (sbrunMD5Name.ToLower().StartsWith(smbPrefix))
                    sbrunMD5Name = sbrunMD5Name.Remove(0, smbPrefix.Length);
                }
                else if (0 < detailedLogging)
                  logIt = !tokens[2].ToLower().Equals("sbset") || !tokens[3].Equals("100");
                else
                  logIt = false;

                break;

              case "5":
                if (string.IsNullOrEmpty(sbrunErrorMsg))
                {
                  // Error text runs from the first place the fifth token appears in the raw line
                  // to its end.
                  int dataIdx = outLine.Data.IndexOf(tokens[4]);
                  sbrunErrorMsg = outLine.Data.Substring(dataIdx);
                }
                break;

              case "6":
                logIt = false;
                break;
            }
          }

          if (logIt)
            dirWatch.log.Write(outLine.Data, false);
        }
        catch (Exception ex)
        {
          dirWatch.log.WriteWarning(string.Format("SbrunOutputHandler Exception: {0}", ex.Message));
        }
      }
    }

    /// <summary>
    /// Returns the child's exit code, or -1 when it never started or an exception came before the
    /// exit code was read. The stack is enumerated oldest first to build the quoted input list and
    /// output name. After a zero exit the header of the new image is read and the result is
    /// recorded in the set, database and verification list. Inputs are then marked, and an
    /// intermediate daily is removed once nothing depends on it. On failure any partial output file
    /// is deleted.
    /// </summary>
    private int PerformCollapse(Stack stk, CollapseType type, uint compression, uint encryption, string collapsedName, OdbcConnection conn)
    {
      int        ret = -1;
      string     inputFiles = null;
      string     outputFile = null;

      // Clears values left by a previous run, since SbrunOutputHandler only sets them when
      // matching lines arrive.
      sbrunErrorMsg   = "";
      sbrunMD5        = null;
      sbrunMD5Name    = null;

      try
      {
        currentSet.CheckForPassword(dirWatch.Keys,dirWatch.log);

        // Set on this service's own environment, from which the started child takes its
        // environment.
        Environment.SetEnvironmentVariable("SP_TMP_FILE_SUFFIX",DirectoryWatch.TmpFileExt);
        Environment.SetEnvironmentVariable("SP_ENGLISH_LOGS","1");
        Environment.SetEnvironmentVariable("SP_CONSOLIDATION_TYPE",((int)type).ToString());
        Environment.SetEnvironmentVariable("SP_WRITER_DO_CHECKSUM","1");

        // Build input files string
        foreach(string file in stk)
        {
          // Only the first (oldest) file is joined to WatchPath; the rest are passed as bare
          // names, and outputFile ends as the newest input's name.
          outputFile = file;
          if (null == inputFiles)
          {
            outputFile = Path.Combine(dirWatch.WatchPath,outputFile);
          }
          // quote the file name
          inputFiles += string.Format("\"{0}\" ",outputFile);
        }

        // Newest input, later checked by IsCollapseFile for duplicate removal.
        string     lastInput = outputFile;

        // append collapse type to output file name
        int        idx    = outputFile.IndexOf(DirectoryWatch.IncrementalExt);
        string     suffix = type == CollapseType.Daily   ? DirectoryWatch.collapseDailySuffix
                          : type == CollapseType.Weekly  ? DirectoryWatch.collapseWeeklySuffix
                          : DirectoryWatch.collapseMonthlySuffix;

        // Suffix goes before the first occurrence of IncrementalExt; if that is absent, idx is -1,
        // Insert throws and the outer catch returns -1.
        outputFile = outputFile.Insert(idx,suffix);
  
        // log comment
        string     cmt = string.Format("Directory - {0}\n",dirWatch.WatchPath);
        cmt          += string.Format("File name - {0}\n",outputFile);
        // A single input was already joined to WatchPath in the loop, so only multi-file output
        // needs the directory added here; cmt keeps the name without it.
        if (1 < stk.Count)
          outputFile = Path.Combine(dirWatch.WatchPath,outputFile);

        // Compression and encryption are written side by side after one dash, so compression 2 and
        // encryption 0 give "-20".
        string sbrunArgs    = string.Format("-mdn ( sbset -c {0} : sbcrypt -{1}{2} : sbfile -w \"{3}\" )",inputFiles,compression,encryption,outputFile);
        bool   startSuccess = false;

        // Checking stop and starting under the same lock means a stop request either prevents the
        // start or finds sbrun set.
        lock(dirWatch.stopLock)
        {
          if (!dirWatch.stop)
          {
            sbrun                       = new Process();
            sbrun.StartInfo.FileName    = Path.Combine(DirectoryWatch.InstallDir,"sbhard.exe");
            sbrun.StartInfo.UseShellExecute = false;

            sbrun.StartInfo.CreateNoWindow  = true;
            sbrun.StartInfo.RedirectStandardInput = true;
            sbrun.StartInfo.RedirectStandardOutput = true;
            sbrun.StartInfo.Arguments = sbrunArgs;

            sbrun.OutputDataReceived += new DataReceivedEventHandler(SbrunOutputHandler);
            startSuccess = sbrun.Start();
          }
        }

        if (startSuccess)
        {
          if (0 < detailedLogging)
             dirWatch.log.Write(sbrunArgs, false);

          inputStream  = sbrun.StandardInput;
          // Output events start only after this call; the parameterless WaitForExit below also
          // waits for redirected output to finish, so the checksum fields are filled before use.
          sbrun.BeginOutputReadLine();
                  
          // Wait for sbrun to exit so we can clean up.
          sbrun.WaitForExit();
          ret = sbrun.ExitCode;
          lock(dirWatch.stopLock)
          {
            // Released under the lock so anything reading Sbrun under it sees a live process or
            // null.
            sbrun.Close();
            sbrun = null;
          }

          dirWatch.log.Write(null, false);
          if (ret == 0)
          {
            dirWatch.log.WriteSuccess(cmt);

            // read the image file header to get the volume and set GUIDs, for database record
            SB_FILE_HEADER hdr = ImageFile.ReadHeader(outputFile,dirWatch);
            // When the header cannot be read, no record is written but ret stays 0.
            if(null != hdr)
            {
              // Write the md5 file
              ImageFile.WriteMD5File(sbrunMD5,sbrunMD5Name,null);

              string imageName = Path.GetFileName(outputFile);

              // update span set state
              currentSet.Update(imageName,hdr,type,false);

              // insert to database
              if(dirWatch.InsertFile(imageName,hdr,type,conn))
              {
                // mark for verfication
                dirWatch.verify.Add(imageName,hdr.VolumeGuid,null,hdr.LastInSpanSet,false);

                // Inputs consumed by a daily are marked intra daily, with collapsedName, so they
                // can be removed after the daily passes verification.
                if (CollapseType.Daily == type )
                {
                  // mark the files consumed in this collapse operation as intra daily,
                  // so that they can be removed after the daily verification is passed
                  policy.MarkFiles(stk,collapsedName,conn,Policy.IntraDailyMark);
                }

                if (File.Exists(outputFile))
                {
                  // delete the intermediate daily that was created for this
                  // collapse operation, as we now have a daily that incorporates all the files
                  // in the directory, for that day.
                  if(null != collapsedName)
                  {
                    // Looks up the intermediate daily's guid, then counts rows with Collapsed>=0
                    // that still name it as parent; the file is deleted only when that count is
                    // zero.
                    string sql = string.Format("SELECT FileGuid FROM {0} WHERE DirectoryID={1} AND Name=?", DirectoryWatch.fileTable, dirWatch.Id);
                    OdbcCommand cmd       = new OdbcCommand(sql,conn);
                    cmd.Parameters.Add("@Name", OdbcType.Text).Value = collapsedName;
                    object      oFileGuid = cmd.ExecuteScalar();
                    try
                    {
                      if (oFileGuid  != null)
                      {
                        cmd.CommandText       = string.Format("SELECT COUNT(*) FROM {0} WHERE DirectoryID={1} AND ParentGuid=? AND Collapsed>=0",DirectoryWatch.fileTable,dirWatch.Id);
                        cmd.Parameters.Clear();
                        cmd.Parameters.Add("@ParentGuid", OdbcType.Text).Value = oFileGuid.ToString();
                        int count             = (int)cmd.ExecuteScalar();
                        if (0 == count)
                        {
                          // no other image files depend upon this anymore, so it is safe to remove
                          string delFile = Path.Combine(dirWatch.WatchPath,collapsedName);
                          try
                          {
                            File.Delete(delFile);

                            dirWatch.log.Write(string.Format("Removed intermediate daily collapse {0}",collapsedName),true);
                          }
                          catch (Exception ex)
                          {
                            dirWatch.log.Write(string.Format("Remove {0} failed: {1}", collapsedName, ex.Message),true);
                            // mark it so that cleanup can remove it
                            Stack names = new Stack();
                            names.Push(collapsedName);
                            policy.MarkFiles(names,null,conn,Policy.CollapsedMark);
                          }
                          // The image's MD5 sidecar is removed whether or not the image delete
                          // succeeded.
                          string md5File = Path.ChangeExtension(delFile,DirectoryWatch.MD5FileExt);
                          if (File.Exists(md5File))
                          {
                            try
                            {
                              File.Delete(md5File);
                            }
                            catch (Exception ex)
                            {
                              dirWatch.log.Write(string.Format("Unable to remove {0}: {1}", md5File, ex.Message), true);
                            }
                          }
                        }
                      }
                      else
                        throw new Exception("no database entry");
                    }
                    catch (Exception ex)
                    {
                      dirWatch.log.Write(string.Format("Unable to remove {0}: {1}", collapsedName, ex.Message),true);
                    }
                  }

                  // When the newest input is itself a collapse file and duplicates are not kept,
                  // it is superseded by the new output and marked for cleanup; GetFileName strips
                  // a path if lastInput had one.
                  if (!keepDuplicates && dirWatch.IsCollapseFile(lastInput))
                  {
                    // mark it so that cleanup can remove it
                    Stack names = new Stack();
                    names.Push(Path.GetFileName(lastInput));
                    policy.MarkFiles(names,null,conn,Policy.CollapsedMark);
                  }
                }
              }
            }
          }
        }
        else if (!dirWatch.stop)
        {
          sbrunErrorMsg = "Process start error";
          dirWatch.log.Write(sbrunErrorMsg, true);
        }

        if (ret != 0)
        {
          // The sbrun command has failed to update an image file.
          // log the failure
          bool canceled = false;
          // An empty message with stop set means the collapse was canceled rather than failed.
          if (string.IsNullOrEmpty(sbrunErrorMsg))
          {
            if (dirWatch.stop)
              canceled = true;
            else
            {
              sbrunErrorMsg = string.Format("sbrun error code - {0}\n", ret.ToString());
              dirWatch.log.Write(sbrunErrorMsg, true);
            }
          }

          if (canceled)
          {
            dirWatch.log.WriteWarning(cmt + "\nCollapse canceled due to stop message");
          }
          else
          {
            dirWatch.log.WriteFailure(cmt + "\n" + sbrunErrorMsg);
          }
          
          // delete the output file, we don't need it anymore
          if (File.Exists(outputFile))
          {
            dirWatch.log.Write(string.Format("deleting output file {0}", outputFile), true);
            File.Delete(outputFile);
          }
        }
      }
      catch (Exception ex)
      {
        // ret keeps the value it had reached, so an exception after a zero exit code still returns
        // 0.
        dirWatch.log.WriteException(string.Format("PerformCollapse Exception: {0}", ex.Message));
      }

      return ret;
    }

    /// <summary>
    /// Returns true when there is nothing to collapse; count receives the number of files found.
    /// The collapse runs only after VerifyChain accepts the dependent image, and verification is
    /// requested only for the current run with verification enabled.
    /// </summary>
    private bool HandleCollapse(DataTable dt, CollapseType type, OdbcConnection conn, ref int count, ref Guid collapseFileGuid, bool current)
    {
      bool success = true;

      string     collapsedName = null;
      Guid       dependentGuid = Guid.Empty;

      Stack fileStack = GetCollapseFiles(dt, type, ref collapsedName, ref dependentGuid, ref collapseFileGuid);
      count = fileStack.Count;
      if (0 < count)
      {
        success = dirWatch.verify.VerifyChain(dependentGuid, currentSet, conn, type, current && dirWatch.verify.DoVerify);
        if (success)
        {
          success = PerformCollapse(fileStack, type, currentSet.Compression, currentSet.Encryption, collapsedName, conn) == 0;
        }
      }
      return success;
    }

    /// <summary>
    /// Back-fills the daily collapse for the day before endDate, covering endDate minus one day up
    /// to endDate, with both bounds converted to local time. It passes current as false, so no
    /// verification is requested, and its count and latest guid are discarded. Errors are logged
    /// and not returned.
    /// </summary>
    private void PreviousDailyCollapse(DateTime endDate, string setGuid, OdbcConnection conn)
    {     
      try
      {
        // do the daily image collapses
        DataSet             ds          = new DataSet();
        OdbcDataAdapter     adapt = new OdbcDataAdapter();

        // Newest-first ordering is what GetCollapseFiles relies on; rows with negative Collapsed
        // are left out.
        string sql = string.Format("SELECT * FROM {0} WHERE DirectoryID={1} AND SetGuid=? AND Collapsed>=0 AND CreateTime>=? AND CreateTime<? AND Name LIKE '%.spi' ORDER BY CreateTime DESC, Collapsed DESC",
                                    DirectoryWatch.fileTable, dirWatch.Id);
        adapt.SelectCommand = new OdbcCommand(sql);
        adapt.SelectCommand.Connection = conn;

        adapt.SelectCommand.Parameters.Add("@SetGuid", OdbcType.Text);
        adapt.SelectCommand.Parameters.Add("@StartTime", OdbcType.DateTime);
        adapt.SelectCommand.Parameters.Add("@StopTime", OdbcType.DateTime);
        adapt.SelectCommand.Parameters["@StartTime"].Value = TimeZone.CurrentTimeZone.ToLocalTime(endDate.AddDays(-1));
        adapt.SelectCommand.Parameters["@StopTime"].Value = TimeZone.CurrentTimeZone.ToLocalTime(endDate);
        adapt.SelectCommand.Parameters["@SetGuid"].Value = setGuid;

        adapt.Fill(ds);

        if (!dirWatch.stop && 0 < ds.Tables.Count && 0 < ds.Tables[0].Rows.Count)
        {
          // intiailize count to zero because we are doing a daily collapse while back filling, the daily is already complete.
          int count = 0;
          Guid latest = Guid.Empty;
          HandleCollapse(ds.Tables[0], CollapseType.Daily, conn, ref count, ref latest, false);
        }
      }
      catch (Exception ex)
      {
        dirWatch.log.WriteException(string.Format("PreviousDailyCollapse Exception: {0}", ex.Message));
      }
    }

    /// <summary>
    /// For each image set, queries that set's files created in the day starting at startDate. It
    /// collapses them as a daily, then runs policy work. In current mode HasCollapseTime decides
    /// whether a set is due and returns a day shift in adj. When not resynchronized, an adj of -1
    /// back-fills the previous day but keeps today's window, and any other non-zero adj shifts the
    /// window. When resynchronized the set is never skipped; with adj -1 the window moves back a
    /// day and PreviousDailyCollapse also runs for startDate minus one.
    /// </summary>
    public bool DailyCollapse(DateTime startDate, bool current, OdbcConnection conn, bool resynchronized)
    {
      bool             success = true;
      DataSet          ds      = new DataSet();
      OdbcDataAdapter  adapt   = new OdbcDataAdapter();
      DateTime         st      = TimeZone.CurrentTimeZone.ToLocalTime(startDate);
      DateTime         et      = TimeZone.CurrentTimeZone.ToLocalTime(startDate.AddDays(1));
      string sql               = String.Format("SELECT * FROM {0} WHERE DirectoryID={1} AND SetGuid=? AND Collapsed>=0 AND CreateTime>=? AND CreateTime<? AND Name LIKE '%.spi' ORDER BY CreateTime DESC, Collapsed DESC",
                                  DirectoryWatch.fileTable, dirWatch.Id);
      adapt.SelectCommand            = new OdbcCommand(sql);
      adapt.SelectCommand.Connection = conn;
      adapt.SelectCommand.Parameters.Add("@SetGuid", OdbcType.Text);
      adapt.SelectCommand.Parameters.Add("@StartTime", OdbcType.DateTime);
      adapt.SelectCommand.Parameters.Add("@StopTime", OdbcType.DateTime);

      foreach (DictionaryEntry de in dirWatch.imageSets.Sets)
      {
        try
        {
          // Reset for every set because a previous set may have shifted the window.
          adapt.SelectCommand.Parameters["@StartTime"].Value = st;
          adapt.SelectCommand.Parameters["@StopTime"].Value = et;
          currentSet = (ImageSet)de.Value;
          if (current)
          {
            int adj = 0;
            if (!resynchronized && !currentSet.HasCollapseTime(CollapseType.Daily,st,dirWatch.log, out adj))
              continue;
            if (0 != adj)
            {
              if (!resynchronized && -1 == adj)
              {
                PreviousDailyCollapse(startDate,de.Key.ToString(),conn);
                // we need to do the regular daily collapse if this is a back fill
              }
              else
              {
                adapt.SelectCommand.Parameters["@StartTime"].Value = st.AddDays(adj);
                adapt.SelectCommand.Parameters["@StopTime"].Value  = et.AddDays(adj);
              }
            }

            if (resynchronized)
            {
              // in resynchonized mode, we need to back fill the daily
              PreviousDailyCollapse(startDate.AddDays(adj),de.Key.ToString(),conn);
            }
          }
            
          // One DataSet is reused across sets, so it is cleared before each fill.
          ds.Clear();
          adapt.SelectCommand.Parameters["@SetGuid"].Value = de.Key.ToString();

          adapt.Fill(ds);

          int          count = 0;
          Guid         latest = Guid.Empty;
          if (!dirWatch.stop && 0 < ds.Tables.Count && 0 < ds.Tables[0].Rows.Count)
          {
            // success is only reassigned for sets that have rows, so the value returned is from
            // the last set that had rows.
            success = HandleCollapse(ds.Tables[0], CollapseType.Daily, conn, ref count, ref latest, current);
          }

          if (success)
          {
            // Update earliest create time for set
            if (current)
            {
              // latest is the guid of the newest file in the collapsed chain; the create time of
              // its uncollapsed child becomes the set's earliest create time. It is
              // DateTime.MaxValue when no child exists, and DateTime.MinValue if the value does
              // not parse.
              if (Guid.Empty != latest)
              {
                DateTime latestTime = DateTime.MaxValue;
                sql = string.Format("SELECT CreateTime FROM {0} WHERE DirectoryID={1} AND SetGuid=? AND ParentGuid=? AND Collapsed=0",
                                    DirectoryWatch.fileTable, dirWatch.Id);
                OdbcCommand cmd= new OdbcCommand(sql);
                cmd.Connection = conn;
                cmd.Parameters.Add("@SetGuid",OdbcType.Text).Value = currentSet.SetGuid.ToString();
                cmd.Parameters.Add("@ParentGuid",OdbcType.Text).Value = latest.ToString();
                object oTime = cmd.ExecuteScalar();
                if (null != oTime)
                  DateTime.TryParse(oTime.ToString(),out latestTime);

                currentSet.EarliestCreateTime = latestTime;
              }
            }
            else if (1 < count)
            {
              // The daily count needs to be 2 or more for the base to be cleaned up.
              // When successful remove any unreferenced bases and daily's marked for cleanup.
              policy.Enforce(currentSet,startDate,conn,false);
            }
          }
        }
        catch (Exception ex)
        {
          dirWatch.log.WriteException(string.Format("CollapseDaily Exception: {0}", ex.Message));
        }
      }

      // when everything is good, do some cleanup maintenence
      if (current)
      {
        dirWatch.log.Write("Enforce cleanup policy",true);
        foreach (DictionaryEntry de in dirWatch.imageSets.Sets)
        {
          ImageSet set = (ImageSet)de.Value;

          // mark files that no longer apply due to retentions policy
          policy.Enforce(set,startDate,conn,true);

          // cleanup any unnecessary images
          policy.Cleanup(set,CollapseType.None,conn,false);
          policy.Cleanup(set,CollapseType.Daily,conn,false);
          policy.Cleanup(set,CollapseType.Weekly,conn,true);
        }
      }
      return success;
    }

    /// <summary>
    /// Collapses, for each set, the images already collapsed at some level and created before date
    /// into a weekly or monthly image; there is no lower time bound. PostCollapse runs for each set
    /// that succeeded or had no rows, but not for sets skipped as not due or stopped by an
    /// exception. Afterwards a failure in any set sets imageSets.AnyFailure, which is never cleared
    /// here, and the schedule's next start is set from it.
    /// </summary>
    public void WeeklyOrMonthlyCollapse(DateTime date, CollapseType type, bool current, OdbcConnection conn)
    {
      bool             failure = false;
      DataSet          ds      = new DataSet();
      OdbcDataAdapter  adapt   = new OdbcDataAdapter();
      string           sql     = null;

      DateTime sd =  TimeZone.CurrentTimeZone.ToLocalTime(date);

      sql  = string.Format("SELECT * FROM {0} WHERE DirectoryID={1} AND SetGuid=? AND Collapsed>0", 
                            DirectoryWatch.fileTable, dirWatch.Id);
      // Collapsed>0 restricts the input to images that are already collapse results, never plain
      // incrementals.
      sql += " AND CreateTime<? AND Name LIKE '%.spi' ORDER BY CreateTime DESC, Collapsed DESC";

      adapt.SelectCommand            = new OdbcCommand(sql);
      adapt.SelectCommand.Connection = conn;
      adapt.SelectCommand.Parameters.Add("@SetGuid", OdbcType.Text);
      adapt.SelectCommand.Parameters.Add("@StopTime", OdbcType.DateTime);

      foreach (DictionaryEntry de in dirWatch.imageSets.Sets)
      {
        try
        {
          adapt.SelectCommand.Parameters["@StopTime"].Value = sd;
          currentSet = (ImageSet)de.Value;
          if (current)
          {
            int adj = 0;
            // Sets not due are skipped entirely; a non-zero adj shifts the upper time bound by
            // that many days.
            if (!currentSet.HasCollapseTime(type,sd,dirWatch.log,out adj))
              continue;
            if (0 != adj)
            {
              dirWatch.log.Write("Adjust days: " + adj.ToString(),true);
              adapt.SelectCommand.Parameters["@StopTime"].Value = sd.AddDays(adj);
            }
          }
            
          ds.Clear();
          adapt.SelectCommand.Parameters["@SetGuid"].Value = de.Key.ToString();

          adapt.Fill(ds);

          int          count = 0;
          Guid         latest = Guid.Empty;
          bool success = true;
          if (!dirWatch.stop && 0 < ds.Tables.Count && 0 < ds.Tables[0].Rows.Count)
          {
            success = HandleCollapse(ds.Tables[0], type, conn, ref count, ref latest, current);
            if (!success)
              failure = true;
          }
          
          if (success)
            currentSet.PostCollapse(type);
        }
        catch (Exception ex)
        {
          dirWatch.log.WriteException(string.Format("WeeklyOrMonthlyCollapse Exception: {0}", ex.Message));
        }
      }

      // Only Weekly and Monthly update the schedule; any other type leaves it untouched.
      switch(type)
      {
        case CollapseType.Weekly:
          if (failure)
            dirWatch.imageSets.AnyFailure = true;
          dirWatch.schedule.SetWeeklyStart(dirWatch.KeyName,dirWatch.imageSets.AnyFailure);
          break;

        case CollapseType.Monthly:
          if (failure)
            dirWatch.imageSets.AnyFailure = true;
          dirWatch.schedule.SetMonthlyStart(dirWatch.KeyName,dirWatch.imageSets.AnyFailure);
          break;

        default:
          break;
      }
    }

  }
}
