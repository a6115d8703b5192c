/* Stand-in for runwait.dll, the small Windows library the POS start calls through
 * DllImport("runwait.dll") to run a command line and wait for it to end (RunWait). Built with gcc
 * into librunwait.so next to the program (Mono finds "runwait.dll" as librunwait.so). It runs the
 * command through the shell and returns its exit status; the window style has no meaning here. */
#include <stdlib.h>
#include <sys/wait.h>

int RunWait(const char *command, int style)
{
    int status;
    (void)style;
    if (command == NULL)
        return -1;
    status = system(command);
    if (status == -1)
        return -1;
    return WIFEXITED(status) ? WEXITSTATUS(status) : -1;
}
