/* Stands in for mi.dll, the Mifare reader library that YKCardReader calls.
 * Each block call carries the key: it logs in to the block's sector with it (as key A,
 * else as key B) and then reads or writes num_blk blocks of that sector. Returns 0 on success. */
#include "cardrw_stub.h"
#include <string.h>

/* the card number goes to value[0..3]; mode 1 halts the card after reading it */
unsigned char GET_SNR(void *com, int addr, unsigned char req, unsigned char mode, unsigned char *serial, unsigned char *value)
{
    unsigned char uid[4];
    if (m1_request(uid)) return 1;
    memcpy(value, uid, 4);
    serial[0] = 4;
    if (mode == 1) m1_halt();
    return 0;
}

static int login(int block, const unsigned char *key)
{
    unsigned char uid[4];
    if (m1_request(uid)) return 1;
    if (m1_auth(uid, block / 4, 0, key) == 0) return 0;
    return m1_auth(uid, block / 4, 1, key);
}

unsigned char API_PCDRead(void *com, int addr, unsigned char mode, unsigned char add_blk, unsigned char num_blk, unsigned char *key, unsigned char *data)
{
    int r = login(add_blk, key);
    for (int i = 0; !r && i < num_blk; i++) r = m1_read(add_blk + i, data + 16 * i);
    return (unsigned char)r;
}

unsigned char API_PCDWrite(void *com, int addr, unsigned char mode, unsigned char add_blk, unsigned char num_blk, unsigned char *key, unsigned char *data)
{
    int r = login(add_blk, key);
    for (int i = 0; !r && i < num_blk; i++) r = m1_write(add_blk + i, data + 16 * i);
    return (unsigned char)r;
}

unsigned char API_ControlBuzzer(void *com, int addr, unsigned char freq, unsigned char duration, unsigned char *value)
{
    value[0] = duration;
    return 0;
}
