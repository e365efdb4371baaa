/* Stands in for SSSE32.dll, the reader library that QX100S1PeopleCardReader calls: M1 card
 * number and the ID card of cardrw_stub.c. PICC_Reader_ReadIDCard reads the card; the Get*
 * calls then give its fields as text (dates YYYYMMDD). The callers' text buffers hold 100
 * bytes (the photo path 200), so longer text is cut. Returns 0 on success. */
#include "cardrw_stub.h"
#include <stdio.h>
#include <string.h>

static int opened = 0;
static int have = 0;
static idcard card;

int ICC_Reader_Open(const char *dev_name) { opened = 1; return 1; }
int ICC_Reader_Close(int h) { if (!opened) return -1; opened = 0; return 0; }
int ICC_PosBeep(int h, unsigned char t) { return opened ? 0 : -1; }
int M1UID(int h, unsigned char *uid) { return (opened && !m1_request(uid)) ? 0 : -1; }

int PICC_Reader_ReadIDCard(int h, char *err)
{
    have = opened && !id_load(&card);
    copy_utf8(err, 100, have ? "" : (opened ? "no ID card" : "reader not open"));
    return have ? 0 : -1;
}

int GetCardType(void) { return 0; }   /* resident ID card */

static int give(char *out, const char *text, size_t cap)
{
    copy_utf8(out, cap, have ? text : "");
    return have ? 0 : -1;
}

int GetName(char *s) { return give(s, card.name, 100); }
int GetSex(char *s) { return give(s, id_sex_text(&card), 100); }
int GetNation(char *s) { return give(s, id_nation_text(&card), 100); }
int GetBirth(char *s) { return give(s, card.born, 100); }
int GetAddress(char *s) { return give(s, card.address, 100); }
int GetCertNo(char *s) { return give(s, card.idno, 100); }
int GetEffectDate(char *s) { return give(s, card.begin, 100); }
int GetExpireDate(char *s) { return give(s, card.end, 100); }

int GetBmpFile(char *s)
{
    char path[512];
    unsigned char photo[1024];
    if (!have) { s[0] = 0; return -1; }
    card_path(path, sizeof path, "zp.bmp");
    id_photo(photo);
    if (write_bmp(path, photo)) { s[0] = 0; return -1; }
    return give(s, path, 200);
}
