/* Stand-in for the Windows registry calls (advapi32) the programs make. There is no registry
 * here, so every key is one that is not there, and the answers are Windows' for that case. */
#include <stdint.h>

#define ERROR_FILE_NOT_FOUND 2
#define ERROR_INVALID_HANDLE 6

int RegOpenKeyEx(uintptr_t key, const char *sub_key, int options, int sam, uintptr_t *result)
{
    *result = 0;
    return ERROR_FILE_NOT_FOUND;
}

int RegQueryValueExW(uintptr_t key, const void *name, int reserved, unsigned *type, void *data,
                     unsigned *size)
{
    return ERROR_INVALID_HANDLE;
}

int RegCloseKey(uintptr_t key)
{
    return ERROR_INVALID_HANDLE;
}
