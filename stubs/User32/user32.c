/* Stand-in for the user32 functions that the programs call through DllImport("user32.dll") on
 * their jobs' paths. Built with gcc into libuser32.so next to the assemblies that call them (Mono
 * finds "user32.dll" as libuser32.so there).
 * - GetWindowDC/ReleaseDC: the callers only test the handle for zero and release it, never draw
 *   on it; a window's handle is answered as its device context.
 * - GetWindowLong/SetWindowLong: each window's values are kept by index; SetWindowLong answers the
 *   value it replaces (0 for one never set).
 * - DrawText: with DT_CALCRECT it measures the text in the font selected into the device context
 *   (gdi32 stand-in) through GDI+ and widens the rectangle to it; it draws nothing.
 * - AnimateWindow: no animation; the callers show or hide the window themselves afterwards, so
 *   it only answers success.
 * - HideCaret: the toolkit's text boxes draw their own caret; it answers success for a window.
 * - GetLastInputInfo: the X server's idle time (XScreenSaver extension) taken from the monotonic
 *   millisecond clock that Environment.TickCount reads; fails when there is no X display. */
#include <stdlib.h>
#include <string.h>
#include <math.h>
#include <dlfcn.h>
#include <time.h>

int AnimateWindow(void *hwnd, unsigned int time, unsigned int flags)
{
    return hwnd != NULL;
}

typedef struct { unsigned int cbSize; unsigned int dwTime; } LASTINPUTINFO;
typedef struct { unsigned long window; int state; int kind; unsigned long til_or_since; unsigned long idle; unsigned long event_mask; } XScreenSaverInfo;

int GetLastInputInfo(LASTINPUTINFO *info)
{
    static void *dpy;
    static int (*query)(void *, unsigned long, XScreenSaverInfo *);
    static unsigned long root;
    XScreenSaverInfo ss;
    struct timespec now;
    if (dpy == NULL)
    {
        void *x11 = dlopen("libX11.so.6", RTLD_NOW);
        void *xss = dlopen("libXss.so.1", RTLD_NOW);
        void *(*open_display)(const char *) = x11 ? (void *(*)(const char *))dlsym(x11, "XOpenDisplay") : NULL;
        unsigned long (*default_root)(void *) = x11 ? (unsigned long (*)(void *))dlsym(x11, "XDefaultRootWindow") : NULL;
        query = xss ? (int (*)(void *, unsigned long, XScreenSaverInfo *))dlsym(xss, "XScreenSaverQueryInfo") : NULL;
        if (open_display == NULL || default_root == NULL || query == NULL || (dpy = open_display(NULL)) == NULL)
        {
            return 0;
        }
        root = default_root(dpy);
    }
    if (!query(dpy, root, &ss))
    {
        return 0;
    }
    clock_gettime(CLOCK_MONOTONIC, &now);
    info->dwTime = (unsigned int)(now.tv_sec * 1000 + now.tv_nsec / 1000000 - ss.idle);
    return 1;
}

int HideCaret(void *hwnd)
{
    return hwnd != NULL;
}

void *GetWindowDC(void *hwnd)
{
    return hwnd;
}

int ReleaseDC(void *hwnd, void *hdc)
{
    return hdc != NULL;
}

#define MAXLONGS 256
static struct { void *hwnd; int index; int value; } longs[MAXLONGS];
static int nlongs;

int GetWindowLong(void *hwnd, int index)
{
    int i;
    for (i = 0; i < nlongs; i++)
        if (longs[i].hwnd == hwnd && longs[i].index == index) return longs[i].value;
    return 0;
}

void *SetWindowLong(void *hwnd, int index, int value)
{
    int i, old;
    for (i = 0; i < nlongs; i++)
        if (longs[i].hwnd == hwnd && longs[i].index == index) break;
    if (i == nlongs) {
        if (nlongs == MAXLONGS) return NULL;
        longs[nlongs].hwnd = hwnd;
        longs[nlongs].index = index;
        longs[nlongs++].value = 0;
    }
    old = longs[i].value;
    longs[i].value = value;
    return (void *)(long)old;
}

typedef struct { int left, top, right, bottom; } RECT;
typedef struct { float x, y, w, h; } RectF;

extern void *GetCurrentObject(void *hdc, unsigned int type);

#define DT_CALCRECT 0x400

/* GDI+ (libgdiplus, already loaded by System.Drawing) measures on a graphics of its own. */
static void *gdiplus;
static void *measure_graphics, *typographic;

static int gdip_init(void)
{
    int (*create_bitmap)(int, int, int, int, void *, void **);
    int (*image_graphics)(void *, void **);
    int (*generic_typographic)(void **);
    void *bitmap = NULL;
    if (measure_graphics) return 1;
    if (!gdiplus && !(gdiplus = dlopen("libgdiplus.so.0", RTLD_LAZY))) return 0;
    create_bitmap = dlsym(gdiplus, "GdipCreateBitmapFromScan0");
    image_graphics = dlsym(gdiplus, "GdipGetImageGraphicsContext");
    generic_typographic = dlsym(gdiplus, "GdipStringFormatGetGenericTypographic");
    if (!create_bitmap || !image_graphics || !generic_typographic) return 0;
    if (create_bitmap(1, 1, 0, 0x26200A /* 32bpp ARGB */, NULL, &bitmap) != 0) return 0;
    if (generic_typographic(&typographic) != 0) return 0;
    return image_graphics(bitmap, &measure_graphics) == 0;
}

/* UTF-8 (how Mono hands over the string here) to UTF-16, at most count units (-1: all). */
static unsigned short *utf16(const char *s, int count, int *len)
{
    size_t n = strlen(s);
    unsigned short *w = malloc((n + 1) * sizeof *w);
    const unsigned char *p = (const unsigned char *)s;
    int k = 0;
    while (*p && (count < 0 || k < count)) {
        unsigned int c = *p++;
        if (c >= 0xF0 && p[0] && p[1] && p[2]) { c = ((c & 7) << 18) | ((p[0] & 63) << 12) | ((p[1] & 63) << 6) | (p[2] & 63); p += 3; }
        else if (c >= 0xE0 && p[0] && p[1]) { c = ((c & 15) << 12) | ((p[0] & 63) << 6) | (p[1] & 63); p += 2; }
        else if (c >= 0xC0 && p[0]) { c = ((c & 31) << 6) | (p[0] & 63); p += 1; }
        if (c > 0xFFFF) { c -= 0x10000; w[k++] = 0xD800 | (c >> 10); c = 0xDC00 | (c & 0x3FF); }
        w[k++] = (unsigned short)c;
    }
    w[k] = 0;
    *len = k;
    return w;
}

int DrawText(void *hdc, const char *text, int count, RECT *rect, unsigned int format)
{
    int (*measure)(void *, const unsigned short *, int, void *, const RectF *, void *, RectF *, int *, int *);
    void *font = GetCurrentObject(hdc, 6 /* OBJ_FONT */);
    RectF layout = { 0, 0, 0, 0 }, box = { 0, 0, 0, 0 };
    unsigned short *w;
    int len, ok;
    if (!(format & DT_CALCRECT) || !font || !text || !rect || !gdip_init()) return 0;
    measure = dlsym(gdiplus, "GdipMeasureString");
    if (!measure) return 0;
    w = utf16(text, count, &len);
    ok = measure(measure_graphics, w, len, font, &layout, typographic, &box, NULL, NULL) == 0;
    free(w);
    if (!ok) return 0;
    rect->right = rect->left + (int)ceilf(box.w);
    rect->bottom = rect->top + (int)ceilf(box.h);
    return rect->bottom - rect->top;
}
