using System;
using System.Text.RegularExpressions;
using System.IO;

namespace SybeVan.ImageManager.Interface
{
    /// <summary>
    /// Container of HeadStart destination data.
    /// </summary>
    [Serializable]
    public class HeadStartDestination
    {
        /// <summary>
        /// Factory method to create a new HeadStart destination.
        /// </summary>
        /// 
        /// <param name="jobType">
        /// Type of HeadStart job.
        /// </param>
        /// 
        /// <param name="snapshotFilename">
        /// Filename to use as default for destination data.
        /// </param>
        /// 
        /// <exception cref="NotSupportedException">
        /// <paramref name="jobType"/> not supported.
        /// </exception>
        /// 
        /// <returns>
        /// A new HeadStart destination to customize.
        /// </returns>
        public static HeadStartDestination
        Create(HeadStartJobType jobType, string snapshotFilename)
        {
            if (HeadStartJobType.File == jobType ||
                HeadStartJobType.Vhd == jobType)
            {
                return new HeadStartFileDestination(
                    snapshotFilename,
                    jobType);
            }
            else if (HeadStartJobType.Esx == jobType)
            {
                return new HeadStartEsxDestination();
            }

            throw new NotSupportedException(String.Format(
                "Cannot create destination for HeadStartJobType.{0}",
                jobType));
        }

        #region Constructors

        public HeadStartDestination() : this(String.Empty) { }

        public HeadStartDestination(string location)
        {
            m_location = (location == null) ? String.Empty : location;
        }
        #endregion Constructors

        #region Public Properties

        public virtual string Location
        {
            get { return m_location; }
            set { m_location = (value == null) ? String.Empty : value; }
        }
        #endregion Public Properties

        #region Public Methods

        public override string ToString()
        {
            return this.Location;
        }
        #endregion Public Methods

        #region Data Members

        private string m_location;

        #endregion Data Members
    }

    /// <summary>
    /// Container of HeadStart ESX destination data.
    /// </summary>
    [Serializable]
    public class HeadStartEsxDestination : HeadStartDestination
    {
        #region Constructors

        public HeadStartEsxDestination()
            : this(String.Empty, new EsxPath()) { }

        public HeadStartEsxDestination(
            string vmMoRef,
            EsxPath vmdkPath)
        {
            this.VmMoRef = vmMoRef;
            this.VmdkPath = vmdkPath;
        }

        #endregion Constructors

        #region Public Properties

        /// <summary>
        /// Get or set the location of this HeadStart destination.
        /// HeadStart destination is in the form 
        /// "[moRefString:][]vmdkPath".
        /// </summary>
        /// 
        /// <value>
        /// The location is in the form "[moRefString:][]vmdkPath". 
        /// PathFormatException will be thrown if vmdkPath is not
        /// formatted with datastore and file path.
        /// Ex: [datastore1] myvm.vmdk).
        /// </value>
        /// 
        /// <exception cref="PathFormatException">
        /// Thrown if vmdkPath is not formatted with datastore and file path.
        /// </exception>
        /// 
        /// <returns>
        /// The location of this destination, in the form
        /// "[moRefString:][]vmdkPath".
        /// </returns>
        public override string Location
        {
            get
            {
                if (null == m_vmdkPath)
                {
                    return String.Empty;
                }

                return m_vmdkPath.FullPath;
            }
            set
            {
                m_vmMoref = String.Empty;
                m_vmdkPath = new EsxPath();

                if (String.IsNullOrEmpty(value))
                {
                    return;
                }

                Match m = Regex.Match(value, @"^(.*\s*):");
                if (m.Success && m.Groups.Count == 2)
                {
                    m_vmMoref = m.Groups[1].Value.Trim();
                    m_vmdkPath = new EsxPath(value.Substring(m.Length));
                }
                else
                {
                    m_vmdkPath = new EsxPath(value);
                }
            }
        }

        public string VmMoRef
        {
            get { return m_vmMoref; }
            set { m_vmMoref = (value == null) ? String.Empty : value; }
        }

        public EsxPath VmdkPath
        {
            get { return m_vmdkPath; }
            set { m_vmdkPath = (value == null) ? new EsxPath() : value; }
        }
        #endregion Public Properties

        #region Data Members

        private string m_vmMoref;
        private EsxPath m_vmdkPath;
        #endregion Data Members
    }

    /// <summary>
    /// Container of HeadStart file destination data.
    /// </summary>
    [Serializable]
    public class HeadStartFileDestination : HeadStartDestination
    {
        #region Constructors

        public HeadStartFileDestination(string destinationFilename)
            : base(destinationFilename) { }

        public HeadStartFileDestination(string sourceSnapshotFilename, HeadStartJobType jobType)
            : base(String.Empty)
        {
            if (!String.IsNullOrEmpty(sourceSnapshotFilename)
                && jobType != HeadStartJobType.Esx)
            {
                Location = String.Concat(
                    Path.GetFileNameWithoutExtension(sourceSnapshotFilename),
                    '.',
                    jobType.ToString().ToLower());
            }
        }
        #endregion Constructors
    }
}
