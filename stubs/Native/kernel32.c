/* Stand-in for Kernel32.dll GetLastError: the calling thread's last system error (errno). */
#include <errno.h>

unsigned int GetLastError(void)
{
    return (unsigned int)errno;
}
