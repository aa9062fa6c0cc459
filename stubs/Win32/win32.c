/* Stand-in for the Windows functions of user32.dll and kernel32.dll that the add-in calls through P/Invoke.
 * Windows is the host system and is not rebuilt here. The windows are the Outlook stand-in's WinForms windows, which a
 * native library can't see: when its explorer starts, the Outlook stand-in hands over the functions that answer for
 * them (SetWindowAnswers), and the focus, active window, window search and window texts are answered from those.
 * Until then, and for what has no window to answer for, this answers as a machine with no native Win32 windows would
 * (no window found, nothing focused or active, messages unanswered, no library loaded, no activation context).
 * Built twice from this one file, as libuser32.so and libkernel32.so beside the assemblies, where Dorsaren.dll.config
 * sends the add-in's calls. */
#include <stddef.h>
#include <stdint.h>

/* user32: windows, focus and messages */
/* The answers of each explorer window that runs (one per application domain, as in the tests); the last one started
 * answers until it ends (SetWindowAnswers with no functions), then the one before it again. */
static struct Answers
{
    void *(*focus)(void);
    void *(*activeWindow)(void);
    void *(*findWindow)(const char *className, const char *windowName);
    void *(*setFocus)(void *window);
    int (*text)(void *window, int className, char *text, int count);
} answers[8];
static int running;

void SetWindowAnswers(void *(*focus)(void), void *(*activeWindow)(void), void *(*findWindow)(const char *, const char *),
    void *(*setFocus)(void *), int (*text)(void *, int, char *, int))
{
    if (focus == NULL)
    {
        if (running > 0)
            answers[--running] = (struct Answers){ 0 };
        return;
    }
    if (running < 8)
        answers[running++] = (struct Answers){ focus, activeWindow, findWindow, setFocus, text };
}

/* The answers of the explorer that answers now (all empty while none runs). */
#define current answers[running > 0 ? running - 1 : 0]

void *FindWindow(const char *className, const char *windowName) { return current.findWindow ? current.findWindow(className, windowName) : NULL; }
int GetWindowLong(int window, int index) { return 0; }
int SetWindowLong(int window, int index, int value) { return 0; }
int SetActiveWindow(int window) { return 0; }
int UpdateWindow(int window) { return 0; }
void *GetFocus(void) { return current.focus ? current.focus() : NULL; }
void *SetFocus(void *window) { return current.setFocus ? current.setFocus(window) : NULL; }
void *GetActiveWindow(void) { return current.activeWindow ? current.activeWindow() : NULL; }
intptr_t SendMessage(void *window, int message, int wParam, void *lParam) { return 0; }

static int Text(void *window, int className, char *text, int count)
{
    if (current.text != NULL)
        return current.text(window, className, text, count);
    if (text != NULL && count > 0)
        text[0] = '\0';
    return 0;
}

int GetWindowText(void *window, char *text, int count) { return Text(window, 0, text, count); }
int GetClassName(void *window, char *text, int count) { return Text(window, 1, text, count); }

/* kernel32: libraries and activation contexts */
void *LoadLibrary(const char *fileName) { return NULL; }
int FreeLibrary(void *library) { return 0; }
void *CreateActCtx(void *context) { return (void *)(intptr_t)-1; } /* INVALID_HANDLE_VALUE */
int ActivateActCtx(void *context, uint32_t *cookie) { *cookie = 0; return 0; }
int DeactivateActCtx(uint32_t flags, uint32_t cookie) { return 0; }
