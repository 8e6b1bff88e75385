/*
 * Mirrors a native status record as a packed sequential struct and turns it into readable text for
 * callers and exceptions. Succeeded and Error read the library code, and PlatformError reads the
 * platform code. File decodes the source-file blob through Utf8.BlobToString, and Location and
 * both ToString overloads are built on it. ErrorString maps each known library code to a fixed
 * English message. StatusException carries a Status as its Error, takes its message from ToString,
 * and stores the Status under its own key so it survives serialization.
 */
using System;
using System.Runtime.InteropServices;

namespace SybeVan.ImageManager.Interface.Sbos
{
  /// <summary>
  /// A corresponding marshalled structure for libSb_Status.
  /// Incomplete, but has the important Succeeded property,
  /// Error property and ErrorString property.
  /// </summary>
  [Serializable]
  [StructLayout(LayoutKind.Sequential, Pack=1)]
  public struct Status
  {
    #region Fields
    /// <summary>
    /// Sequential layout with Pack=1 makes field order and types fix every byte offset, so
    /// reordering, resizing or inserting a field shifts all later fields against the native record
    /// this is marshalled from.
    /// </summary>
    private int _sbError;
    private uint _platError;
    private int _platform;
    private ushort _srcLine;
    /// <summary>
    /// Read only through Utf8.BlobToString, which marshals the whole blob into newly allocated
    /// unmanaged memory and decodes the bytes up to the first zero as UTF-8, giving an empty string
    /// when the first byte is zero.
    /// </summary>
    private SrcFileBlob _srcFile;
    #endregion

    #region Properties
    /// <summary>
    /// Looks only at the library code, so a nonzero PlatformError alongside SB_OK_ still counts as
    /// success.
    /// </summary>
    public bool Succeeded { get { return Error == SbError.SB_OK_; } }

    /// <summary>
    /// Each read allocates, marshals and frees unmanaged memory, so Location and both ToString
    /// overloads repeat that work on every call.
    /// </summary>
    public string File { get { return Utf8.BlobToString(_srcFile); } }
    /// <summary>
    /// For a File of a.c and a line of 42, this gives "a.c:42".
    /// </summary>
    public string Location { get { return string.Format("{0}:{1}", File, _srcLine); } }

    /// <summary>
    /// The cast does not check the value, so a code with no SbError member still converts, and
    /// ErrorString reports it as unknown.
    /// </summary>
    public SbError Error { get { return (SbError)_sbError; } }
    public uint PlatformError { get { return _platError; } }

