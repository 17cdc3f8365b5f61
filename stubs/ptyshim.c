/* Stand-in support for the hygrometer stand-in (hygrometer.py), not part of the program.
 * Mono's SerialPort.Open fails on a pseudo-terminal with "Inappropriate ioctl for device":
 * a pty has no modem-control lines, so TIOCMGET, TIOCMSET, TIOCMBIS and TIOCMBIC answer ENOTTY.
 * Preloaded (LD_PRELOAD=stubs/ptyshim.so), this lets those four succeed where they answer
 * ENOTTY (TIOCMGET then reports no lines set) and passes every other call through unchanged.
 * Build: gcc -shared -fPIC -o stubs/ptyshim.so stubs/ptyshim.c -ldl */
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
	int result;

	va_start(args, request);
	arg = va_arg(args, void *);
	va_end(args);
	if (!real_ioctl)
		real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
	result = real_ioctl(fd, request, arg);
	if (result == -1 && errno == ENOTTY &&
	    (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC)) {
		if (request == TIOCMGET && arg)
			*(int *)arg = 0;
		errno = 0;
		return 0;
	}
	return result;
}
