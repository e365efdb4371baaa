/* Stands in for dcrf32.dll, the reader library that T10CardReader1 calls: M1 card number
 * and the ID card (text and photo) of cardrw_stub.c. Returns 0 on success, negative on error. */
#include "cardrw_stub.h"
#include <string.h>

static int opened = 0;

short dc_init(short port, int baud) { opened = 1; return 1; }   /* handle 1 */
short dc_exit(int icdev) { if (!opened || icdev != 1) return -1; opened = 0; return 0; }
short dc_config_card(int icdev, char cardtype) { return (opened && (cardtype == 'A' || cardtype == 'a' || cardtype == 'B' || cardtype == 'b')) ? 0 : -1; }
short dc_halt(int icdev) { m1_halt(); return opened ? 0 : -1; }
short dc_beep(int icdev, unsigned short msec) { return opened ? 0 : -1; }

short dc_card_n(int icdev, unsigned char mode, unsigned int *snrlen, unsigned char *snr)
{
    if (!opened || m1_request(snr)) return -1;
    *snrlen = 4;
    return 0;
}

short dc_SamAReadCardInfo(int handle, int type, int *text_len, unsigned char *text, int *photo_len, unsigned char *photo,
                          int *fp_len, unsigned char *fp, int *extra_len, unsigned char *extra)
{
    idcard c;
    unsigned char block[256];
    if (!opened || id_load(&c)) return -1;
    id_text_block(&c, block);
    memcpy(text, block, 255);          /* the callers' text buffer holds 255 bytes */
    *text_len = 256;
    id_photo(photo);
    *photo_len = 1024;
    *fp_len = 0;
    *extra_len = 0;
    return 0;
}
