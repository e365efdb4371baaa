/* Stands in for XZX_Port\ThirdInOne.dll, the serial three-in-one reader that
 * XZXPeopleCardReader calls: M1 card number, and the ID card of cardrw_stub.c as the record
 * of "block" 255: fixed fields name 30, sex 6, nation 20, birth 16, address 70, number 36,
 * office 30, validity 32 (YYYYMMDD-YYYYMMDD), photo file name 1024 bytes. */
#include "cardrw_stub.h"
#include <stdio.h>
#include <string.h>

static int opened = 0;

int XZX_Init(int port, int baud) { opened = port; return port > 0; }
int XZX_Close(int port) { if (!opened || port != opened) return 0; opened = 0; return 1; }
void XZX_Beep2(unsigned char on_100ms) { }

int XZX_LookupCard(unsigned char type, unsigned char *serial, unsigned char *len)
{
    if (!opened || m1_request(serial)) return 0;
    len[0] = 4;
    return 1;
}

/* returns the record's length, or 0 when there is no ID card */
int XZX_ReadMefire(unsigned char block, unsigned char *data)
{
    idcard c;
    char life[40], photo[512];
    if (!opened || block != 255 || id_load(&c)) return 0;
    snprintf(life, sizeof life, "%s-%s", c.begin, c.end);
    card_path(photo, sizeof photo, "zp.bmp");
    struct { const char *v; int w; } f[] = {{c.name, 30}, {id_sex_text(&c), 6}, {id_nation_text(&c), 20}, {c.born, 16},
        {c.address, 70}, {c.idno, 36}, {c.dept, 30}, {life, 32}, {photo, 1024}};
    int at = 0;
    for (size_t i = 0; i < sizeof f / sizeof f[0]; i++) {
        memset(data + at, 0, f[i].w);
        copy_utf8((char *)data + at, f[i].w, f[i].v);
        at += f[i].w;
    }
    unsigned char pic[1024];
    id_photo(pic);
    write_bmp(photo, pic);
    return at;
}
