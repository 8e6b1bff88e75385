/*
 * Stands in for kernel32.dll's GetDiskFreeSpaceEx, which the service's IImageManagerImpl.GetPolicyFileSpaceUsage
 * calls; Mono loads this library for "kernel32.dll" through the <dllmap> in ImageManager.exe.config.
 * The free and total bytes come from statvfs on the folder's volume.
 */
#include <sys/statvfs.h>

int GetDiskFreeSpaceEx(const char *directory, unsigned long long *freeBytesAvailable,
                       unsigned long long *totalNumberOfBytes, unsigned long long *totalNumberOfFreeBytes)
{
    struct statvfs st;
    if (statvfs(directory, &st) != 0)
        return 0;
    if (freeBytesAvailable) *freeBytesAvailable = (unsigned long long)st.f_bavail * st.f_frsize;
    if (totalNumberOfBytes) *totalNumberOfBytes = (unsigned long long)st.f_blocks * st.f_frsize;
    if (totalNumberOfFreeBytes) *totalNumberOfFreeBytes = (unsigned long long)st.f_bfree * st.f_frsize;
    return 1;
}
