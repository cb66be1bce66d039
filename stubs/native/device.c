/* Stand-in for the device on the COM port (TK-1660A[V], TK-7590A[V], TK-7590G[V], TK-1770): talks raw
   bytes on stdin/stdout, e.g. under  socat pty,raw,echo=0,link=/dev/ttyUSB9 EXEC:"tkdevice TK-1660AV 1.72"
   Arguments: [model [version [USB|UART]]] [-c]  (-c: custom firmware, IDs 1/254).
   Answers the commands the program sends (identification, settings as Intel HEX, voices, firmware). */
#include <ctype.h>
#include <poll.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>
#include "settings.h"

static tk_set set;
static tk_out o;
static const char *model = "TK-1660AV", *ver = "1.72", *conn = "UART";
static int echo = 1;
static char vinfo[32] = "0";                                    /* AT*V */
static struct { unsigned char *d; size_t n; char mm[64]; } voi[100];
static unsigned char ib[4096];
static int ip, in;

static int getb(int ms)                                         /* next byte, -1 after ms idle */
{
    if (ip == in) {
        struct pollfd p = { 0, POLLIN, 0 };
        if (ms >= 0 && poll(&p, 1, ms) <= 0) return -1;
        if ((in = (int)read(0, ib, sizeof ib)) <= 0) exit(0);
        ip = 0;
    }
    return ib[ip++];
}

static void out(const void *p, size_t n)
{
    for (ssize_t k; n && (k = write(1, p, n)) > 0; p = (const char *)p + k, n -= (size_t)k) ;
}

static void say(const char *s) { out("\r\n", 2); out(s, strlen(s)); out("\r\n", 2); }

static unsigned long crc32(const unsigned char *p, size_t n)
{
    unsigned long c = 0xFFFFFFFFUL;
    while (n--) { c ^= *p++; for (int k = 0; k < 8; k++) c = c & 1 ? 0xEDB88320UL ^ (c >> 1) : c >> 1; }
    return c ^ 0xFFFFFFFFUL;
}

static int voino(const char *p)                                 /* "N" → 0..99, else -1 */
{
    char *e;
    long n = strtol(p, &e, 10);
    return isdigit((unsigned char)*p) && !*e && n <= 99 ? (int)n : -1;
}

static void stx(void)                                           /* ATSTX: HEX lines up to the EOF record */
{
    static char t[1 << 17];
    size_t n = 0, ls = 0;
    int c, bad = 0;
    say("OK");
    while ((c = getb(30000)) >= 0) {
        if (n < sizeof t - 1) t[n++] = (char)c; else bad = 1;
        if (c != '\r' && c != '\n') continue;
        if (n - ls >= 10 && t[ls] == ':' && t[ls + 7] == '0' && t[ls + 8] == '1') break;
        ls = n;
    }
    t[n] = 0;
    say(c >= 0 && !bad && tk_hex_apply(&set, t) == 0 ? "OK" : "ERROR");
}

static size_t recv(unsigned char *b, size_t n)
{
    size_t k = 0;
    for (int c; k < n && (c = getb(30000)) >= 0; ) b[k++] = (unsigned char)c;
    return k;
}

static void vtm(int v)                                          /* AT#VTM=N: receive a WAV, keep its data */
{
    unsigned char h[12], *w;
    char s[32];
    snprintf(s, sizeof s, "RECORD No.%d", v);
    say(s);
    say("CONNECT");
    if (recv(h, 12) < 12 || memcmp(h, "RIFF", 4) || memcmp(h + 8, "WAVE", 4)) { say("ERROR"); return; }
    size_t n = (size_t)h[4] | (size_t)h[5] << 8 | (size_t)h[6] << 16 | (size_t)h[7] << 24, p;
    if (n < 4 || n > (64u << 20) || !(w = malloc(n + 8)) || recv(w + 12, n - 4) < n - 4) { say("ERROR"); return; }
    memcpy(w, h, 12);
    for (p = 12; p + 8 <= n + 8; ) {
        size_t sz = (size_t)w[p + 4] | (size_t)w[p + 5] << 8 | (size_t)w[p + 6] << 16 | (size_t)w[p + 7] << 24;
        if (sz > n + 8 - p - 8) sz = n + 8 - p - 8;
        if (!memcmp(w + p, "data", 4)) {
            free(voi[v].d);
            voi[v].d = malloc(sz + 1);
            memcpy(voi[v].d, w + p + 8, sz);
            voi[v].n = sz;
            free(w);
            say("OK");
            return;
        }
        p += 8 + sz + (sz & 1);
    }
    free(w);
    say("ERROR");
}

static void vrm(int v)                                          /* AT#VRM=N: the data, DLE doubled, DLE ETX */
{
    if (!voi[v].d) { say("NO RECORD"); return; }
    unsigned char *b = malloc(voi[v].n * 2 + 2);
    size_t k = 0;
    for (size_t i = 0; i < voi[v].n; i++) { b[k++] = voi[v].d[i]; if (voi[v].d[i] == 0x10) b[k++] = 0x10; }
    b[k++] = 0x10;
    b[k++] = 0x03;
    say("CONNECT");
    usleep(100000);
    out(b, k);
    free(b);
}

static void vmc(const char *a)                                  /* AT#VMC=N / AT#VMC=ALL */
{
    int v = voino(a), all = !strcmp(a, "ALL"), any = 0;
    char s[32];
    if (v < 0 && !all) { say("ERROR"); return; }
    for (int i = 0; i < 100; i++)
        if ((all || i == v) && voi[i].d) { free(voi[i].d); voi[i].d = NULL; voi[i].mm[0] = 0; any = 1; }
    if (!any) { say("OK"); return; }
    snprintf(s, sizeof s, all ? "ERASE ALL" : "ERASE No.%d", v);
    say(s);
    out("\x10\x03", 2);
}

