/* Stand-in for the settings memory of one TK-1660A / TK-7590A / TK-7590G / TK-1770 (see settings.h):
   executes one AT command line against S0..S2047 and AT&Z0..9, and reads/writes the image as Intel HEX. */
#include <ctype.h>
#include <stdarg.h>
#include <stdio.h>
#include <string.h>
#include "settings.h"

void tk_factory(tk_set *t)
{
    int a = (t->model == TK_7590A || t->model == TK_7590G) ? 260 : 1742;
    memset(t->img, 0, sizeof t->img);
    t->img[a]     = t->custom ? 1 : t->model == TK_7590G ? 6 : 5;
    t->img[a + 1] = t->custom ? 254 : t->model == TK_7590G ? 249 : 250;
    t->ready = 1;
}

void tk_put(tk_out *o, const char *fmt, ...)
{
    va_list ap;
    va_start(ap, fmt);
    int k = vsnprintf(o->s + o->n, sizeof o->s - o->n, fmt, ap);
    va_end(ap);
    if (k > 0) o->n += (size_t)k < sizeof o->s - o->n ? (size_t)k : sizeof o->s - o->n - 1;
}

static long num(const char **p)                 /* decimal digits, -1 when none */
{
    long v = -1;
    while (isdigit((unsigned char)**p)) { v = (v < 0 ? 0 : v * 10) + (**p - '0'); if (v > 99999) v = 99999; (*p)++; }
    return v;
}

static void hexout(tk_set *t, tk_out *o)        /* ATSRX */
{
    tk_put(o, "\r\n");
    for (int a = 0; a < TK_IMG; a += 16) {
        unsigned sum = 16 + (a >> 8) + (a & 255);
        tk_put(o, ":10%04X00", a);
        for (int i = 0; i < 16; i++) { tk_put(o, "%02X", t->img[a + i]); sum += t->img[a + i]; }
        tk_put(o, "%02X\r\n", (256 - (sum & 255)) & 255);
    }
    tk_put(o, ":00000001FF\r\n");
}

void tk_exec(tk_set *t, const char *line, size_t n, tk_out *o)
{
    char c[256];
    while (n && isspace((unsigned char)line[n - 1])) n--;
    while (n && isspace((unsigned char)*line)) { line++; n--; }
    if (!n) return;                                         /* empty line: nothing */
    if (n >= sizeof c) goto err;
    for (size_t i = 0; i <= n; i++) c[i] = (char)toupper((unsigned char)(i < n ? line[i] : 0));
    if (strncmp(c, "AT", 2)) goto err;
    if (!strcmp(c + 2, "SRX")) { hexout(t, o); goto ok; }
    for (const char *p = c + 2; *p; ) {
        if (*p == ' ') { p++; continue; }
        if (*p == 'S') {                                    /* Sn=v, Sn? */
            p++;
            long r = num(&p);
            if (r < 0 || r >= TK_NREG) goto err;
            if (*p == '?') { p++; tk_put(o, "\r\n%d\r\n", t->img[r]); continue; }
            if (*p++ != '=') goto err;
            long v = num(&p);
            if (v < 0 || v > 255) goto err;
            t->img[r] = (unsigned char)v;
        } else if (p[0] == '&' && p[1] == 'F') {
            p += 2;
            tk_factory(t);
        } else if (p[0] == '&' && p[1] == 'Z' && isdigit((unsigned char)p[2]) && p[3] == '=') {
            unsigned char *z = t->img + TK_NREG + (p[2] - '0') * TK_ZLEN;
            p += 4;
            if (strlen(p) >= TK_ZLEN || strspn(p, "0123456789*#,") != strlen(p)) goto err;
            memset(z, 0, TK_ZLEN);
            memcpy(z, p, strlen(p));
            break;                                          /* the number runs to the end of the line */
        } else goto err;
    }
ok:
    tk_put(o, "\r\nOK\r\n");
    return;
err:
    tk_put(o, "\r\nERROR\r\n");
}

static int hx(const char *p)                            /* two hex digits, -1 when not */
{
    int v = 0;
    for (int i = 0; i < 2; i++) {
        int d = isdigit((unsigned char)p[i]) ? p[i] - '0' : isxdigit((unsigned char)p[i]) ? toupper((unsigned char)p[i]) - 'A' + 10 : -1;
        if (d < 0) return -1;
        v = v * 16 + d;
    }
    return v;
}

int tk_hex_apply(tk_set *t, const char *text)
{
    unsigned char img[TK_IMG], b[256 + 5];
    memcpy(img, t->img, sizeof img);
    for (const char *p = text; *p; ) {
        size_t len = strcspn(p, "\r\n");
        if (len == 0) { p++; continue; }
        if (p[0] != ':' || len < 11 || len > 11 + 2 * 255 || (len - 1) % 2) return -1;
        int nb = (int)(len - 1) / 2, sum = 0;
        for (int i = 0; i < nb; i++) { int v = hx(p + 1 + 2 * i); if (v < 0) return -1; b[i] = (unsigned char)v; sum += v; }
        if (b[0] + 5 != nb || (sum & 255)) return -1;
        int addr = b[1] << 8 | b[2];
        if (b[3] == 1) { memcpy(t->img, img, sizeof img); return 0; }     /* EOF record */
        if (b[3] != 0 || addr + b[0] > TK_IMG) return -1;
        memcpy(img + addr, b + 4, b[0]);
        p += len;
    }
    return -1;                                          /* no EOF record */
}
