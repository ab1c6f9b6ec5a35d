/*
 * LD_PRELOAD shim for the DPR-100 stand-in's pseudo-terminal: Mono's SerialPort.Open sets DTR and RTS
 * with the modem-control ioctls (TIOCMGET, TIOCMSET, TIOCMBIS, TIOCMBIC), which a Linux pty refuses.
 * Where the real call fails, those ioctls answer success (TIOCMGET with no lines set). Every other
 * call goes to the C library unchanged. It stands in for the modem lines of a real serial port.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, ...);
    va_list args;
    void *arg;
    int rc;

    va_start(args, request);
    arg = va_arg(args, void *);
    va_end(args);
    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    rc = real_ioctl(fd, request, arg);
    if (rc == -1 && (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC)) {
        if (request == TIOCMGET)
            *(int *)arg = 0;
        errno = 0;
        rc = 0;
    }
    return rc;
}
