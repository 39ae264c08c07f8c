/*
 * Stand-in for the Windows calls the programs make through DllImport off Windows:
 * kernel32.dll Beep (001/020 Mainframe), user32.dll ReleaseCapture/SendMessage (the
 * borderless dialogs of 002, 014 and 015) and user32.dll DestroyIcon (the Startscreens of 001
 * and 012). Built into libwincalls.so by wincalls.targets (gcc);
 * the dllmaps in the *.dll.config files here and in the programs' App.config send the calls to it.
 */
#include <dlfcn.h>
#include <errno.h>
#include <time.h>

/*
 * kernel32 Beep(dwFreq, dwDuration): sounds a tone and returns once it has ended. There is no
 * speaker to drive here, so the call keeps its timing: it waits dwDuration milliseconds.
 * Frequencies outside 37..32767 Hz fail (FALSE) as on Windows.
 */
int Beep(unsigned int freq, unsigned int duration)
{
    struct timespec ts;

    if (freq < 37 || freq > 32767)
        return 0;
    ts.tv_sec = duration / 1000;
    ts.tv_nsec = (long)(duration % 1000) * 1000000L;
    while (nanosleep(&ts, &ts) == -1 && errno == EINTR)
        ;
    return 1;
}

/*
 * user32 ReleaseCapture(): gives up the Win32 mouse capture. This process holds none (the
 * windows are X11 windows run by Mono), so there is nothing to release: TRUE.
 */
int ReleaseCapture(void)
{
    return 1;
}

/*
 * user32 SendMessage(hWnd, Msg, wParam, lParam): the dialogs send WM_NCLBUTTONDOWN with
 * HTCAPTION, upon which Windows moves the window with the mouse until the left button is
 * released, and then returns 0. Done here on the X server the windows live on (hWnd is Mono's
 * X window of the form): while the left button is down, its top-level window follows the
 * pointer. libX11 is loaded when first needed. Other messages reach no window procedure: 0.
 */
#define WM_NCLBUTTONDOWN 0x00A1
#define HTCAPTION 2
#define BUTTON1_MASK (1 << 8)

typedef unsigned long XID;
typedef int (*XErrorHandler)(void *, void *);

static struct {
    int loaded;
    void *(*OpenDisplay)(const char *);
    int (*CloseDisplay)(void *);
    XID (*DefaultRootWindow)(void *);
    int (*QueryPointer)(void *, XID, XID *, XID *, int *, int *, int *, int *, unsigned int *);
    int (*QueryTree)(void *, XID, XID *, XID *, XID **, unsigned int *);
    int (*TranslateCoordinates)(void *, XID, XID, int, int, int *, int *, XID *);
    int (*MoveWindow)(void *, XID, int, int);
    int (*Flush)(void *);
    int (*Sync)(void *, int);
    int (*Free)(void *);
    XErrorHandler (*SetErrorHandler)(XErrorHandler);
} x;

static int x_failed;

static int on_x_error(void *display, void *event)
{
    (void)display; (void)event;
    x_failed = 1;
    return 0;
}

static int load_x11(void)
{
    void *lib;

    if (x.loaded)
        return x.loaded > 0;
    x.loaded = -1;
    lib = dlopen("libX11.so.6", RTLD_NOW | RTLD_GLOBAL);
    if (lib == NULL)
        return 0;
    *(void **)&x.OpenDisplay = dlsym(lib, "XOpenDisplay");
    *(void **)&x.CloseDisplay = dlsym(lib, "XCloseDisplay");
    *(void **)&x.DefaultRootWindow = dlsym(lib, "XDefaultRootWindow");
    *(void **)&x.QueryPointer = dlsym(lib, "XQueryPointer");
    *(void **)&x.QueryTree = dlsym(lib, "XQueryTree");
    *(void **)&x.TranslateCoordinates = dlsym(lib, "XTranslateCoordinates");
    *(void **)&x.MoveWindow = dlsym(lib, "XMoveWindow");
    *(void **)&x.Flush = dlsym(lib, "XFlush");
    *(void **)&x.Sync = dlsym(lib, "XSync");
    *(void **)&x.Free = dlsym(lib, "XFree");
    *(void **)&x.SetErrorHandler = dlsym(lib, "XSetErrorHandler");
    if (!x.OpenDisplay || !x.CloseDisplay || !x.DefaultRootWindow || !x.QueryPointer || !x.QueryTree
        || !x.TranslateCoordinates || !x.MoveWindow || !x.Flush || !x.Sync || !x.Free || !x.SetErrorHandler)
        return 0;
    x.loaded = 1;
    return 1;
}

/* The window below the root that holds w (the form's frame or top-level window), or 0. */
static XID top_level(void *display, XID root, XID w)
{
    XID r, parent, *children;
    unsigned int n;

    for (;;) {
        if (!x.QueryTree(display, w, &r, &parent, &children, &n) || x_failed)
            return 0;
        if (children != NULL)
            x.Free(children);
        if (parent == root)
            return w;
        w = parent;
    }
}

static void move_with_pointer(XID window)
{
    void *display;
    XErrorHandler previous;
    XID root, top, r, c;
    int px, py, wx, wy, startx, starty, topx, topy;
    unsigned int mask;
    struct timespec pause = { 0, 10 * 1000000L };

    if (!load_x11() || (display = x.OpenDisplay(NULL)) == NULL)
        return;
    x_failed = 0;
    previous = x.SetErrorHandler(on_x_error);
    root = x.DefaultRootWindow(display);
    top = top_level(display, root, window);
    if (top != 0 && x.TranslateCoordinates(display, top, root, 0, 0, &topx, &topy, &c) && !x_failed
        && x.QueryPointer(display, root, &r, &c, &startx, &starty, &wx, &wy, &mask)
        && (mask & BUTTON1_MASK)) {
        /* The last move goes to where the button was released. */
        do {
            nanosleep(&pause, NULL);
            if (!x.QueryPointer(display, root, &r, &c, &px, &py, &wx, &wy, &mask))
                break;
            x.MoveWindow(display, top, topx + px - startx, topy + py - starty);
            x.Flush(display);
        } while ((mask & BUTTON1_MASK) && !x_failed);
    }
    x.Sync(display, 0);
    x.SetErrorHandler(previous);
    x.CloseDisplay(display);
}

int SendMessage(void *hWnd, int msg, int wParam, int lParam)
{
    (void)lParam;
    if (msg == WM_NCLBUTTONDOWN && wParam == HTCAPTION)
        move_with_pointer((XID)hWnd);
    return 0;
}

/*
 * user32 DestroyIcon(hIcon): frees an icon handle made by Bitmap.GetHicon. Under Mono that
 * handle is a libgdiplus image of its own, which neither Icon.FromHandle nor the icon's Dispose
 * frees, so it goes back through GdipDisposeImage of the libgdiplus that Mono has loaded.
 * TRUE when it was freed, else FALSE, as on Windows.
 */
int DestroyIcon(void *hIcon)
{
    static int (*dispose_image)(void *);
    void *lib;

    if (dispose_image == NULL) {
        lib = dlopen("libgdiplus.so.0", RTLD_NOW);
        if (lib == NULL)
            return 0;
        *(void **)&dispose_image = dlsym(lib, "GdipDisposeImage");
        if (dispose_image == NULL)
            return 0;
    }
    return hIcon != NULL && dispose_image(hIcon) == 0;
}
