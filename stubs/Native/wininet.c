/* Stand-in for wininet.dll InternetGetConnectedState: connected when a network interface other
 * than loopback is up and has an address. The flags say LAN, or PROXY when http_proxy is set,
 * plus CONFIGURED. */
#include <stdlib.h>
#include <string.h>
#include <ifaddrs.h>
#include <net/if.h>
#include <sys/socket.h>

#define INTERNET_CONNECTION_LAN 0x02
#define INTERNET_CONNECTION_PROXY 0x04
#define INTERNET_CONNECTION_CONFIGURED 0x40

int InternetGetConnectedState(unsigned int *flags, int reserved)
{
    struct ifaddrs *list, *a;
    int up = 0;
    const char *proxy = getenv("http_proxy");

    if (!proxy || !*proxy) proxy = getenv("HTTP_PROXY");
    if (getifaddrs(&list) == 0) {
        for (a = list; a; a = a->ifa_next) {
            if (a->ifa_addr && (a->ifa_addr->sa_family == AF_INET || a->ifa_addr->sa_family == AF_INET6)
                && (a->ifa_flags & IFF_UP) && (a->ifa_flags & IFF_RUNNING) && !(a->ifa_flags & IFF_LOOPBACK))
                up = 1;
        }
        freeifaddrs(list);
    }
    if (flags)
        *flags = up ? (((proxy && *proxy) ? INTERNET_CONNECTION_PROXY : INTERNET_CONNECTION_LAN) | INTERNET_CONNECTION_CONFIGURED) : 0;
    return up;
}
