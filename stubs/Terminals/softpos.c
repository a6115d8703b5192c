/*
 * Stand-in for the card terminal library "softpos" (CreditTrans), used by bank adapter 006.
 * A payment terminal is a device that is not rebuilt here: this stand-in lets the adapter run
 * and never approves anything. Every request is answered with return code "99" (no card was
 * presented at the terminal), padded to the reply buffer the caller reserved.
 */
#include <string.h>

int CreditTrans(const char *strIn, char *sbOut)
{
    const char *reply = "99";
    (void)strIn;
    strcpy(sbOut, reply);
    return 0;
}
