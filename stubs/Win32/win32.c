/* Stand-in for the Windows functions of user32.dll and kernel32.dll that the add-in calls through P/Invoke.
 * Windows is the host system and is not rebuilt here: this answers as a machine with no native Win32 windows would
 * (no window found, nothing focused or active, messages unanswered, no library loaded, no activation context).
 * Built twice from this one file, as libuser32.so and libkernel32.so beside the assemblies, where Dorsaren.dll.config
 * sends the add-in's calls. */
#include <stddef.h>
#include <stdint.h>

/* user32: windows, focus and messages */
void *FindWindow(const char *className, const char *windowName) { return NULL; }
int GetWindowLong(int window, int index) { return 0; }
int SetWindowLong(int window, int index, int value) { return 0; }
int SetActiveWindow(int window) { return 0; }
int UpdateWindow(int window) { return 0; }
void *GetFocus(void) { return NULL; }
void *SetFocus(void *window) { return NULL; }
void *GetActiveWindow(void) { return NULL; }
intptr_t SendMessage(void *window, int message, int wParam, void *lParam) { return 0; }

static int NoText(char *text, int count)
{
    if (text != NULL && count > 0)
        text[0] = '\0';
    return 0;
}

int GetWindowText(void *window, char *text, int count) { return NoText(text, count); }
int GetClassName(void *window, char *text, int count) { return NoText(text, count); }

/* kernel32: libraries and activation contexts */
void *LoadLibrary(const char *fileName) { return NULL; }
int FreeLibrary(void *library) { return 0; }
void *CreateActCtx(void *context) { return (void *)(intptr_t)-1; } /* INVALID_HANDLE_VALUE */
int ActivateActCtx(void *context, uint32_t *cookie) { *cookie = 0; return 0; }
int DeactivateActCtx(uint32_t flags, uint32_t cookie) { return 0; }
