/*
 * Stand-in for the imaging engine's sbimageapi.dll (SBImageFileGetInfo only, the one entry 001 calls).
 * Reads the stand-in header described in sbimageapi.h.  Mono loads this as libsbimageapi.so for "sbimageapi.dll".
 */
#include <errno.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>
#include "sbimageapi.h"

/* UTF-16 path (as the caller marshals it) to UTF-8 for the file system */
static char *utf16_to_utf8(const uint16_t *s)
{
    size_t n = 0, o = 0;
    while (s[n]) n++;
    char *out = malloc(n * 3 + 1);
    if (!out) return NULL;
    for (size_t i = 0; i < n; i++)
    {
        uint32_t c = s[i];
        if (c >= 0xD800 && c < 0xDC00 && i + 1 < n && s[i + 1] >= 0xDC00 && s[i + 1] < 0xE000)
            c = 0x10000 + ((c - 0xD800) << 10) + (s[++i] - 0xDC00);
        if (c < 0x80) out[o++] = (char)c;
        else if (c < 0x800) { out[o++] = 0xC0 | (c >> 6); out[o++] = 0x80 | (c & 0x3F); }
        else if (c < 0x10000) { out[o++] = 0xE0 | (c >> 12); out[o++] = 0x80 | ((c >> 6) & 0x3F); out[o++] = 0x80 | (c & 0x3F); }
        else { out[o++] = 0xF0 | (c >> 18); out[o++] = 0x80 | ((c >> 12) & 0x3F); out[o++] = 0x80 | ((c >> 6) & 0x3F); out[o++] = 0x80 | (c & 0x3F); }
    }
    out[o] = 0;
    return out;
}

int SBImageFileGetInfo(const uint16_t *path, SB_IMAGE_INFO *info)
{
    unsigned char header[IMG_HEADER_SIZE];
    uint64_t payload;
    struct stat st;
    int ret = SB_OK;

    if (!path || !info) return SB_FILE_NOT_FOUND;
    char *p = utf16_to_utf8(path);
    if (!p) return SB_ACCESS_DENIED;
    FILE *f = fopen(p, "rb");
    free(p);
    if (!f) return (errno == ENOENT || errno == ENOTDIR) ? SB_FILE_NOT_FOUND : SB_ACCESS_DENIED;

    if (fstat(fileno(f), &st) != 0)
        ret = SB_ACCESS_DENIED;
    else if (fread(header, 1, IMG_HEADER_SIZE, f) != IMG_HEADER_SIZE)
        ret = memcmp(header, IMG_MAGIC, st.st_size < 8 ? (size_t)st.st_size : 8) == 0 ? SB_SHARING_VIOLATION : SB_CORRUPT_FILE;
    else if (memcmp(header, IMG_MAGIC, 8) != 0)
        ret = SB_CORRUPT_FILE;
    else
    {
        memcpy(&payload, header + 8, sizeof payload);
        if ((uint64_t)st.st_size < IMG_HEADER_SIZE + payload)
            ret = SB_SHARING_VIOLATION;     /* the writer has not finished */
        else
            memcpy(info, header + IMG_INFO_OFFSET, sizeof *info);
    }
    fclose(f);
    return ret;
}
