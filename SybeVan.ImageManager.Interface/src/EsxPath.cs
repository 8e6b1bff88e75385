using System;

namespace SybeVan.ImageManager.Interface
{
    /// <summary>
    /// Path of a virtual disk on an ESX host: "[datastore1] myvm/myvm.vmdk" (the native path), optionally
    /// preceded by the managed object reference of its virtual machine: "vm-12:[datastore1] myvm/myvm.vmdk".
    /// </summary>
    [Serializable]
    public class EsxPath
    {
        public EsxPath() : this(String.Empty, String.Empty) { }

        /// <param name="path">"[moRef:]nativePath"</param>
        public EsxPath(string path)
        {
            path = (path == null) ? String.Empty : path;
            int i = path.IndexOf(":[");
            m_moRef = (i > 0) ? path.Substring(0, i) : String.Empty;
            m_nativePath = (i > 0) ? path.Substring(i + 1) : path;
        }

        public EsxPath(string moRef, string vmdkFileName)
        {
            m_moRef = (moRef == null) ? String.Empty : moRef;
            m_nativePath = (vmdkFileName == null) ? String.Empty : vmdkFileName;
        }

        /// <summary>"[moRef:]nativePath"</summary>
        public string FullPath
        {
            get { return String.IsNullOrEmpty(m_moRef) ? m_nativePath : m_moRef + ":" + m_nativePath; }
        }

        /// <summary>"[datastore] file path" as the ESX host names the file.</summary>
        public string NativePath
        {
            get { return m_nativePath; }
        }

        public override string ToString()
        {
            return FullPath;
        }

        private string m_moRef;
        private string m_nativePath;
    }
}
