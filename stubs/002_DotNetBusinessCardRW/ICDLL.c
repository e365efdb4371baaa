/* Stands in for ICDLL.dll, the hotel door-lock card encoder that HotelDoorLock_CJ calls.
 * The room card is roomcard.txt in the card folder (see cardrw_stub.h); a blank one with a
 * fresh 8-digit card number is placed when none is there. A new or cancelled card takes
 * IssueData; an issued one must be cancelled first. ReadData gives the stored data with the
 * card number put in as the fourth field, "|C<card number>".
 * Returns 0 done, 1 no card, 2 card error, 4 port error, 7 new card. */
#include "cardrw_stub.h"
#include <stdio.h>
#include <string.h>

static int opened = 0;
static int save(const char *no, const char *data);

static int load(char *no, char *data)
{
    char p[512];
    card_path(p, sizeof p, "roomcard.txt");
    no[0] = data[0] = 0;
    FILE *f = fopen(p, "r");
    if (f) {
        if (fgets(no, 64, f) && !fgets(data, 512, f)) data[0] = 0;
        fclose(f);
        no[strcspn(no, "\r\n")] = 0;
        data[strcspn(data, "\r\n")] = 0;
    }
    if (strlen(no) == 8) return 0;
    unsigned char uid[4];
    random_bytes(uid, 4);
    sprintf(no, "%02X%02X%02X%02X", uid[0], uid[1], uid[2], uid[3]);
    data[0] = 0;
    return save(no, data) ? 1 : 0;
}

static int save(const char *no, const char *data)
{
    char p[512];
    card_path(p, sizeof p, "roomcard.txt");
    FILE *f = fopen(p, "w");
    if (!f) return 2;
    fprintf(f, "%s\n%s\n", no, data);
    fclose(f);
    return 0;
}

int OpenPort(void) { opened = 1; return 0; }
int ClosePort(void) { if (!opened) return 4; opened = 0; return 0; }
int beep(void) { return opened ? 0 : 4; }

int GetCardNo(char *cardno)
{
    char no[64], data[512];
    cardno[0] = 0;
    if (!opened) return 4;
    if (load(no, data)) return 1;
    strcpy(cardno, no);
    return 0;
}

int ReadData(char *out)
{
    char no[64], data[512];
    out[0] = 0;
    if (!opened) return 4;
    if (load(no, data)) return 1;
    if (!data[0]) return 7;
    /* after the third field: T..|R..|S.. then |C<card number> */
    const char *p = data;
    for (int i = 0; i < 3 && p; i++) p = strchr(p + (i ? 1 : 0), '|');
    if (!p) return 2;
    sprintf(out, "%.*s|C%s%s", (int)(p - data), data, no, p);
    return 0;
}

int IssueData(const char *msg, char *cardno)
{
    char no[64], data[512];
    cardno[0] = 0;
    if (!opened) return 4;
    if (load(no, data)) return 1;
    if (data[0]) return 2;
    if (strlen(msg) >= sizeof data || save(no, msg)) return 2;
    strcpy(cardno, no);
    return 0;
}

int CancelCard(char *cardno)
{
    char no[64], data[512];
    cardno[0] = 0;
    if (!opened) return 4;
    if (load(no, data) || save(no, "")) return 1;
    strcpy(cardno, no);
    return 0;
}
