/*
 * Holds mail server settings as a data contract: server, port, SSL flag and credentials. Defaults
 * are an empty server, port 25, no SSL and null credentials. Setters store values unchecked.
 */
using System;
using System.Runtime.Serialization;

namespace SybeVan.ImageManager.Interface
{
  [Serializable]
  [DataContract]
  public class SmtpSettings
  {
    private string m_server = string.Empty;
    private int m_port = 25;
    private bool m_useSSL = false;
    private NetworkCredential m_credentials = null;

    [DataMember]
    public string Server {
      get { return m_server; }
      set { m_server = value; }
    }

    [DataMember]
    public int Port{
      get { return m_port; }
      set { m_port = value; }
    }

    [DataMember]
    public bool UseSSL {
      get { return m_useSSL; }
      set { m_useSSL = value; }
    }

    [DataMember]
    public NetworkCredential Credentials {
      get { return m_credentials; }
      set { m_credentials = value; }
    }
  }
}
