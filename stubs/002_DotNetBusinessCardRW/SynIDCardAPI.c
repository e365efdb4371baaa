/* Stands in for XZX_USB\SynIDCardAPI.dll, the USB ID card reader library that
 * XZXPeopleCardReader calls, over the ID card of cardrw_stub.c. Syn_ReadMsg fills the
 * IDCardData record in the formats set before: sex and nation 1 text / 2 code, dates
 * 1 YYYYMMDD / 2 YYYY年MM月DD日, the end date with option 2 as "begin-end".
 * The photo is written as a bitmap in the card folder. Returns 0 on success. */
#include "cardrw_stub.h"
#include <stdio.h>
#include <string.h>

typedef struct {
    char Name[32], Sex[6], Nation[20], Born[18], Address[72], IDCardNo[38], GrantDept[32],
         UserLifeBegin[18], UserLifeEnd[18], PhotoFileName[255];
} IDCardData;

static int port_open = 0, sex_type = 1, nation_type = 1, born_type = 1, begin_type = 1, end_type = 1, end_option = 1;

int Syn_FindReader(void) { return 1001; }   /* the first USB port */
int Syn_OpenPort(int port) { if (port != 1001) return -1; port_open = 1; return 0; }
int Syn_ClosePort(int port) { if (!port_open) return -1; port_open = 0; return 0; }
int Syn_SetMaxRFByte(int port, unsigned char b, int ifopen) { return port_open ? 0 : -1; }
int Syn_SetPhotoType(int t) { return t == 0 ? 0 : -1; }   /* bitmap only */
int Syn_SetSexType(int t) { sex_type = t; return 0; }
int Syn_SetNationType(int t) { nation_type = t; return 0; }
int Syn_SetBornType(int t) { born_type = t; return 0; }
int Syn_SetUserLifeBType(int t) { begin_type = t; return 0; }
int Syn_SetUserLifeEType(int t, int option) { end_type = t; end_option = option; return 0; }

int Syn_StartFindIDCard(int port, unsigned char *iin, int ifopen)
{
    idcard c;
    return (port_open && !id_load(&c)) ? 0 : -1;
}

int Syn_SelectIDCard(int port, unsigned char *sn, int ifopen) { return Syn_StartFindIDCard(port, sn, ifopen); }

static void date(char *out, size_t cap, const char *d, int type)
{
    if (type == 2 && strlen(d) == 8) snprintf(out, cap, "%.4s年%.2s月%.2s日", d, d + 4, d + 6);
    else copy_utf8(out, cap, d);
}

int Syn_ReadMsg(int port, int ifopen, IDCardData *d)
{
    idcard c;
    char b[64], e[64];
    unsigned char pic[1024];
    if (!port_open || id_load(&c)) return -1;
    memset(d, 0, sizeof *d);
    copy_utf8(d->Name, sizeof d->Name, c.name);
    copy_utf8(d->Sex, sizeof d->Sex, sex_type == 2 ? c.sex : id_sex_text(&c));
    copy_utf8(d->Nation, sizeof d->Nation, nation_type == 2 ? c.nation : id_nation_text(&c));
    date(d->Born, sizeof d->Born, c.born, born_type);
    copy_utf8(d->Address, sizeof d->Address, c.address);
    copy_utf8(d->IDCardNo, sizeof d->IDCardNo, c.idno);
    copy_utf8(d->GrantDept, sizeof d->GrantDept, c.dept);
    date(d->UserLifeBegin, sizeof d->UserLifeBegin, c.begin, begin_type);
    date(b, sizeof b, c.begin, end_type);
    date(e, sizeof e, c.end, end_type);
    if (end_option == 2) { char both[130]; snprintf(both, sizeof both, "%s-%s", b, e); copy_utf8(d->UserLifeEnd, sizeof d->UserLifeEnd, both); }
    else copy_utf8(d->UserLifeEnd, sizeof d->UserLifeEnd, e);
    card_path(d->PhotoFileName, sizeof d->PhotoFileName, "zp.bmp");
    id_photo(pic);
    write_bmp(d->PhotoFileName, pic);
    return 0;
}
