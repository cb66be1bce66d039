/* Stand-in for the settings memory of one TK-1660A / TK-7590A / TK-7590G / TK-1770: S-registers,
   stored numbers (AT&Zn), the AT commands that change them, and their Intel HEX image.
   Shared by atcmd.c (ATCmd.dll) and device.c (the device on the COM port). */
#ifndef TK_SETTINGS_H
#define TK_SETTINGS_H
#include <stddef.h>

#define TK_NREG 2048                           /* S0..S2047 at addresses 0..2047 */
#define TK_NZ   10                             /* AT&Z0..AT&Z9 */
#define TK_ZLEN 32                             /* 31 characters + NUL */
#define TK_IMG  (TK_NREG + TK_NZ * TK_ZLEN)    /* the whole memory image */

enum { TK_1660, TK_7590A, TK_7590G, TK_1770 };

typedef struct { int model, custom, ready; unsigned char img[TK_IMG]; } tk_set;
typedef struct { char s[16384]; size_t n; } tk_out;

void tk_factory(tk_set *t);                                  /* AT&F */
void tk_put(tk_out *o, const char *fmt, ...);                /* append to a reply */
void tk_exec(tk_set *t, const char *line, size_t n, tk_out *o); /* one command line → reply */
int  tk_hex_apply(tk_set *t, const char *text);              /* Intel HEX → image; 0 ok, -1 error */

#endif
