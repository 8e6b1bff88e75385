using System;
using System.Runtime.Serialization;

namespace SybeVan.ImageManager.Interface
{
    [DataContract]
    [Serializable]
    public class NetworkCredential
    {
        private string m_domain = string.Empty;
        private string m_username = string.Empty;
        private string m_password = string.Empty;

        public NetworkCredential()
        {
        }

        [DataMember]
        public string Domain
        {
            get { return m_domain; }
            set { m_domain = TrimAll(value); }
        }

        [DataMember]
        public string UserName
        {
            get { return m_username; }
            set { m_username = TrimAll(value); }
        }

        public string FullName
        {
            get
            {
                if (m_domain != string.Empty)
                    return m_domain + "\\" + UserName;
                return m_username;
            }
            set
            {
                string[] parts = value != null ? value.Trim().Split(new char[] { '\\' }, 2) : new string[0];
                for (int i = 0; i < parts.Length; i++)
                    parts[i] = TrimAll(parts[i]);

                switch (parts.Length)
                {
                    case 0:
                        m_domain = string.Empty;
                        m_username = string.Empty;
                        break;
                    case 1:
                        m_domain = string.Empty;
                        m_username = TrimAll(parts[0]);
                        break;
                    default:
                        m_domain = parts[0];
                        m_username = parts[1];
                        break;
                }
            }
        }

        [DataMember]
        public string Password
        {
            get { return m_password; }
            // Null becomes empty, but unlike the names the password is kept untrimmed.
            set { m_password = value != null ? value : string.Empty; }
        }

        private string TrimAll(string value)
        {
            // Repeats until no backslash is left at either end, since each whitespace trim can
            // expose another one; " \ CORP \ " becomes "\ CORP \" and then "CORP".
            string result = value != null ? value.Trim(new char[] { '\\' }).Trim() : string.Empty;
            while (result.StartsWith("\\") || result.EndsWith("\\"))
                result = result.Trim(new char[] { '\\' }).Trim();
            return result;
        }
    }
}
