/*
 * Runs the image manager as a Windows service. The constructor builds one ImageManagerState tied
 * to this service. OnStart runs that state's ThreadProc on a new thread, and OnStop asks the state
 * to stop and waits for its watch threads. The registry names declared here are shared with
 * ImageManagerState and DirectoryWatch, which keep one subkey per policy under WatchesKey. Event
 * log writes from any thread pass through one lock.
 */
using System;
using System.Threading;
using System.Runtime.Serialization.Formatters;
using System.Diagnostics;
using Microsoft.Win32;
using System.ServiceProcess;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;

namespace SybeVan.ImageManager
{
	public class ImageManagerSrvc : System.ServiceProcess.ServiceBase
	{
		/// <summary>
		/// Relative to HKEY_LOCAL_MACHINE. ImageManagerState keeps one subkey per policy under
		/// WatchesKey, named by the policy GUID in braces.
		/// </summary>
		public static readonly string ServiceKey = @"System\CurrentControlSet\Services\SybeVan Image Manager";
		public static readonly string ParametersKey = ServiceKey + @"\Parameters";
		public static readonly string WatchesKey = ParametersKey + @"\Watches";

		// survive service restart
		public static readonly string dailyStartKey = "DailyStart";
		/// <summary>
		/// These are value names under each policy's subkey, written by AddDirectoryWatch and
		/// EditDirectoryWatch. Boolean settings are stored as 1 or 0.
		/// </summary>
		public static readonly string retainKey = "KeepDays";
		public static readonly string retainCDKey = "KeepDaysCollapseDaily";
		public static readonly string retainCWKey = "KeepDaysCollapseWeekly";
		public static readonly string actionKey = "PolicyAction";
		public static readonly string movePathKey = "MovePath";
		public static readonly string loggingKey = "DetailedLogging";
		public static readonly string keepDuplicatesKey = "KeepDuplicates";
		public static readonly string collapseKey = "Collapse";
		public static readonly string verifyKey = "Verify";
		public static readonly string verifyDaysKey = "VerifyDays";
		public static readonly string versionKey = "Version";

		/// <summary>
		/// Serializes EventLog.WriteEntry, because WriteEventLog is called from the start-up
		/// thread, the stop path and remoting calls in ImageManagerState.
		/// </summary>
		private object eventLogLock;

		private System.ComponentModel.IContainer components;

		public ImageManagerState imageManagerState;

		public ImageManagerSrvc()
		{
			// This call is required by the Component Designer.
			InitializeComponent();

			this.imageManagerState = new ImageManagerState(this);
			this.eventLogLock = new Object();
		}


		protected override void OnStart(string[] args)
		{
			try
			{
				// ThreadProc registers remoting, loads and syncs every saved watch, and only then
				// starts threads. Running it on its own thread lets OnStart return without waiting
				// for that work.
				ThreadStart ts = new ThreadStart(this.imageManagerState.ThreadProc);
				Thread threadObj = new Thread(ts);
				threadObj.Start();
			}
			catch (Exception ex)
			{
				this.WriteEventLog(String.Format(@"OnStart Exception: {0}", ex.Message), EventLogEntryType.Error);
			}
		}

		protected override void OnStop()
		{
			try
			{
				// Sets the state's stop flag, signals each valid watch and joins its four threads,
				// so this call returns only after they have ended.
				this.imageManagerState.Stop();
				this.WriteEventLog(@"Watch threads terminated.", EventLogEntryType.Information);
			}
			catch (Exception ex)
			{
				this.WriteEventLog(String.Format(@"OnStop Exception: {0}", ex.Message), EventLogEntryType.Error);
			}
		}

		/// <summary>
		/// Used as the event ID. The two-argument WriteEventLog always passes Information, whatever
		/// the entry type.
		/// </summary>
		public enum EventLogID
		{
			None = 0,
			Exception = 1,
			Warning = 2,
			Information = 4,
			Success = 1120,
            Failure = 1121
		}

		public void WriteEventLog(string str, EventLogEntryType typ)
		{
			WriteEventLog(str, typ, EventLogID.Information);
		}

		public void WriteEventLog(string str, EventLogEntryType typ, EventLogID id)
		{
			lock(this.eventLogLock)
			{
				try
				{
					// Event log failures are swallowed, so a logging call never throws into the
					// caller.
					EventLog.WriteEntry(str, typ, (Int32)id);
				}
				catch (Exception ) {}
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			// 
			// ImageManagerSrvc
			// 
			this.CanPauseAndContinue = true;
			this.CanShutdown = true;
			this.ServiceName = @"SybeVan Image Manager";

		}
		#endregion
    }
}
