// Stands in for the agent's services of one managed folder (imaging, verification, consolidation, retention,
// replication, HeadStart). Snapshots are the *.spf/*.spi image files in the folder, read through the imaging-engine
// stand-in's header (../sbhard/StandInImage.cs); one snapshot set is the images of all volumes that share a name
// after the volume prefix (C_VOL-b001-i002.spi and D_VOL-b001-i002.spi). Policies, failures, targets and jobs are
// kept for the run; members nothing in the client calls throw NotSupportedException.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using ImagingStandIn;
using SybeVan.ImageManager.Interface;

namespace SybeVan.ImageManager.AgentStandIn
{
    public class FolderServices : MarshalByRefObject, IVolumeImagingService3, IVerificationService3, IConsolidationService,
        IRetentionService, IReplicationService, IHeadStartService2
    {
        readonly object m_lock = new object();
        readonly Agent m_agent;
        ManagedFolder m_folder;
        VerificationPolicy m_verificationPolicy;
        DateTime m_verificationSuccessTime;
        readonly List<VerificationFailure> m_verificationFailures = new List<VerificationFailure>();
        ConsolidationPolicy m_consolidationPolicy;
        DateTime m_consolidationSuccessTime;
        string m_consolidationSuccessMessage = string.Empty;
        readonly List<ConsolidationFailure> m_consolidationFailures = new List<ConsolidationFailure>();
        /// <summary>Null while the agent's retention policy applies to the folder.</summary>
        RetentionPolicy m_retentionPolicy;
        readonly List<RetentionIssue> m_retentionIssues = new List<RetentionIssue>();
        readonly List<ReplicationTarget> m_targets = new List<ReplicationTarget>();
        readonly List<HeadStartJob> m_jobs = new List<HeadStartJob>();
        readonly Dictionary<Guid, List<HeadStartTarget>> m_jobTargets = new Dictionary<Guid, List<HeadStartTarget>>();

        public FolderServices(Agent agent, ManagedFolder folder)
        {
            m_agent = agent;
            Folder = folder;
            m_verificationPolicy = new VerificationPolicy(this);
            m_consolidationPolicy = new ConsolidationPolicy(this);
        }

        public override object InitializeLifetimeService() { return null; }

        public IAgent Agent { get { return m_agent; } }
        public Guid FolderId { get { return Folder.Id; } }

        public ManagedFolder Folder
        {
            get { lock (m_lock) return m_folder; }
            set { lock (m_lock) { value.Agent = m_agent; m_folder = value; } }
        }

        /// <summary>Brings the folder's state, image count and space figures up to date from the disk.</summary>
        public ManagedFolder Refresh()
        {
            ManagedFolder folder = Folder;
            List<Image> images = ScanImages();
            folder.State = Directory.Exists(folder.Path) ? FolderState.Active : FolderState.Offline;
            folder.ImageFileCount = images.Count;
            folder.FolderUsedSpaceMB = images.Sum(i => i.SizeMB);
            DriveInfo drive = DriveInfo.GetDrives()
                .Where(d => folder.Path.StartsWith(d.Name, StringComparison.OrdinalIgnoreCase) && d.IsReady)
                .OrderByDescending(d => d.Name.Length).FirstOrDefault();
            if (drive != null)
            {
                folder.VolumeCapacityMB = drive.TotalSize / 1048576.0;
                folder.VolumeFreeSpaceMB = drive.AvailableFreeSpace / 1048576.0;
            }
            return folder;
        }

        #region Image files
        class Image
        {
            public string FullPath, Name, Comment;
            public DateTime Time;
            public Guid FileId, ChainId, Parent;
            public bool Encrypted, Damaged;
            public double SizeMB;
        }

        List<Image> ScanImages()
        {
            List<Image> images = new List<Image>();
            if (!Directory.Exists(Folder.Path))
                return images;
            foreach (string file in Directory.GetFiles(Folder.Path))
            {
                string extension = Path.GetExtension(file).ToLowerInvariant();
                if (extension != ".spf" && extension != ".spi")
                    continue;
                FileInfo info = new FileInfo(file);
                Image image = new Image { FullPath = file, Name = info.Name, Time = info.LastWriteTime, SizeMB = info.Length / 1048576.0 };
                try
                {
                    StandInImage header = StandInImage.Read(file);
                    image.Time = header.CreationTime;
                    image.FileId = header.FileGuid;
                    image.ChainId = header.FileSetGuid;
                    image.Parent = header.DependentFileGuid;
                    image.Encrypted = header.EncryptionOptions != 0;
                    image.Comment = header.Comment;
                }
                catch (Exception e) when (e is IOException || e is InvalidDataException || e is UnauthorizedAccessException)
                {
                    image.Damaged = true;
                    image.FileId = NameGuid(image.Name);
                }
                images.Add(image);
            }
            return images;
        }

        List<VolumeSnapshotSet> ScanSnapshotSets()
        {
            List<VolumeSnapshotSet> sets = new List<VolumeSnapshotSet>();
            foreach (IGrouping<string, Image> group in ScanImages().GroupBy(i => SetKey(i.Name), StringComparer.OrdinalIgnoreCase))
            {
                List<Image> images = group.ToList();
                VolumeSnapshotSet set = new VolumeSnapshotSet(this);
                if (images.Count > 1)
                    set.Id = NameGuid(Folder.Id + group.Key);
                set.FileId = images[0].FileId;
                set.ComputerName = Folder.ImagedComputer;
                set.SnapshotTime = images.Min(i => i.Time);
                set.Comments = images[0].Comment;
                set.IsDamaged = images.Any(i => i.Damaged);
                set.Snapshots = images.Select(i => new VolumeSnapshot(this, set)
                {
                    Filename = i.Name,
                    Volume = i.Name[0],
                    FileSizeMB = i.SizeMB,
                    SnapshotTime = i.Time,
                    FileId = i.FileId,
                    ChainId = i.ChainId,
                    Comments = i.Comment,
                    IsEncrypted = i.Encrypted,
                    IsDamaged = i.Damaged,
                    CollapseType = CollapseTypeOf(i.Name),
                    CreationMethod = CollapseTypeOf(i.Name) == CollapseType.None ? CreationMethod.Unlocked : CreationMethod.Collapse
                }).ToList();
                sets.Add(set);
            }
            return sets;
        }

        /// <summary>The name after the volume prefix: "C_VOL-b001-i002.spi" gives "-b001-i002.spi".</summary>
        static string SetKey(string name)
        {
            int dash = name.IndexOf('-');
            return dash < 0 ? name : name.Substring(dash);
        }

        static CollapseType CollapseTypeOf(string name)
        {
            string stem = Path.GetFileNameWithoutExtension(name).ToLowerInvariant();
            return stem.EndsWith("-cm") ? CollapseType.Monthly
                : stem.EndsWith("-cw") ? CollapseType.Weekly
                : stem.EndsWith("-cd") ? CollapseType.Daily
                : CollapseType.None;
        }

        static Guid NameGuid(string name)
        {
            using (MD5 md5 = MD5.Create())
                return new Guid(md5.ComputeHash(Encoding.UTF8.GetBytes(name.ToLowerInvariant())));
        }

        Image FindImage(List<Image> images, VolumeSnapshot snapshot)
        {
            Image image = images.Find(i => string.Equals(i.Name, snapshot.Filename, StringComparison.OrdinalIgnoreCase));
            if (image == null)
                throw new FileNotFoundException("The image file is not in the folder.", snapshot.Filename);
            return image;
        }

        VolumeSnapshot ToSnapshot(Image image)
        {
            return ScanSnapshotSets().SelectMany(s => s.Snapshots).First(s => s.Filename == image.Name);
        }

        /// <summary>The image and the images it depends on, from the full image on.</summary>
        List<Image> Chain(List<Image> images, VolumeSnapshot snapshot)
        {
            List<Image> chain = new List<Image> { FindImage(images, snapshot) };
            for (Image parent; chain[0].Parent != Guid.Empty && (parent = images.Find(i => i.FileId == chain[0].Parent)) != null; )
                chain.Insert(0, parent);
            return chain;
        }
        #endregion

        #region IVolumeImagingService3
        public DateTime LatestBackupTime
        {
            get
            {
                List<Image> images = ScanImages();
                return images.Count == 0 ? DateTime.MinValue : images.Max(i => i.Time);
            }
        }

        public bool IsSuccessfulOn(DateTime date)
        {
            return FindAllSnapshotSetsOn(date).Any(s => !s.IsDamaged);
        }

        public List<VolumeSnapshotSet> FindAllSnapshotSetsOn(DateTime date)
        {
            return ScanSnapshotSets().FindAll(s => s.SnapshotTime.Date == date.Date);
        }

        public List<VolumeSnapshotSet> FindAllSnapshotSetsInRange(DateTime startDate, DateTime endDate)
        {
            return ScanSnapshotSets().FindAll(s => s.SnapshotTime.Date >= startDate.Date && s.SnapshotTime.Date <= endDate.Date);
        }

        public List<VolumeSnapshot> FindAllSnapshots(VolumeSnapshotSet set)
        {
            VolumeSnapshotSet found = ScanSnapshotSets().Find(s => s.Id == set.Id);
            return found == null ? new List<VolumeSnapshot>() : found.Snapshots;
        }

        public VolumeSnapshotSet FindSnapshotSet(Guid id, bool isSingleVolumeSet) { throw new NotSupportedException(); }

        /// <summary>Deletes the image file.</summary>
        public void Remove(VolumeSnapshot snapshot)
        {
            File.Delete(FindImage(ScanImages(), snapshot).FullPath);
        }

        public List<VolumeSnapshot> GetShortestPath(VolumeSnapshot snapshot)
        {
            return Chain(ScanImages(), snapshot).Select(ToSnapshot).ToList();
        }

        /// <summary>Images of the same chain, not newer than the snapshot, that its path does not need.</summary>
        public List<VolumeSnapshot> GetRedundantImages(VolumeSnapshot snapshot)
        {
            List<Image> images = ScanImages();
            List<Image> chain = Chain(images, snapshot);
            Image last = chain[chain.Count - 1];
            return images.Where(i => i.ChainId == last.ChainId && i.Time <= last.Time && !chain.Contains(i)).Select(ToSnapshot).ToList();
        }

        public List<VolumeSnapshot> RemoveImagesNotInTheShortestPath(VolumeSnapshot snapshot, ref List<string> errorList)
        {
            throw new NotSupportedException();
        }

        /// <summary>True when no image depends on this one.</summary>
        public bool IsLatestConnectedImage(VolumeSnapshot snapshot)
        {
            List<Image> images = ScanImages();
            Image image = FindImage(images, snapshot);
            return !images.Any(i => i.Parent == image.FileId);
        }
        #endregion

        #region IVerificationService3
        VerificationPolicy IVerificationService.Policy { get { lock (m_lock) return m_verificationPolicy; } }
        DateTime IVerificationService.LastSuccessTime { get { lock (m_lock) return m_verificationSuccessTime; } }
        List<VerificationFailure> IVerificationService.Failures { get { lock (m_lock) return m_verificationFailures.ToList(); } }
        public string LastSuccessfulFile { get { throw new NotSupportedException(); } }

        void IVerificationService.Update(VerificationPolicy policy)
        {
            lock (m_lock) m_verificationPolicy = policy;
        }

        public void Repair(VerificationFailure failure) { throw new NotSupportedException(); }
        public List<VerificationStatus> GetStatus(List<VolumeSnapshot> snapshots) { throw new NotSupportedException(); }

        public void VerifyChain(VolumeSnapshot snapshot)
        {
            VerifyImages(GetShortestPath(snapshot));
        }

        /// <summary>Checks each image's payload against the MD5 its header holds; a mismatch is a failure.</summary>
        public void VerifyImages(List<VolumeSnapshot> snapshots)
        {
            List<Image> images = ScanImages();
            foreach (VolumeSnapshot snapshot in snapshots)
            {
                string reason = null;
                try
                {
                    Image image = FindImage(images, snapshot);
                    if (!StandInImage.Read(image.FullPath).PayloadIsSound(image.FullPath, null))
                        reason = "The image data does not match its checksum.";
                }
                catch (Exception e)
                {
                    reason = e.Message;
                }
                lock (m_lock)
                {
                    m_verificationFailures.RemoveAll(f => f.Snapshot.Filename == snapshot.Filename);
                    if (reason == null)
                        m_verificationSuccessTime = DateTime.Now;
                    else
                        m_verificationFailures.Add(new VerificationFailure(this)
                        {
                            Reason = reason,
                            FailureTime = DateTime.Now,
                            LastSuccessTime = m_verificationSuccessTime,
                            Snapshot = snapshot
                        });
                }
            }
        }
        #endregion

        #region IConsolidationService
        ConsolidationPolicy IConsolidationService.Policy { get { lock (m_lock) return m_consolidationPolicy; } }
        DateTime IConsolidationService.LastSuccessTime { get { lock (m_lock) return m_consolidationSuccessTime; } }
        string IConsolidationService.LastSuccessMessage { get { lock (m_lock) return m_consolidationSuccessMessage; } }
        List<ConsolidationFailure> IConsolidationService.Failures { get { lock (m_lock) return m_consolidationFailures.ToList(); } }

        void IConsolidationService.Update(ConsolidationPolicy policy)
        {
            lock (m_lock) m_consolidationPolicy = policy;
        }
        #endregion

        #region IRetentionService
        RetentionPolicy IRetentionService.Policy { get { lock (m_lock) return m_retentionPolicy; } }
        List<RetentionIssue> IRetentionService.Issues { get { lock (m_lock) return m_retentionIssues.ToList(); } }

        /// <summary>Null puts the folder back on the agent's retention policy.</summary>
        void IRetentionService.Update(RetentionPolicy policy)
        {
            lock (m_lock) m_retentionPolicy = policy;
        }
        #endregion

        #region IReplicationService
        public List<ReplicationTarget> Targets
        {
            get
            {
                lock (m_lock)
                {
                    m_targets.ForEach(t => t.Service = this);
                    return m_targets.ToList();
                }
            }
        }

        public bool Exists(Guid targetId) { throw new NotSupportedException(); }

        public Guid Add(ReplicationTarget target)
        {
            lock (m_lock)
            {
                target.Id = Guid.NewGuid();
                m_targets.Add(target);
                return target.Id;
            }
        }

        public void Remove(Guid targetId)
        {
            lock (m_lock) m_targets.RemoveAll(t => t.Id == targetId);
        }

        public void Update(ReplicationTarget target)
        {
            lock (m_lock) m_targets[IndexOf(m_targets.FindIndex(t => t.Id == target.Id), target.Id)] = target;
        }

        /// <summary>The folder's image files not yet at the target's path are its queue.</summary>
        public ReplicationTargetStatus GetStatus(Guid targetId)
        {
            ReplicationTarget target;
            lock (m_lock) target = m_targets[IndexOf(m_targets.FindIndex(t => t.Id == targetId), targetId)];
            List<QueuedFile> queued = ScanImages()
                .Where(i => !File.Exists(Path.Combine(target.FullPath, i.Name)))
                .Select(i => new QueuedFile { Name = i.Name, SizeMB = (ulong)Math.Ceiling(i.SizeMB) }).ToList();
            string text = !target.IsEnabled ? "Disabled" : queued.Count == 0 ? "Up to date" : string.Format("{0} files queued", queued.Count);
            return new ReplicationTargetStatus(text, queued);
        }

        static int IndexOf(int index, Guid id)
        {
            if (index < 0)
                throw new ArgumentException("Not found: " + id);
            return index;
        }
        #endregion

        #region IHeadStartService2
        HeadStartJob Copy(HeadStartJob job)
        {
            return new HeadStartJob(this)
            {
                Id = job.Id,
                Name = job.Name,
                Path = job.Path,
                Destination = job.Destination,
                Type = job.Type,
                State = job.State,
                IsEnabled = job.IsEnabled,
                LastEventTime = job.LastEventTime,
                Targets = m_jobTargets[job.Id].ToList()
            };
        }

        public List<HeadStartJob> FindAllJobs()
        {
            lock (m_lock) return m_jobs.Select(Copy).ToList();
        }

        public List<Guid> FindAllJobIds() { throw new NotSupportedException(); }

        public HeadStartJob FindJob(Guid jobId)
        {
            lock (m_lock) return m_jobs.Where(j => j.Id == jobId).Select(Copy).FirstOrDefault();
        }

        public bool JobExists(Guid jobId) { throw new NotSupportedException(); }

        /// <summary>A new job comes with the targets it holds, if any.</summary>
        public Guid AddJob(HeadStartJob job)
        {
            lock (m_lock)
            {
                List<HeadStartTarget> targets = job.Targets ?? new List<HeadStartTarget>();
                targets.ForEach(t => t.Id = t.Id == Guid.Empty ? Guid.NewGuid() : t.Id);
                job.Id = Guid.NewGuid();
                job.Targets = null;
                job.LastEventTime = DateTime.Now;
                m_jobs.Add(job);
                m_jobTargets[job.Id] = targets;
                return job.Id;
            }
        }

        public void RemoveJob(Guid jobId)
        {
            lock (m_lock)
            {
                m_jobs.RemoveAll(j => j.Id == jobId);
                m_jobTargets.Remove(jobId);
            }
        }

        /// <summary>
        /// Takes the job's own data (name, destination, enabled...); its targets change through the target members.
        /// A job saved as Finalizing has each target brought up to the latest image of its source's chain and finalised.
        /// </summary>
        public void UpdateJob(HeadStartJob job)
        {
            List<VolumeSnapshot> snapshots = job.State == HeadStartState.Finalizing
                ? ScanSnapshotSets().SelectMany(s => s.Snapshots).OrderBy(s => s.SnapshotTime).ToList() : null;
            lock (m_lock)
            {
                int index = IndexOf(m_jobs.FindIndex(j => j.Id == job.Id), job.Id);
                if (snapshots != null)
                {
                    foreach (HeadStartTarget target in JobTargets(job.Id))
                    {
                        VolumeSnapshot latest = snapshots.LastOrDefault(s => target.SourceSnapshot == null || s.ChainId == target.SourceSnapshot.ChainId);
                        if (latest == null)
                            throw new InvalidOperationException("The folder holds no image to finalise the target with.");
                        target.LastAppliedSnapshotTime = latest.SnapshotTime;
                        target.State = HeadStartState.Finalized;
                        target.Status = new HeadStartTargetStatus { Text = "Finalized with " + latest.Filename };
                    }
                    job.State = HeadStartState.Finalized;
                }
                job.Targets = null;
                job.LastEventTime = DateTime.Now;
                m_jobs[index] = job;
            }
        }

        List<HeadStartTarget> JobTargets(Guid jobId)
        {
            List<HeadStartTarget> targets;
            if (!m_jobTargets.TryGetValue(jobId, out targets))
                throw new ArgumentException("No such HeadStart job: " + jobId);
            return targets;
        }

        public List<HeadStartTarget> FindAllTargets(Guid jobId)
        {
            lock (m_lock) return JobTargets(jobId).ToList();
        }

        public List<Guid> FindAllTargetIds(Guid jobId) { throw new NotSupportedException(); }
        public HeadStartTarget FindTarget(Guid jobId, Guid targetId) { throw new NotSupportedException(); }
        public bool TargetExists(Guid jobId, Guid targetId) { throw new NotSupportedException(); }

        public Guid AddTarget(Guid jobId, HeadStartTarget target)
        {
            lock (m_lock)
            {
                target.Id = Guid.NewGuid();
                JobTargets(jobId).Add(target);
                return target.Id;
            }
        }

        public void RemoveTarget(Guid jobId, Guid targetId)
        {
            lock (m_lock) JobTargets(jobId).RemoveAll(t => t.Id == targetId);
        }

        public void UpdateTarget(Guid jobId, HeadStartTarget target)
        {
            lock (m_lock)
            {
                List<HeadStartTarget> targets = JobTargets(jobId);
                targets[IndexOf(targets.FindIndex(t => t.Id == target.Id), target.Id)] = target;
            }
        }

        public void FinalizeTarget(Guid jobId, Guid targetId, VolumeSnapshot snapshot) { throw new NotSupportedException(); }
        public HeadStartTargetStatus GetStatus(Guid jobId, Guid targetId) { throw new NotSupportedException(); }

        public List<VolumeSnapshotSet> FindAllBaseSnapshotSets()
        {
            return ScanSnapshotSets().FindAll(s => s.Snapshots.Any(v => v.IsBaseImage));
        }

        public List<DateTime> FindAllUnappliedSnapshotSetDays(Guid jobId, Guid targetId) { throw new NotSupportedException(); }
        public List<VolumeSnapshotSet> FindAllUnappliedSnapshotSetsOn(Guid jobId, Guid targetId, DateTime day) { throw new NotSupportedException(); }
        public VolumeSnapshotSet FindLatestUnappliedSnapshotSet(Guid jobId, Guid targetId) { throw new NotSupportedException(); }
        #endregion
    }
}
