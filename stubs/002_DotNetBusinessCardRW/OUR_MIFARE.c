/* Stands in for OUR_MIFARE.dll, the Mifare reader library that YSCardReader calls.
 * Works on the virtual M1 card of cardrw_stub.c. Returns 0 on success. */
#include "cardrw_stub.h"
#include <string.h>

unsigned char piccrequest(unsigned char *serial) { return (unsigned char)m1_request(serial); }
unsigned char piccrequestex(unsigned char *serial) { return (unsigned char)m1_request(serial); }

/* keyA1B0: 1 logs in with key A, 0 with key B */
unsigned char piccauthkey1(unsigned char *serial, unsigned char area, unsigned char keyA1B0, unsigned char *picckey)
{
    return (unsigned char)m1_auth(serial, area, keyA1B0 == 0, picckey);
}

unsigned char piccread(unsigned char block, unsigned char *piccdata) { return (unsigned char)m1_read(block, piccdata); }
unsigned char piccwrite(unsigned char block, unsigned char *piccdata) { return (unsigned char)m1_write(block, piccdata); }
unsigned char picchalt(void) { m1_halt(); return 0; }
unsigned char pcdbeep(int xms) { return xms >= 0 ? 0 : 1; }
