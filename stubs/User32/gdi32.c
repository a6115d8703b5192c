/* Stand-in for the gdi32 functions that the programs call through DllImport("gdi32.dll") on
 * their text-measuring path: SelectObject and DeleteObject, plus GetCurrentObject, through which
 * the user32 stand-in's DrawText reads the font selected into a device context. Built with gcc
 * into libgdi32.so; Mono maps "gdi32.dll" to libgdiplus for every assembly, so an assembly that
 * calls these maps it to libgdi32.so in its own .dll.config (dllmap.config here).
 * Under Mono, Graphics.GetHdc() hands out the GDI+ graphics itself as the device context and
 * Font.ToHfont() the font's own GDI+ object, so this keeps, per device context, the font last
 * selected into it; DeleteObject frees nothing, since the font object stays its Font's. */
#include <stddef.h>

#define OBJ_FONT 6
#define MAXDC 64

static struct { void *hdc, *font; } selected[MAXDC];

static int slot(void *hdc, int add)
{
    int i, free = -1;
    for (i = 0; i < MAXDC; i++) {
        if (selected[i].hdc == hdc) return i;
        if (free < 0 && selected[i].hdc == NULL) free = i;
    }
    if (add && free >= 0) selected[free].hdc = hdc;
    return add ? free : -1;
}

/* Selects a font into hdc and answers the font that was selected before (NULL at first).
 * Selecting NULL back leaves the device context with no font and frees its slot. */
void *SelectObject(void *hdc, void *obj)
{
    int i = slot(hdc, obj != NULL);
    void *old;
    if (hdc == NULL || i < 0) return NULL;
    old = selected[i].font;
    selected[i].font = obj;
    if (obj == NULL) selected[i].hdc = NULL;
    return old;
}

void *GetCurrentObject(void *hdc, unsigned int type)
{
    int i = slot(hdc, 0);
    return type == OBJ_FONT && i >= 0 ? selected[i].font : NULL;
}

int DeleteObject(void *obj)
{
    return obj != NULL;
}
