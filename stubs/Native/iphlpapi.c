/* Stand-in for Iphlpapi.dll SendARP: the hardware address of an IPv4 address (network byte
 * order), taken from this machine's own interfaces or, for a neighbour, from /proc/net/arp.
 * Returns 0 (NO_ERROR) or 31 (ERROR_GEN_FAILURE). */
#include <stdio.h>
#include <string.h>
#include <stdint.h>
#include <ifaddrs.h>
#include <arpa/inet.h>
#include <netinet/in.h>
#include <netpacket/packet.h>
#include <sys/socket.h>

#define NO_ERROR 0
#define ERROR_GEN_FAILURE 31

static int own_mac(int32_t dest, unsigned char mac[6])
{
    struct ifaddrs *list, *a, *b;
    int found = 0;
    if (getifaddrs(&list) != 0) return 0;
    for (a = list; a && !found; a = a->ifa_next) {
        if (!a->ifa_addr || a->ifa_addr->sa_family != AF_INET) continue;
        if (((struct sockaddr_in *)a->ifa_addr)->sin_addr.s_addr != (uint32_t)dest) continue;
        for (b = list; b; b = b->ifa_next) {
            if (b->ifa_addr && b->ifa_addr->sa_family == AF_PACKET && strcmp(a->ifa_name, b->ifa_name) == 0) {
                struct sockaddr_ll *ll = (struct sockaddr_ll *)b->ifa_addr;
                if (ll->sll_halen == 6) { memcpy(mac, ll->sll_addr, 6); found = 1; }
                break;
            }
        }
    }
    freeifaddrs(list);
    return found;
}

static int arp_mac(int32_t dest, unsigned char mac[6])
{
    char ip[64], hw[64], line[256];
    struct in_addr in;
    unsigned int m[6];
    int found = 0;
    FILE *f = fopen("/proc/net/arp", "r");
    if (!f) return 0;
    in.s_addr = (uint32_t)dest;
    while (!found && fgets(line, sizeof line, f)) {
        if (sscanf(line, "%63s %*s %*s %63s", ip, hw) == 2 && strcmp(ip, inet_ntoa(in)) == 0
            && sscanf(hw, "%x:%x:%x:%x:%x:%x", &m[0], &m[1], &m[2], &m[3], &m[4], &m[5]) == 6) {
            int i;
            for (i = 0; i < 6; i++) mac[i] = (unsigned char)m[i];
            found = 1;
        }
    }
    fclose(f);
    return found;
}

int SendARP(int32_t dest, int32_t host, uint64_t *mac, intptr_t *length)
{
    unsigned char addr[6];
    if (!own_mac(dest, addr) && !arp_mac(dest, addr)) return ERROR_GEN_FAILURE;
    if (mac) {
        *mac = 0;
        memcpy(mac, addr, 6);
    }
    if (length) *length = 6;
    return NO_ERROR;
}
