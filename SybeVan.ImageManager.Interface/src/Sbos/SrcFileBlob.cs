using System;
using System.Runtime.InteropServices;

namespace SybeVan.ImageManager.Interface.Sbos
{
  /// <summary>
  /// The fixed-size, null-terminated UTF-8 source file name at the end of libSb_Status
  /// (read by Utf8.BlobToString).
  /// </summary>
  [Serializable]
  [StructLayout(LayoutKind.Sequential, Pack=1)]
  public struct SrcFileBlob
  {
    [MarshalAs(UnmanagedType.ByValArray, SizeConst=260)]
    private byte[] _bytes;
  }
}
