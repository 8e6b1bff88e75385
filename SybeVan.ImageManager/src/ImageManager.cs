using System;
using System.Runtime.InteropServices;
using System.Data.Odbc;
using System.Security.Cryptography;
using Microsoft.Win32;

namespace SybeVan.ImageManager
{
  public enum CollapseType
  {
    Policy = -1,
    None = 0,
    Daily = 1,
    Weekly = 2,
    Monthly = 3,
    Any = None
  }
  public enum PolicyAction
  {
    Move = 0,
    Delete = 1
  }
  //  Import of imagex.h SB_IMAGE_INFO
  [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode, Pack = 1)]
    public struct SB_IMAGE_INFO
    {
        public uint SectorSize;                         // sector size in bytes (1 if not known)
        public ulong VolumeSize;                        // volume size in bytes (0 if not known)
        public UInt64 CreationTime;                     // date/time of image creation in 100 nanosecond ticks since 12:00 January 1 1601 (to convert to DateTime object add ticks in constructor (new DateTime(long))
        public int TimeZoneBias;                        // difference in minutes between UTC and current local time - add to creation time to get UTC time.  Subtract creation time from UTC time.
        public int DaylightBias;                        // difference in minutes between standard time and daylight savings time (if in effect)
        public Guid FileGuid;                           // unique identifier for the full/incremental
        public Guid DependentFileGuid;                  // unique identifier for the parent file (if incremental)
        public Guid FileSetGuid;                        // unique identifier for the file set (the first image in the fileset is a full image)
        public uint FileNumber;                         // sequence number in file set
        public uint IsLastInSpanSet;                    // flag indicating whether this is the last image in a span set
        public uint CompressionOptions;                 // root level compression options
        public uint EncryptionOptions;                  // root level encryption options
        public byte FileSystemType;                     // file system type enumeration
        public byte FileSystemIsExtendable;             // flag indicating whether volume can be extended (NTFS)
        public byte FileSystemIsBootable;               // flag indicating if volume is bootable
        public byte CrcIsValid;                         // flag indicating if resident crc values are valid (0 - not valid; 1 - valid; other - unknown)
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 100)]
        public string Comment;                          // zero-terminated comment
    }
}
