/* Stand-in for the Windows CE device's coredll.dll, which does not exist off the device.
   It holds only SipShowIM, the call that shows (1) or hides (0) the on-screen keyboard,
   and reports the state it was given on standard error. */
#include <stdio.h>

void SipShowIM(unsigned int isFlag)
{
    fprintf(stderr, "SipShowIM(%u): on-screen keyboard %s\n", isFlag, isFlag ? "shown" : "hidden");
}