    public string ErrorString
    {
      get
      {
        // Some codes share one text, such as SB_ENOENT_ and SB_ENOENT_S_, so compare Error rather
        // than this string to tell them apart.
        switch(Error)
        {
          case SbError.SB_OK_: return "Success";
          case SbError.SB_ERROR_: return "General error";
          case SbError.SB_ENOMEM_: return "Out of memory";
          case SbError.SB_EAGAIN_: return "Would block";
          case SbError.SB_ENOBUF_: return "More data is available";
          case SbError.SB_ENOPIPE_: return "Broken pipe";
          case SbError.SB_EPARAM_: return "Bad call parameter";
          case SbError.SB_ESTATE_: return "Resource is in invalid state";
          case SbError.SB_EBUSY_: return "Resource busy";
          case SbError.SB_EINTR_: return "Interrupted";
          case SbError.SB_ENOENT_: return "Resource not found";
          case SbError.SB_EEXIST_: return "Resource already exists";
          case SbError.SB_EMFILE_: return "Too many open files";
          case SbError.SB_EPERM_: return "Permission denied";
          case SbError.SB_EREADONLY_: return "Resource is write-protected";
          case SbError.SB_ESHARED_: return "Sharing violation";
          case SbError.SB_ENOTSUPP_: return "Not supported on this platform";
          case SbError.SB_ENOSPC_: return "No space left on device";
          case SbError.SB_EIO_: return "I/O error";
          case SbError.SB_EFORMAT_: return "Bad format or layout";
          case SbError.SB_ENOCOMPRESS_: return "Compression type not supported";
          case SbError.SB_ENOCRYPT_: return "Encryption type not supported";
          case SbError.SB_EENCRYPT_: return "Failed to encrypt";
          case SbError.SB_EDECRYPT_: return "Failed to decrypt";
          case SbError.SB_EPASSWORD_: return "Bad password";
          case SbError.SB_EDECOMPRESS_: return "Bad data";
          case SbError.SB_EBADCHAIN_: return "The image chain is bad";
          case SbError.SB_EUTF_: return "Invalid unicode";
          case SbError.SB_ELOGONPWD_: return "Logon failure: unknown user name or bad password";
          case SbError.SB_ELOGONACCT_: return "Logon failure: user account restriction";
          case SbError.SB_ELOGONHOURS_: return "Logon failure: account login time restriction";
          case SbError.SB_ELOGONWKSTA_: return "Logon failure: user not allowed to log on to this computer";
          case SbError.SB_ELOGONEXPIR_: return "Logon failure: account password has expired";
          case SbError.SB_ELOGONDSBL_: return "Logon failure: account currently disabled";
          case SbError.SB_ELOGONTYPE_: return "Logon failure: user not granted logon type";
          case SbError.SB_ELOGONNAME_: return "Logon failure: account name is incorrect";
          case SbError.SB_ENETPATH_: return "Network path not found";
          case SbError.SB_ECREDS_: return "The credentials supplied are";
          case SbError.SB_ENOTACCEPT_: return "Connection refused";
          case SbError.SB_ETIMEOUT_: return "Timed out";
          case SbError.SB_ENOSYSMEM_: return "Insufficient system resources";
          case SbError.SB_EBADNAME_: return "The name syntax is incorrect";
          case SbError.SB_ENETNAME_: return "The network name cannot be found";
          case SbError.SB_ECOMMANDLINE_: return "Invalid command line argument";

          case SbError.SB_ENOENT_S_: return "Resource not found";
          case SbError.SB_ERROR_S_: return "General error";
          case SbError.SB_ENETNAME_S_: return "The network name cannot be found";
          case SbError.SB_EFILESYSTEMUNSUPP_: return "Filesystem not supported";
          case SbError.SB_EREMOTEEXISTS_: return "A volume with the same identity exists on the OA";
          case SbError.SB_ESVC_EXPT_: return "An exception occurred in the service";
          case SbError.SB_ECAUNTRUSTED_: return "The certificate authority is untrusted";

          case SbError.SB_ENOLOOP_: return "No free loop device";
          case SbError.SB_EALIGN_: return "Specified data offset does not align to destination's alignment";
          case SbError.SB_EBADSIG_: return "Bad signature";
          case SbError.SB_ELICENSE_: return "License error";
          case SbError.SB_EDRIVER_: return "Stcvsm driver not loaded";
          case SbError.SB_ECOW_: return "Copy-on-write setup error";
          case SbError.SB_EVDIFF_: return "VDiff operation failed";
          case SbError.SB_ECHAIN_: return "Broken chain";
          case SbError.SB_ESNAP_: return "Cannot snap the volume";
          case SbError.SB_ESNAPNOMEM_: return "Snapshot out of memory";
          case SbError.SB_EVOLUMENOTREADY_: return "Volume not ready";
          case SbError.SB_EVOLUMENOTFOUND_: return "Volume not found";
          case SbError.SB_EDESTINVALID_: return "Destination is invalid";
          case SbError.SB_EDESTSOURCE_: return "Destination is a source volume";
          // Every code without a case lands here, and the raw number still appears in the ToString
          // output.
          default: return "Unknown SB error";
        }
      }
    }
    #endregion

    /// <summary>
    /// Alphanumeric representation of status
    /// </summary>
    public override string ToString()
    {
      return string.Format("{0} ({1},{2}) at {3}:{4}", ErrorString, _sbError, _platError, File, _srcLine);
    }

    /// <summary>
    /// Alphanumeric representation of status, with operation in front
    /// </summary>
    public string ToString(string operation)
    {
      // Used as the StatusException message when an operation name is given.
      return string.Format("{0}: {1} ({2},{3}) at {4}:{5}", operation, ErrorString, _sbError, _platError, File, _srcLine);
    }
  };

  [Serializable]
  public class StatusException : ApplicationException
  {
    public Status Error{get; private set;}

    /// <summary>
    /// The same key writes and reads the Status in GetObjectData and in the serialization
    /// constructor, so changing it on one side loses the Status on the other.
    /// </summary>
    private static readonly string sbosErrorId = "sbos.error";

    public StatusException(Status s) : base(s.ToString()) { Error = s; }
    public StatusException(Status s, string m) : base(s.ToString(m)) { Error = s; }

    protected StatusException(
      System.Runtime.Serialization.SerializationInfo info,
      System.Runtime.Serialization.StreamingContext context)
      : base(info, context) {
      // Restores the Status saved by GetObjectData; because Status is marked Serializable, it is
      // stored as a value in the serialization data.
      Error = (Status)info.GetValue(sbosErrorId, typeof(Status));
    }

    public override void GetObjectData(
      System.Runtime.Serialization.SerializationInfo info,
      System.Runtime.Serialization.StreamingContext context) {
      info.AddValue(sbosErrorId, Error, typeof(Status));
      base.GetObjectData(info, context);
    }
  }

}
