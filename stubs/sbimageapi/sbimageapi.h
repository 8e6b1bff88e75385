/*
 * Stand-in for the imaging engine's image-file header, shared by libsbimageapi.so (stand-in for sbimageapi.dll)
 * and described for the managed stand-ins (stubs/sbhard).  The engine cannot be had; this is a plain format of our own.
 *
 * Stand-in image file (.spf/.spi/.spN), little-endian:
 *   0   8 bytes  magic "IMGSTND1"
 *   8   u64      payload length in bytes
 *   16  16 bytes MD5 of the payload
 *   32  296      SB_IMAGE_INFO (packed, as 001's ImageManager.cs declares it)
 *   328 ...      payload
 * A file shorter than 328 + payload length is taken as still being written.
 */
#ifndef SBIMAGEAPI_STANDIN_H
#define SBIMAGEAPI_STANDIN_H
#include <stdint.h>

#define IMG_MAGIC "IMGSTND1"
#define IMG_INFO_OFFSET 32
#define IMG_HEADER_SIZE 328

#pragma pack(push, 1)
typedef struct
{
    uint32_t SectorSize;
    uint64_t VolumeSize;
    uint64_t CreationTime;          /* FILETIME */
    int32_t  TimeZoneBias;
    int32_t  DaylightBias;
    uint8_t  FileGuid[16];
    uint8_t  DependentFileGuid[16];
    uint8_t  FileSetGuid[16];
    uint32_t FileNumber;
    uint32_t IsLastInSpanSet;
    uint32_t CompressionOptions;
    uint32_t EncryptionOptions;
    uint8_t  FileSystemType;
    uint8_t  FileSystemIsExtendable;
    uint8_t  FileSystemIsBootable;
    uint8_t  CrcIsValid;
    uint16_t Comment[100];
} SB_IMAGE_INFO;
#pragma pack(pop)
_Static_assert(sizeof(SB_IMAGE_INFO) == 296, "SB_IMAGE_INFO is 296 bytes");

/* return codes of SBImageFileGetInfo, as 001's ImageFile.ReadHeader handles them */
#define SB_OK 0
#define SB_FILE_NOT_FOUND (-2)
#define SB_ACCESS_DENIED (-5)
#define SB_SHARING_VIOLATION (-32)
#define SB_CORRUPT_FILE (-1392)

int SBImageFileGetInfo(const uint16_t *path, SB_IMAGE_INFO *info);
#endif
