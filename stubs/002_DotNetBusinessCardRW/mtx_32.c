/* Stands in for mtx_32.dll, the ID card reader library that MingTai_MT8_Reader and
 * MingTaiIDReader call, over the ID card of cardrw_stub.c. IDCard_ReadCard reads the card,
 * IDCard_GetCardInfo then gives field i as text: 0 name, 1 sex, 2 nation, 3 birth, 4 address,
 * 5 number, 6 office, 7 valid from, 8 valid to (dates YYYYMMDD), 9 reserved. Field buffers
 * of the callers hold 79 bytes, message buffers 100. Returns 0 on success, -11 no card. */
#include "cardrw_stub.h"
#include <stdio.h>
#include <string.h>

static int opened = 0;
static int have = 0;
static idcard card;

int device_open(int port, long baud) { opened = 1; return 1; }   /* handle 1 */
int device_close(int icdev) { if (!opened || icdev != 1) return -1; opened = 0; return 0; }
int device_beep(int icdev, int a, int b, int c) { return (opened && icdev == 1) ? 0 : -1; }

int IDCard_ReadCard(int icdev, char *message)
{
    have = opened && icdev == 1 && !id_load(&card);
    copy_utf8(message, 100, have ? "" : "no ID card");
    return have ? 0 : -11;
}

int IDCard_ReadCard_Extra(int icdev, const char *photo_file, char *message)
{
    char path[512];
    unsigned char photo[1024];
    int r = IDCard_ReadCard(icdev, message);
    if (r == 0) {
        unix_path(path, sizeof path, photo_file);
        id_photo(photo);
        write_bmp(path, photo);
    }
    return r;
}

int IDCard_GetCardInfo(int icdev, int index, char *info)
{
    const char *v[] = {card.name, id_sex_text(&card), id_nation_text(&card), card.born, card.address,
                       card.idno, card.dept, card.begin, card.end, ""};
    if (!have || index < 0 || index > 9) { info[0] = 0; return -1; }
    copy_utf8(info, 79, v[index]);
    return 0;
}
