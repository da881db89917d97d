/* Stand-in help for trying the serial port against the device stand-in (stubs/device.py):
 * an LD_PRELOAD library. Mono's SerialPort sets DTR and RTS with modem-line ioctls that a pty
 * refuses (ENOTTY). Where the real ioctl fails so, this one answers TIOCMGET, TIOCMSET, TIOCMBIS
 * and TIOCMBIC from a remembered value. Every other call goes to the real ioctl unchanged.
 * Build: gcc -shared -fPIC -o stubs/ptyshim.so stubs/ptyshim.c -ldl */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

static int modem_lines = TIOCM_DTR | TIOCM_RTS;

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, void *) = 0;
    va_list args;
    va_start(args, request);
    void *arg = va_arg(args, void *);
    va_end(args);
    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, void *))dlsym(RTLD_NEXT, "ioctl");
    int result = real_ioctl(fd, request, arg);
    if (result == 0 || errno != ENOTTY)
        return result;
    int *bits = (int *)arg;
    switch (request) {
    case TIOCMGET: *bits = modem_lines; return 0;
    case TIOCMSET: modem_lines = *bits; return 0;
    case TIOCMBIS: modem_lines |= *bits; return 0;
    case TIOCMBIC: modem_lines &= ~*bits; return 0;
    }
    return result;
}
