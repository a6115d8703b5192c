/* Stand-in for the dwmapi functions that 010's FlatBase calls through DllImport("dwmapi.dll")
 * (the shadow of its borderless windows), built with gcc into libdwmapi.so next to the assemblies
 * that call them. This X server has no desktop compositor, so composition answers off and the
 * frame calls answer DWM_E_COMPOSITIONDISABLED; no shadow is drawn (the callers ignore the
 * answers of the frame calls). */
#define S_OK 0
#define DWM_E_COMPOSITIONDISABLED ((int)0x80263001)

int DwmIsCompositionEnabled(int *pfEnabled)
{
    *pfEnabled = 0;
    return S_OK;
}

int DwmSetWindowAttribute(void *hwnd, int attr, const void *value, int size)
{
    return DWM_E_COMPOSITIONDISABLED;
}

int DwmExtendFrameIntoClientArea(void *hwnd, const void *margins)
{
    return DWM_E_COMPOSITIONDISABLED;
}
