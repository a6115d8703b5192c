/* Stand-in for the wininet function that 036's SysTool.TestLocalConnection calls through
 * DllImport("winInet.dll"), built with gcc into libwinInet.so (the name Mono probes) next to the
 * assemblies that call it: the machine counts as connected through its LAN while a network
 * interface other than the loopback is up and running. */
#include <ifaddrs.h>
#include <net/if.h>
#include <stddef.h>

#define INTERNET_CONNECTION_LAN 0x02

int InternetGetConnectedState(int *lpdwFlags, int dwReserved)
{
    struct ifaddrs *list, *a;
    int connected = 0;
    if (getifaddrs(&list) != 0)
        list = NULL;
    for (a = list; a != NULL; a = a->ifa_next)
        if ((a->ifa_flags & IFF_UP) && (a->ifa_flags & IFF_RUNNING) && !(a->ifa_flags & IFF_LOOPBACK))
            connected = 1;
    if (list != NULL)
        freeifaddrs(list);
    if (lpdwFlags != NULL)
        *lpdwFlags = connected ? INTERNET_CONNECTION_LAN : 0;
    return connected;
}
