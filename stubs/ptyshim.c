/*
 * ptyshim: an LD_PRELOAD shim for running the program and its unit's stand-in on a
 * pseudo-terminal. Mono's SerialPort reads the modem lines with ioctl(TIOCMGET) when it opens
 * a port; a pty has no modem lines and the kernel answers ENOTTY, so Open throws
 * "Inappropriate ioctl for device". Only in that case this reports every line low.
 * Build: gcc -shared -fPIC -o ptyshim.so ptyshim.c -ldl
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, void *);
    va_list args;
    void *arg;
    int result;

    va_start(args, request);
    arg = va_arg(args, void *);
    va_end(args);
    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, void *))dlsym(RTLD_NEXT, "ioctl");
    result = real_ioctl(fd, request, arg);
    if (result == -1 && errno == ENOTTY && request == TIOCMGET)
    {
        *(int *)arg = 0;
        return 0;
    }
    return result;
}
