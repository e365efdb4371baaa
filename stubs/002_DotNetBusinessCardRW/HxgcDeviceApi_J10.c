/* Stands in for HxgcDeviceApi_J10.dll, the reader library that HXJ15PeopleCardReader calls:
 * M1 card activation and the ID card of cardrw_stub.c. The ID card calls answer with the
 * reader's status words: 0x9F card found, 0x90 done, 0x80/0x81 no card. */
#include "cardrw_stub.h"
#include <string.h>

static int opened = 0;

int CarderOpen(int com, int baud) { opened = 1; return 0; }
int CarderClose(void) { if (!opened) return -1; opened = 0; return 0; }

int PiccMemActive(unsigned short delay, unsigned char *cardtype, unsigned char *uid)
{
    if (!opened || m1_request(uid)) return -1;
    cardtype[0] = 0x0A;                /* Mifare 1K */
    return 0;
}

int PiccMemHalt(void) { m1_halt(); return opened ? 0 : -1; }

int SDT_StartFindIDCard(int port, unsigned char *iin, int ifopen)
{
    idcard c;
    if (id_load(&c)) return 0x80;
    memset(iin, 0, 4);
    return 0x9F;
}

int SDT_SelectIDCard(int port, unsigned char *sn, int ifopen)
{
    idcard c;
    return id_load(&c) ? 0x81 : 0x90;
}

int SDT_ReadBaseMsg(int port, unsigned char *ch, unsigned int *chlen, unsigned char *ph, unsigned int *phlen, int ifopen)
{
    idcard c;
    unsigned char block[256];
    if (id_load(&c)) return 0x41;
    id_text_block(&c, block);
    memcpy(ch, block, 255);            /* the callers' text buffer holds 255 bytes */
    *chlen = 256;
    id_photo(ph);
    *phlen = 1024;
    return 0x90;
}
