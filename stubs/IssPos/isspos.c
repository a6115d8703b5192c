/* Stand-in for IssPos.dll, the native dongle and device library of the store programs (the
 * hardware key cannot be had here). Built with gcc into libIssPos.so next to the programs (Mono
 * finds "IssPos.dll" as libIssPos.so). Only the entry points the code calls:
 * - desEnStr/desDeStr and desEncrypt/desDerypt: the programs keep their own settings with these
 *   (the database password in the registry), so they encrypt for real: DES (OpenSSL's libcrypto),
 *   ECB with PKCS#5 padding, under this stand-in's own key, written as upper-case hex. What one
 *   encrypts the other reads back; a result that does not fit the caller's buffer, or text that is
 *   not this stand-in's hex, gives false.
 * - The dongle check is LockInfo's and refuses; no dongle function is exported here.
 * - Devices (stocktake terminal, LPT port, M1 card reader): none is attached, so each open answers
 *   as the code's "not found". */
#include <stdlib.h>
#include <string.h>
#include <openssl/des.h>

static const unsigned char standin_key[8] = { 's', 't', 'a', 'n', 'd', '-', 'i', 'n' };

static void schedule(DES_key_schedule *ks)
{
    DES_cblock key;
    memcpy(key, standin_key, 8);
    DES_set_key_unchecked(&key, ks);
}

static int encrypt_hex(const char *source, char *out, int size)
{
    static const char digits[] = "0123456789ABCDEF";
    DES_key_schedule ks;
    size_t len, padded, i, j;
    unsigned char *buf;
    if (source == NULL || out == NULL) return 0;
    len = strlen(source);
    padded = (len / 8 + 1) * 8;
    if ((size_t)size < padded * 2 + 1) return 0;
    buf = malloc(padded);
    if (buf == NULL) return 0;
    memcpy(buf, source, len);
    memset(buf + len, (int)(padded - len), padded - len);
    schedule(&ks);
    for (i = 0; i < padded; i += 8)
        DES_ecb_encrypt((const_DES_cblock *)(buf + i), (DES_cblock *)(buf + i), &ks, DES_ENCRYPT);
    for (i = 0, j = 0; i < padded; i++) {
        out[j++] = digits[buf[i] >> 4];
        out[j++] = digits[buf[i] & 15];
    }
    out[j] = 0;
    free(buf);
    return 1;
}

static int hexval(char c)
{
    if (c >= '0' && c <= '9') return c - '0';
    if (c >= 'A' && c <= 'F') return c - 'A' + 10;
    if (c >= 'a' && c <= 'f') return c - 'a' + 10;
    return -1;
}

static int decrypt_hex(const char *source, char *out, int size)
{
    DES_key_schedule ks;
    size_t len, n, i;
    unsigned char *buf;
    int pad, ok = 1;
    if (source == NULL || out == NULL) return 0;
    len = strlen(source);
    if (len == 0 || len % 16 != 0) return 0;
    n = len / 2;
    buf = malloc(n);
    if (buf == NULL) return 0;
    for (i = 0; i < n && ok; i++) {
        int hi = hexval(source[2 * i]), lo = hexval(source[2 * i + 1]);
        if (hi < 0 || lo < 0) ok = 0;
        else buf[i] = (unsigned char)(hi * 16 + lo);
    }
    if (ok) {
        schedule(&ks);
        for (i = 0; i < n; i += 8)
            DES_ecb_encrypt((const_DES_cblock *)(buf + i), (DES_cblock *)(buf + i), &ks, DES_DECRYPT);
        pad = buf[n - 1];
        if (pad < 1 || pad > 8) ok = 0;
        for (i = n - pad; ok && i < n; i++)
            if (buf[i] != pad) ok = 0;
        if (ok && (size_t)size < n - pad + 1) ok = 0;
        if (ok) {
            memcpy(out, buf, n - pad);
            out[n - pad] = 0;
        }
    }
    free(buf);
    return ok;
}

int desEnStr(const char *source, char *buffer, int size) { return encrypt_hex(source, buffer, size); }
int desDeStr(const char *source, char *buffer, int size) { return decrypt_hex(source, buffer, size); }
int desEncrypt(const char *source, char *buffer, int size) { return encrypt_hex(source, buffer, size); }
int desDerypt(const char *source, char *buffer, int size) { return decrypt_hex(source, buffer, size); }

/* Stocktake terminal SX3500: -1, no terminal answers on the port. */
int checkSX3500(int port, long baud) { (void)port; (void)baud; return -1; }

/* LPT port: the invalid handle (-1), so the port reports not open. */
void *LptOpen(const char *name) { (void)name; return (void *)(long)-1; }
void LptClose(void *h) { (void)h; }
int LptSend(void *h, const unsigned char *data, int n) { (void)h; (void)data; (void)n; return 0; }

/* M1 card reader: a negative handle, no reader found. */
void *mw_rf_init(int port, int baud) { (void)port; (void)baud; return (void *)(long)-1; }
