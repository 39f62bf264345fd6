/* Stand-in for Windows' user32.dll, for running TextDataToPaperChart under Mono on Linux: only
 * the members that FormMain calls. A window handle is an X11 window id on the display that Mono
 * uses ($DISPLAY). Messages go out as X ClientMessages; nv.c reads them. Mono finds this library
 * as user32.dll through LD_LIBRARY_PATH. */
#include <X11/Xlib.h>
#include <stdint.h>
#include <stdio.h>
#include <unistd.h>

#define WM_COPYDATA 74

typedef struct { int x, y; } POINT;
typedef struct { intptr_t dwData; uint32_t cbData; void *lpData; } COPYDATASTRUCT;
typedef int (*EnumChildProc)(void *hwnd, intptr_t lParam);

static Display *dpy;
static XErrorHandler mono_handler;

/* A handle that names no window is not an error here, as in Windows: the call only fails. */
static int ignore_error(Display *d, XErrorEvent *e)
{
    return 0;
}

static Display *begin(void)
{
    if (!dpy)
        dpy = XOpenDisplay(NULL);
    mono_handler = XSetErrorHandler(ignore_error);
    return dpy;
}

static void end(void)
{
    XSync(dpy, False);
    XSetErrorHandler(mono_handler);
}

unsigned int SendMessage(void *hwnd, int msg, intptr_t wParam, intptr_t lParam)
{
    static unsigned long sent;
    Display *d = begin();
    XEvent e = { 0 };
    char name[64];

    e.xclient.type = ClientMessage;
    e.xclient.window = (Window)hwnd;
    e.xclient.message_type = XInternAtom(d, msg == WM_COPYDATA ? "WM_COPYDATA" : "WM_COMMAND", False);
    e.xclient.format = 32;
    e.xclient.data.l[0] = wParam;
    if (msg == WM_COPYDATA) {
        COPYDATASTRUCT *cds = (COPYDATASTRUCT *)lParam;
        /* One property for each message, so that a second send can't overwrite the first. */
        snprintf(name, sizeof name, "WM_COPYDATA_%d_%lu", (int)getpid(), ++sent);
        e.xclient.data.l[1] = cds->dwData;
        e.xclient.data.l[2] = XInternAtom(d, name, False);
        XChangeProperty(d, (Window)hwnd, e.xclient.data.l[2], e.xclient.message_type, 8,
                        PropModeReplace, cds->lpData, cds->cbData);
    }
    XSendEvent(d, (Window)hwnd, False, NoEventMask, &e);
    end();
    return 0;
}

void *WindowFromPoint(POINT pt)
{
    Display *d = begin();
    Window root = DefaultRootWindow(d), w = root, child = None;
    int x, y;

    while (XTranslateCoordinates(d, root, w, pt.x, pt.y, &x, &y, &child) && child != None)
        w = child;
    end();
    return w == root ? NULL : (void *)w;
}

void *GetParent(void *hwnd)
{
    Display *d = begin();
    Window root = None, parent = None, *children = NULL;
    unsigned int n;

    if (XQueryTree(d, (Window)hwnd, &root, &parent, &children, &n) && children)
        XFree(children);
    end();
    return parent == root ? NULL : (void *)parent;
}

/* XQueryTree lists children bottom first; Windows enumerates the top of the stacking order
 * first, each child followed by its own descendants. Returns 0 once the callback has stopped. */
static int enum_children(Display *d, Window w, EnumChildProc proc, intptr_t lParam)
{
    Window root, parent, *children = NULL;
    unsigned int n = 0;
    int go = 1;

    if (!XQueryTree(d, w, &root, &parent, &children, &n))
        return 1;
    while (go && n > 0) {
        Window child = children[--n];
        go = proc((void *)child, lParam) && enum_children(d, child, proc, lParam);
    }
    if (children)
        XFree(children);
    return go;
}

int EnumChildWindows(void *hwnd, EnumChildProc proc, intptr_t lParam)
{
    Display *d = begin();

    enum_children(d, hwnd ? (Window)hwnd : DefaultRootWindow(d), proc, lParam);
    end();
    return 1;
}
