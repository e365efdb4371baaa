/* Shared part of the card-reader stand-ins of 002_DotNetBusinessCardRW.
 * Each lib*.c here stands in for one vendor reader library (named at its top); they keep
 * the cards that "lie on the reader" in files of one folder: $CARDRW_CARDS, or
 * /tmp/cardrw-cards when that is unset.
 *   m1card.bin  a Mifare 1K card: 4-byte UID, then 64 blocks of 16 bytes. When no card file
 *               is there, a blank card (fresh UID, zero data, transport keys FF..FF) is placed.
 *   idcard.txt  a resident ID card, UTF-8 key=value lines: name, sex (1/2), nation (01..56),
 *               born, begin, end (YYYYMMDD, end may be 长期), address, idno, dept.
 *               idcard.wlt (1024 bytes), if present, is its photo. No file: no ID card.
 *   roomcard.txt a hotel room card: card number line, then the data line (empty: new card). */
#ifndef CARDRW_STUB_H
#define CARDRW_STUB_H
#include <stddef.h>

typedef struct { unsigned char uid[4]; unsigned char blk[64][16]; } m1card;
typedef struct {
    char name[96], sex[8], nation[8], born[16], address[256], idno[40], dept[96], begin[16], end[16];
} idcard;

/* n random bytes, for the numbers of new cards */
void random_bytes(unsigned char *b, int n);
/* path of a file in the card folder (folder created on demand) */
void card_path(char *buf, size_t n, const char *name);
/* the M1 card on the reader; 0 on success */
int m1_load(m1card *c);
int m1_save(const m1card *c);
/* reader session over the M1 card: log in to a sector, then read/write its blocks.
 * Return 0 on success, 1 no card / other card, 2 wrong key, 3 block not logged in / read-only. */
int m1_request(unsigned char uid[4]);
int m1_auth(const unsigned char uid[4], int sector, int keyB, const unsigned char key[6]);
int m1_read(int block, unsigned char out[16]);
int m1_write(int block, const unsigned char in[16]);
void m1_halt(void);

/* the ID card on the reader; 0 when one lies there */
int id_load(idcard *c);
/* the card's 256-byte text message (UTF-16LE, resident layout) and 1024-byte photo */
void id_text_block(const idcard *c, unsigned char out[256]);
void id_photo(unsigned char out[1024]);
const char *id_sex_text(const idcard *c);
const char *id_nation_text(const idcard *c);
/* copies src into dst of cap bytes, cut at a UTF-8 character boundary, NUL-terminated */
void copy_utf8(char *dst, size_t cap, const char *src);
/* Windows path to this machine's: backslashes become slashes */
void unix_path(char *dst, size_t cap, const char *src);
/* draws a 1024-byte photo as a 32x32 greyscale bitmap file; 0 on success */
int write_bmp(const char *path, const unsigned char photo[1024]);
#endif
