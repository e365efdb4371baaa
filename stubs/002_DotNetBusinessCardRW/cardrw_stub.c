/* Shared part of the card-reader stand-ins: the virtual cards (see cardrw_stub.h). */
#include "cardrw_stub.h"
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>
#include <time.h>
#include <unistd.h>

void card_path(char *buf, size_t n, const char *name)
{
    const char *dir = getenv("CARDRW_CARDS");
    if (!dir || !*dir) dir = "/tmp/cardrw-cards";
    mkdir(dir, 0777);
    snprintf(buf, n, "%s/%s", dir, name);
}

void random_bytes(unsigned char *b, int n)
{
    FILE *r = fopen("/dev/urandom", "rb");
    if (!r || fread(b, 1, n, r) != (size_t)n) { srand((unsigned)time(NULL) ^ (unsigned)getpid()); for (int i = 0; i < n; i++) b[i] = (unsigned char)rand(); }
    if (r) fclose(r);
}

static void blank_card(m1card *c)
{
    random_bytes(c->uid, 4);
    memset(c->blk, 0, sizeof c->blk);
    memcpy(c->blk[0], c->uid, 4);
    c->blk[0][4] = c->uid[0] ^ c->uid[1] ^ c->uid[2] ^ c->uid[3];
    static const unsigned char trailer[16] = {0xFF,0xFF,0xFF,0xFF,0xFF,0xFF,0xFF,0x07,0x80,0x69,0xFF,0xFF,0xFF,0xFF,0xFF,0xFF};
    for (int s = 0; s < 16; s++) memcpy(c->blk[s * 4 + 3], trailer, 16);
}

int m1_load(m1card *c)
{
    char p[512];
    card_path(p, sizeof p, "m1card.bin");
    FILE *f = fopen(p, "rb");
    if (f) {
        size_t n = fread(c, 1, sizeof *c, f);
        fclose(f);
        if (n == sizeof *c) return 0;
    }
    blank_card(c);
    return m1_save(c);
}

int m1_save(const m1card *c)
{
    char p[512], t[520];
    card_path(p, sizeof p, "m1card.bin");
    snprintf(t, sizeof t, "%s.tmp", p);
    FILE *f = fopen(t, "wb");
    if (!f) return 1;
    size_t n = fwrite(c, 1, sizeof *c, f);
    fclose(f);
    if (n != sizeof *c) return 1;
    return rename(t, p) == 0 ? 0 : 1;
}

/* the reader's login: card UID and sector, -1 when none */
static unsigned char s_uid[4];
static int s_sector = -1;

int m1_request(unsigned char uid[4])
{
    m1card c;
    if (m1_load(&c)) return 1;
    memcpy(uid, c.uid, 4);
    return 0;
}

int m1_auth(const unsigned char uid[4], int sector, int keyB, const unsigned char key[6])
{
    m1card c;
    s_sector = -1;
    if (sector < 0 || sector > 15 || m1_load(&c) || memcmp(uid, c.uid, 4)) return 1;
    if (memcmp(c.blk[sector * 4 + 3] + (keyB ? 10 : 0), key, 6)) return 2;
    memcpy(s_uid, uid, 4);
    s_sector = sector;
    return 0;
}

static int logged_in(m1card *c, int block)
{
    if (block < 0 || block > 63 || m1_load(c)) return 1;
    if (memcmp(s_uid, c->uid, 4)) return 1;
    return (s_sector >= 0 && block / 4 == s_sector) ? 0 : 3;
}

int m1_read(int block, unsigned char out[16])
{
    m1card c;
    int r = logged_in(&c, block);
    if (r) return r;
    memcpy(out, c.blk[block], 16);
    return 0;
}

int m1_write(int block, const unsigned char in[16])
{
    m1card c;
    int r = logged_in(&c, block);
    if (r) return r;
    if (block == 0) return 3;
    memcpy(c.blk[block], in, 16);
    return m1_save(&c);
}

void m1_halt(void) { s_sector = -1; }

static void set_field(idcard *c, const char *k, const char *v)
{
    struct { const char *key; char *dst; size_t cap; } f[] = {
        {"name", c->name, sizeof c->name}, {"sex", c->sex, sizeof c->sex}, {"nation", c->nation, sizeof c->nation},
        {"born", c->born, sizeof c->born}, {"address", c->address, sizeof c->address}, {"idno", c->idno, sizeof c->idno},
        {"dept", c->dept, sizeof c->dept}, {"begin", c->begin, sizeof c->begin}, {"end", c->end, sizeof c->end}};
    for (size_t i = 0; i < sizeof f / sizeof f[0]; i++)
        if (!strcmp(k, f[i].key)) copy_utf8(f[i].dst, f[i].cap, v);
}