static void vmm(const char *p)                                  /* AT#VMMn=v[#VMMn=v...] */
{
    int n[20], k = 0;
    char val[20][64];
    while (*p) {
        char *e;
        if (strncmp(p, "#VMM", 4) || !isdigit((unsigned char)p[4])) { say("ERROR"); return; }
        long v = strtol(p + 4, &e, 10);
        size_t len;
        if (*e != '=' || v > 99 || k == 20) { say("ERROR"); return; }
        for (e++; *e == ' '; e++) ;
        len = strcspn(e, "#");
        while (len && e[len - 1] == ' ') len--;
        if (len >= sizeof val[0]) { say("ERROR"); return; }
        memcpy(val[k], e, len);
        val[k][len] = 0;
        n[k++] = (int)v;
        p = e + strcspn(e, "#");
    }
    for (int i = 0; i < k; i++) if (!voi[n[i]].d) { say("NO RECORD"); return; }
    for (int i = 0; i < k; i++) strcpy(voi[n[i]].mm, val[i]);
    say(k ? "OK" : "ERROR");
}

static void firm(const char *name)                              /* "ATU...<CRC-32 hex>": receive the file */
{
    size_t n = strlen(name), k = 0, cap = 1 << 20;
    unsigned char *b = malloc(cap);
    char *e;
    unsigned long want = n >= 8 ? strtoul(name + n - 8, &e, 16) : 0;
    if (n < 16 || *e || strspn(name + n - 8, "0123456789ABCDEF") != 8) { free(b); say("ERROR"); return; }
    say("CONNECT");
    for (int c; (c = getb(k ? 2000 : 30000)) >= 0; b[k++] = (unsigned char)c)
        if (k == cap) b = realloc(b, cap *= 2);
    say(k && crc32(b, k) == want ? "COMPLETED" : "CRC ERROR");
    free(b);
}

static void cmd(const char *line)
{
    char u[256], s[96];
    size_t n = 0;
    while (*line == ' ') line++;
    for (; line[n] && n < sizeof u - 1; n++) u[n] = (char)toupper((unsigned char)line[n]);
    while (n && u[n - 1] == ' ') n--;
    u[n] = 0;
    if (!strcmp(u, "ATE0") || !strcmp(u, "ATE")) { echo = 0; say("OK"); }
    else if (!strcmp(u, "ATE1")) { echo = 1; say("OK"); }
    else if (!strcmp(u, "ATI3")) { snprintf(s, sizeof s, "ELRAVO Network Control Version %s", ver); say(s); say("OK"); }
    else if (!strcmp(u, "ATI4")) { say(model); say("OK"); }
    else if (!strcmp(u, "ATI23") && set.model == TK_1770) { say(conn); say("OK"); }
    else if (!strcmp(u, "AT*V?")) { say(vinfo); say("OK"); }
    else if (!strncmp(u, "AT*V", 4) && n > 4 && n - 4 < sizeof vinfo && strspn(u + 4, "0123456789") == n - 4) { strcpy(vinfo, u + 4); say("OK"); }
    else if (!strcmp(u, "AT&W")) say("OK");
    else if (!strcmp(u, "ATSTX")) stx();
    else if (!strncmp(u, "AT#VMM", 6)) vmm(u + 2);
    else if (!strncmp(u, "AT#VTM=", 7)) { if (voino(u + 7) >= 0) vtm(voino(u + 7)); else say("ERROR"); }
    else if (!strncmp(u, "AT#VRM=", 7)) { if (voino(u + 7) >= 0) vrm(voino(u + 7)); else say("ERROR"); }
    else if (!strncmp(u, "AT#VMC=", 7)) vmc(u + 7);
    else if (!strncmp(u, "ATU", 3) && set.model == TK_1770) firm(u);
    else { o.n = 0; tk_exec(&set, u, n, &o); out(o.s, o.n); }
}

int main(int argc, char **argv)
{
    const char *pos[3] = { model, ver, conn };
    char line[1024];
    size_t n = 0;
    for (int i = 1, k = 0; i < argc; i++)
        if (!strcmp(argv[i], "-c")) set.custom = 1;
        else if (k < 3) pos[k++] = argv[i];
    model = pos[0]; ver = pos[1]; conn = pos[2];
    set.model = !strncmp(model, "TK-1660", 7) ? TK_1660 : !strncmp(model, "TK-7590G", 8) ? TK_7590G
              : !strncmp(model, "TK-7590", 7) ? TK_7590A : !strncmp(model, "TK-1770", 7) ? TK_1770 : -1;
    if (set.model < 0) { fprintf(stderr, "usage: tkdevice [TK-1660A[V]|TK-7590A[V]|TK-7590G[V]|TK-1770 [version [USB|UART]]] [-c]\n"); return 2; }
    tk_factory(&set);
    for (int c;;) {
        c = getb(-1);
        if (c == '\n') continue;                                /* LF ignored */
        if (echo) { unsigned char b = (unsigned char)c; out(&b, 1); }
        if (c == 8 || c == 127) { if (n) n--; continue; }
        if (c != '\r') { if (n < sizeof line - 1) line[n++] = (char)c; continue; }
        line[n] = 0;
        n = 0;
        cmd(line);
    }
}
