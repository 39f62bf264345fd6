/* Stand-in for NV.exe, the charting program that TextDataToPaperChart drives; a plain replacement,
 * not the program itself. It shows a frame window with one child view, prints their handles, then
 * prints each WM_COMMAND and WM_COPYDATA that user32.c sends it. Menu ids 32771 and 32772 create
 * the named mutex "metaChartIsMonitoring" (as kernel32.c sees it), 32773 removes it, 57665
 * removes it and exits. */
#include <X11/Xlib.h>
#include <fcntl.h>
#include <iconv.h>
#include <semaphore.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define MONITORING "/metaChartIsMonitoring"

static void print_copydata(Display *d, XClientMessageEvent *m, iconv_t sjis)
{
    Atom type;
    int format;
    unsigned long n, after;
    unsigned char *data = NULL;
    char *in, *out, *text;
    size_t inleft, outleft;

    XGetWindowProperty(d, m->window, m->data.l[2], 0, 1 << 24, True, AnyPropertyType, &type,
                       &format, &n, &after, &data);
    printf("WM_COPYDATA dwData=%ld cbData=%lu\n", m->data.l[1], n);
    if (!data)
        return;
    /* A half-width kana takes one byte in Shift_JIS and three in UTF-8. */
    in = (char *)data;
    inleft = strlen(in);
    outleft = inleft * 3;
    text = out = calloc(outleft + 1, 1);
    iconv(sjis, &in, &inleft, &out, &outleft);
    printf("%s\n", text);
    free(text);
    XFree(data);
}

int main(void)
{
    Display *d = XOpenDisplay(NULL);
    Window frame, view;
    Atom command, copydata;
    iconv_t sjis = iconv_open("UTF-8", "SHIFT_JIS");
    XEvent e;

    if (!d)
        return 1;
    frame = XCreateSimpleWindow(d, DefaultRootWindow(d), 0, 0, 400, 300, 0, 0,
                                WhitePixel(d, DefaultScreen(d)));
    view = XCreateSimpleWindow(d, frame, 10, 10, 380, 280, 0, 0, WhitePixel(d, DefaultScreen(d)));
    XMapWindow(d, view);
    XMapWindow(d, frame);
    command = XInternAtom(d, "WM_COMMAND", False);
    copydata = XInternAtom(d, "WM_COPYDATA", False);
    XSync(d, False);
    printf("frame=%08lX view=%08lX\n", frame, view);
    fflush(stdout);
    for (;;) {
        XNextEvent(d, &e);
        if (e.type != ClientMessage)
            continue;
        if (e.xclient.message_type == copydata) {
            print_copydata(d, &e.xclient, sjis);
        } else if (e.xclient.message_type == command) {
            long id = e.xclient.data.l[0];
            if (id == 32771 || id == 32772)
                sem_close(sem_open(MONITORING, O_CREAT, 0644, 0));
            else if (id == 32773 || id == 57665)
                sem_unlink(MONITORING);
            printf("WM_COMMAND %ld\n", id);
            if (id == 57665)
                return 0;
        }
        fflush(stdout);
    }
}
