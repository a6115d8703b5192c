/*
 * Stand-in for scsdll.dll, the network library of the scale model "A" that 052 downloads PLU
 * records to (scTestConnectAstra, scSendPluAstra). No scale is attached here: the stand-in plays
 * a scale at a loopback address (127.x.x.x) and answers -1 (not reached) for any other address.
 * The records a download sends are appended, one a line, to scale_<ip>_<port>.plu in the working
 * directory, so that what the scale received can be read back.
 */
#include <arpa/inet.h>
#include <stdio.h>
#include <string.h>

static int is_scale(const char *ip)
{
    struct in_addr addr;
    return ip != NULL && inet_pton(AF_INET, ip, &addr) == 1 && (ntohl(addr.s_addr) >> 24) == 127;
}

double scTestConnectAstra(const char *ip, double port)
{
    return is_scale(ip) && port > 0 ? 0 : -1;
}

double scSendPluAstra(const char *data, const char *ip, double port)
{
    char path[128];
    FILE *f;
    const char *p;
    int records = 0;

    if (!is_scale(ip) || port <= 0 || data == NULL)
        return -1;
    snprintf(path, sizeof path, "scale_%s_%.0f.plu", ip, port);
    f = fopen(path, "a");
    if (f == NULL)
        return -1;
    for (p = data; *p != '\0';)
    {
        size_t len = strcspn(p, "\r\n");
        if (len > 0)
        {
            fwrite(p, 1, len, f);
            fputc('\n', f);
            records++;
        }
        p += len;
        p += strspn(p, "\r\n");
    }
    fclose(f);
    return records;
}
