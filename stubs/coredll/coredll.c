/* Stand-in for the Windows CE system library coredll.dll, built as libcoredll.so and mapped by the
   <dllmap> lines of the program's app.config. It holds every entry point the client imports; this
   machine has no soft keyboard, device id driver, speaker or power manager, so those answer as a
   device without them would. Atoms are kept for the life of the process. */
#include <errno.h>
#include <stdlib.h>
#include <string.h>

#define ERROR_NOT_SUPPORTED 50

void MessageBeep(int code) { (void)code; }

int KernelIoControl(int code, void *in, int insize, void *out, int outsize, int *returned)
{
    (void)code; (void)in; (void)insize; (void)out; (void)outsize; (void)returned;
    errno = ERROR_NOT_SUPPORTED;
    return 0;
}

int SipShowIM(int flag) { (void)flag; return 1; }
int SipSetCurrentIM(void *clsid) { (void)clsid; return 1; }
void *FindWindow(const char *cls, const char *caption) { (void)cls; (void)caption; return NULL; }
void *GetWindow(void *hwnd, int type) { (void)hwnd; (void)type; return NULL; }
void *GetDC(void *hwnd) { (void)hwnd; return NULL; }
void ReleaseDC(void *hwnd, void *hdc) { (void)hwnd; (void)hdc; }
int GetPixel(void *hdc, int x, int y) { (void)hdc; (void)x; (void)y; return 0; }
void SetPixel(void *hdc, int x, int y, int color) { (void)hdc; (void)x; (void)y; (void)color; }
int SetSystemPowerState(const char *state, int flags, int options) { (void)state; (void)flags; (void)options; return 0; }
int PlaySound(void *sound, void *hmod, int flags) { (void)sound; (void)hmod; (void)flags; return 0; }

#define MAX_ATOMS 64
static char *atoms[MAX_ATOMS];

unsigned short GlobalFindAtom(const char *name)
{
    for (int i = 0; i < MAX_ATOMS; i++)
        if (atoms[i] && strcmp(atoms[i], name) == 0) return (unsigned short)(0xC000 + i);
    return 0;
}

unsigned short GlobalAddAtom(const char *name)
{
    unsigned short found = GlobalFindAtom(name);
    if (found) return found;
    for (int i = 0; i < MAX_ATOMS; i++)
        if (!atoms[i]) { atoms[i] = strdup(name); return (unsigned short)(0xC000 + i); }
    return 0;
}

unsigned short GlobalDeleteAtom(unsigned short atom)
{
    int i = atom - 0xC000;
    if (i < 0 || i >= MAX_ATOMS || !atoms[i]) return atom;
    free(atoms[i]);
    atoms[i] = NULL;
    return 0;
}
