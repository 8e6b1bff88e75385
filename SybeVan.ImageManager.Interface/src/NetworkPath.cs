using System;
using System.Diagnostics;

namespace SybeVan.ImageManager.Interface
{
  [Serializable]
  public class NetworkPath
  {
    public NetworkPath() : this(null, null, '\\') { }
    public NetworkPath(char pathSeparator) : this(null, null, pathSeparator) { }
    public NetworkPath(string server, string share) : this(server, share, '\\') { }
    public NetworkPath(string server, string share, char pathSeparator)
    {
      PathSeparator = pathSeparator;
      Server = server;
      Share = share;
    }
    public NetworkPath(string fullPath)
    {
      FullPath = fullPath;
    }

    public string Server
    {
      get { return m_server; }
      set 
      { 
        m_server = value == null ? string.Empty : 
            value.Trim().Trim(new char[]{WIN32_SEPARATOR,POSIX_SEPARATOR});
      }
    }
    
    public string Share
    {
      get { return m_share; }
      set 
      {
        m_share = value == null ? string.Empty :
            value.Trim().Trim(new char[]{WIN32_SEPARATOR,POSIX_SEPARATOR});
      }
    }

    /// <summary>
    /// The separating character to and from the .FullPath property.
    /// This default to Win32 (backslash) unless changed by a setter.
    /// The setter and property getter understand both Win32 and Posix.
    /// </summary>
    public char PathSeparator
    {
      get { return m_separator; }
      set
      {
        m_separator = value == WIN32_SEPARATOR || value == POSIX_SEPARATOR ? value : WIN32_SEPARATOR;
      }
    }

    /// <summary>
    /// Parses and serializes the path in the current native format.
    /// On set, if the path contains Win32 and Posix separators, this
    /// throws an exception. If the value contains a Win32 separator, or
    /// PathSeparator has never been set yet (i.e., it is zero by default),
    /// PathSeparator becomes the Win32 separator. Otherwise, if the value
    /// contains a Posix separator, PathSeparator becomes the Posix separator;
    /// if it contains neither, the current PathSeparator is kept.
    /// </summary>
    public string FullPath
    {
      get 
      { 
        string unc = m_separator == WIN32_SEPARATOR ? new string(m_separator, 2) : string.Empty;

        if(string.IsNullOrEmpty(m_server)) return string.Empty;
        else if (string.IsNullOrEmpty(m_share)) return unc + m_server;
        else return unc + m_server + m_separator + m_share; 
      }
      set
      {
        m_server = m_share = string.Empty;
        if(value == null) return;
        if(value.Contains(WIN32_SEPARATOR.ToString()) && value.Contains(POSIX_SEPARATOR.ToString()))
          throw new ArgumentException(
            new StackFrame().GetMethod().Name + "(value): value contains both Windows and Posix path separators.");
        if(value.Contains(WIN32_SEPARATOR.ToString()) || m_separator == default(char))
          m_separator = WIN32_SEPARATOR;
        else if(value.Contains(POSIX_SEPARATOR.ToString()))
          m_separator = POSIX_SEPARATOR;

        string tempUnc = value.Trim().Trim(m_separator);
        if(tempUnc == string.Empty) return;
        string[] parts = tempUnc.Split(new char[]{m_separator}, 2);
        m_server = parts[0];
        m_share = parts.Length > 1 ? parts[1] : string.Empty;
      }
    }

    private const char WIN32_SEPARATOR = '\\';
    private const char POSIX_SEPARATOR = '/';
    private char m_separator;
    private string m_server;
    private string m_share;
  }
}
