/* Stand-in for the modem lines of a real serial port (LD_PRELOAD): a pseudo-terminal has none, so when
   the kernel refuses TIOCMGET/TIOCMSET/TIOCMBIS/TIOCMBIC (ENOTTY/EINVAL), answer success with DSR, CTS
   and CD on. Mono's SerialPort reaches these through ioctl() in libMonoPosixHelper. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

int ioctl(int fd, unsigned long req, ...)
{
    static int (*real)(int, unsigned long, ...);
    va_list ap;
    va_start(ap, req);
    void *arg = va_arg(ap, void *);
    va_end(ap);
    if (!real) real = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    int rc = real(fd, req, arg);
    if (rc < 0 && (errno == ENOTTY || errno == EINVAL)
        && (req == TIOCMGET || req == TIOCMSET || req == TIOCMBIS || req == TIOCMBIC)) {
        if (req == TIOCMGET && arg) *(int *)arg = TIOCM_DSR | TIOCM_CTS | TIOCM_CD;
        errno = 0;
        return 0;
    }
    return rc;
}
