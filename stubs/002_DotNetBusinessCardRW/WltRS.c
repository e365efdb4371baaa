/* Stands in for WltRS.dll, which turns the ID card's wlt photo file into zp.bmp beside it.
 * The stand-in draws the 1024 photo bytes as a 32x32 greyscale bitmap. Returns 1 on success. */
#include "cardrw_stub.h"
#include <stdio.h>
#include <string.h>

int GetBmp(const char *wlt_file, int intf)
{
    char path[1024], bmp[1100];
    unsigned char photo[1024];
    unix_path(path, sizeof path, wlt_file);
    FILE *f = fopen(path, "rb");
    if (!f) return -2;
    size_t n = fread(photo, 1, sizeof photo, f);
    fclose(f);
    if (n != sizeof photo) return -3;
    char *slash = strrchr(path, '/');
    snprintf(bmp, sizeof bmp, "%.*szp.bmp", slash ? (int)(slash - path + 1) : 0, path);
    return write_bmp(bmp, photo) ? -4 : 1;
}
