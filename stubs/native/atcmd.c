/* Stand-in for ATCmd.dll (src/ATCmd.cs): the simulated devices behind AppOrg.SendToVirtual, one on the
   1660 side (TK-1660A, TK-1770) and one on the 7590 side (TK-7590A or TK-7590G, picked by ChgCfg7590).
   Write runs each line of the command through the settings model (no echo); Read hands the reply back
   in pieces. Exports Write1660, Read1660, Write7590, Read7590, ChgCfg7590 only (cdecl, ANSI strings). */
#include <string.h>
#include "settings.h"

#define API __attribute__((visibility("default")))

typedef struct { tk_set set; tk_out out; size_t rd; } side;
static side s1660 = { { TK_1660 } }, s7590 = { { TK_7590A } };

static int wr(side *d, const char *cmd)
{
    if (!d->set.ready) tk_factory(&d->set);
    d->out.n = d->rd = 0;
    d->out.s[0] = 0;
    for (const char *p = cmd; p && *p; ) {
        size_t len = strcspn(p, "\r\n");
        tk_exec(&d->set, p, len, &d->out);
        p += len;
        if (*p == '\r' || *p == '\n') p++;
    }
    return (int)d->out.n;
}

static int rd(side *d, char *buf, int max)
{
    size_t k = d->out.n - d->rd;
    if (!buf || max < 1) return 0;
    if (k > (size_t)max - 1) k = (size_t)max - 1;
    memcpy(buf, d->out.s + d->rd, k);
    buf[k] = 0;
    d->rd += k;
    return (int)k;
}

API int Write1660(const char *cmd) { return wr(&s1660, cmd); }
API int Read1660(char *buf, int max) { return rd(&s1660, buf, max); }
API int Write7590(const char *cmd) { return wr(&s7590, cmd); }
API int Read7590(char *buf, int max) { return rd(&s7590, buf, max); }

API void ChgCfg7590(int b7590G)     /* a fresh 7590A (false) or 7590G (true) at factory settings */
{
    s7590.set.model = b7590G ? TK_7590G : TK_7590A;
    tk_factory(&s7590.set);
    s7590.out.n = s7590.rd = 0;
}