int id_load(idcard *c)
{
    char p[512], line[512];
    card_path(p, sizeof p, "idcard.txt");
    FILE *f = fopen(p, "r");
    if (!f) return 1;
    memset(c, 0, sizeof *c);
    while (fgets(line, sizeof line, f)) {
        line[strcspn(line, "\r\n")] = 0;
        char *eq = strchr(line, '=');
        if (!eq) continue;
        *eq = 0;
        set_field(c, line, eq + 1);
    }
    fclose(f);
    return 0;
}

/* one UTF-8 character to a code point (BMP only), advancing *s */
static unsigned next_cp(const unsigned char **s)
{
    const unsigned char *p = *s;
    unsigned cp;
    if (p[0] < 0x80) { cp = p[0]; *s += 1; }
    else if ((p[0] & 0xE0) == 0xC0 && p[1]) { cp = ((p[0] & 0x1F) << 6) | (p[1] & 0x3F); *s += 2; }
    else if ((p[0] & 0xF0) == 0xE0 && p[1] && p[2]) { cp = ((p[0] & 0x0F) << 12) | ((p[1] & 0x3F) << 6) | (p[2] & 0x3F); *s += 3; }
    else { cp = '?'; *s += 1; }
    return cp;
}

/* writes text as UTF-16LE into chars characters at out, padded with spaces */
static void put_utf16(unsigned char *out, int chars, const char *text)
{
    const unsigned char *s = (const unsigned char *)text;
    for (int i = 0; i < chars; i++) {
        unsigned cp = *s ? next_cp(&s) : ' ';
        out[2 * i] = cp & 0xFF;
        out[2 * i + 1] = (cp >> 8) & 0xFF;
    }
}

void id_text_block(const idcard *c, unsigned char out[256])
{
    memset(out, 0, 256);
    put_utf16(out + 0, 15, c->name);
    put_utf16(out + 30, 1, c->sex);
    put_utf16(out + 32, 2, c->nation);
    put_utf16(out + 36, 8, c->born);
    put_utf16(out + 52, 35, c->address);
    put_utf16(out + 122, 18, c->idno);
    put_utf16(out + 158, 15, c->dept);
    put_utf16(out + 188, 8, c->begin);
    put_utf16(out + 204, 8, c->end);
    put_utf16(out + 220, 18, "");
}

void id_photo(unsigned char out[1024])
{
    char p[512];
    memset(out, 0, 1024);
    card_path(p, sizeof p, "idcard.wlt");
    FILE *f = fopen(p, "rb");
    if (f) { size_t n = fread(out, 1, 1024, f); (void)n; fclose(f); }
}

const char *id_sex_text(const idcard *c)
{
    return !strcmp(c->sex, "1") ? "男" : !strcmp(c->sex, "2") ? "女" : "未知";
}

const char *id_nation_text(const idcard *c)
{
    static const char *names[] = {"汉","蒙古","回","藏","维吾尔","苗","彝","壮","布依","朝鲜","满","侗","瑶","白",
        "土家","哈尼","哈萨克","傣","黎","傈僳","佤","畲","高山","拉祜","水","东乡","纳西","景颇","柯尔克孜","土",
        "达斡尔","仫佬","羌","布朗","撒拉","毛南","仡佬","锡伯","阿昌","普米","塔吉克","怒","乌孜别克","俄罗斯",
        "鄂温克","德昴","保安","裕固","京","塔塔尔","独龙","鄂伦春","赫哲","门巴","珞巴","基诺"};
    int n = atoi(c->nation);
    return (n >= 1 && n <= 56) ? names[n - 1] : "未知";
}

void copy_utf8(char *dst, size_t cap, const char *src)
{
    size_t n = strlen(src);
    if (cap == 0) return;
    if (n >= cap) {
        n = cap - 1;
        while (n > 0 && ((unsigned char)src[n] & 0xC0) == 0x80) n--;
    }
    memcpy(dst, src, n);
    dst[n] = 0;
}

void unix_path(char *dst, size_t cap, const char *src)
{
    copy_utf8(dst, cap, src);
    for (char *p = dst; *p; p++) if (*p == '\\') *p = '/';
}

int write_bmp(const char *path, const unsigned char photo[1024])
{
    unsigned char h[54 + 1024] = {'B', 'M'};
    unsigned size = sizeof h + 32 * 32, v;
    FILE *f = fopen(path, "wb");
    if (!f) return 1;
    #define PUT32(o, x) (v = (x), h[o] = v & 0xFF, h[o + 1] = (v >> 8) & 0xFF, h[o + 2] = (v >> 16) & 0xFF, h[o + 3] = v >> 24)
    PUT32(2, size); PUT32(10, sizeof h); PUT32(14, 40); PUT32(18, 32); PUT32(22, 32);
    h[26] = 1; h[28] = 8; PUT32(34, 32 * 32); PUT32(46, 256);
    for (int i = 0; i < 256; i++) { h[54 + 4 * i] = h[55 + 4 * i] = h[56 + 4 * i] = (unsigned char)i; }
    int ok = fwrite(h, 1, sizeof h, f) == sizeof h && fwrite(photo, 1, 1024, f) == 1024;
    fclose(f);
    return ok ? 0 : 1;
}
