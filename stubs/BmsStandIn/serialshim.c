/* serialshim.c - a stand-in piece for the serial cable (not part of the real device or program):
 * lets Mono's SerialPort open a pseudo-terminal.
 *
 * Mono's SerialPort.Open() sets DTR/RTS with ioctl(TIOCMGET/TIOCMSET/TIOCMBIS/TIOCMBIC); on a pty
 * those fail with ENOTTY and Open() throws. Loaded with LD_PRELOAD, this wraps ioctl(): when the
 * real call fails with ENOTTY for one of those four requests it reports success instead (TIOCMGET
 * answers DTR|RTS|CTS|DSR|CD). Every other call goes straight to the real ioctl.
 *
 *   LD_PRELOAD=/path/to/serialshim.so mono dalrimex.exe
 *
 * The BMS stand-in also preloads it into its socat child with SERIALSHIM_PARENT=<pid>: the
 * constructor then asks the kernel to SIGTERM socat when that parent dies, so no socat is left over.
 *
 * Build: gcc -shared -fPIC -o serialshim.so serialshim.c -ldl
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <signal.h>
#include <stdarg.h>
#include <stdlib.h>
#include <sys/ioctl.h>
#include <sys/prctl.h>
#include <unistd.h>

typedef int (*ioctl_fn)(int, unsigned long, ...);

int ioctl(int fd, unsigned long request, ...)
{
    static ioctl_fn real_ioctl;
    if (!real_ioctl)
        real_ioctl = (ioctl_fn)dlsym(RTLD_NEXT, "ioctl");

    va_list ap;
    va_start(ap, request);
    void *arg = va_arg(ap, void *);
    va_end(ap);

    int rc = real_ioctl(fd, request, arg);
    if (rc == -1 && errno == ENOTTY) {
        switch (request) {
        case TIOCMGET:
            if (arg)
                *(int *)arg = TIOCM_DTR | TIOCM_RTS | TIOCM_CTS | TIOCM_DSR | TIOCM_CD;
            /* fall through */
        case TIOCMSET:
        case TIOCMBIS:
        case TIOCMBIC:
            errno = 0;
            return 0;
        }
    }
    return rc;
}

__attribute__((constructor)) static void serialshim_init(void)
{
    const char *parent = getenv("SERIALSHIM_PARENT");
    if (!parent)
        return;
    pid_t want = (pid_t)atoi(parent);
    unsetenv("SERIALSHIM_PARENT");
    prctl(PR_SET_PDEATHSIG, SIGTERM);
    if (getppid() != want) /* parent already gone */
        raise(SIGTERM);
}
