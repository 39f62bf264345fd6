/* Stand-in for Windows' kernel32.dll, for running TextDataToPaperChart under Mono on Linux: only
 * the members that FormMain calls. A named mutex is the POSIX named semaphore "/<name>". Mono maps
 * kernel32.dll to its own process ("__Internal"), so this library is loaded with LD_PRELOAD. */
#include <semaphore.h>
#include <stdio.h>

void *OpenMutex(int dwAccess, int bInherit, const char *sName)
{
    char name[256];
    sem_t *sem;

    snprintf(name, sizeof name, "/%s", sName);
    sem = sem_open(name, 0);
    return sem == SEM_FAILED ? NULL : sem;
}

int CloseHandle(void *hHandle)
{
    return sem_close(hHandle) == 0;
}
