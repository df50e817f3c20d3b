/*
 * Stand-in for a serial port's modem lines on a pseudo-terminal. Mono's SerialPort uses the
 * TIOCMGET, TIOCMSET, TIOCMBIS and TIOCMBIC ioctls, which a pty refuses with ENOTTY, so Open()
 * throws. Preloaded (LD_PRELOAD) into the program and the tests, this lets those four succeed on a
 * pty (TIOCMGET gives no lines set); every other call goes to the real ioctl unchanged.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>
#include <unistd.h>

int ioctl(int fd, unsigned long request, ...)
{
	static int (*real_ioctl)(int, unsigned long, void *);
	va_list ap;
	va_start(ap, request);
	void *arg = va_arg(ap, void *);
	va_end(ap);
	if (!real_ioctl) real_ioctl = (int (*)(int, unsigned long, void *))dlsym(RTLD_NEXT, "ioctl");
	int ret = real_ioctl(fd, request, arg);
	if (ret < 0 && errno == ENOTTY && isatty(fd) && (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC)) {
		if (request == TIOCMGET && arg) *(int *)arg = 0;
		return 0;
	}
	return ret;
}
