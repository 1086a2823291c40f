/* Stand-in for the two user32.dll calls of ClickOnPointTool, on X11 (a WinForms window under Mono
   is an X window, its Handle the window's id): ClientToScreen through XTranslateCoordinates, and
   SendInput's left button down (0x0002) and up (0x0004) as XTest presses of button 1 where the
   pointer is. Nothing else of user32 is here. */
#include <X11/Xlib.h>
#include <X11/extensions/XTest.h>

typedef struct { int x, y; } POINT;
typedef struct { int dx, dy; unsigned mouseData, dwFlags, time; void *extraInfo; } MOUSEINPUT;
typedef struct { unsigned type; MOUSEINPUT mi; } INPUT;

static Display *display(void)
{
    static Display *dpy;
    return dpy ? dpy : (dpy = XOpenDisplay(NULL));
}

int ClientToScreen(Window hWnd, POINT *lpPoint)
{
    Window child;
    Display *dpy = display();
    return dpy && XTranslateCoordinates(dpy, hWnd, DefaultRootWindow(dpy), lpPoint->x, lpPoint->y, &lpPoint->x, &lpPoint->y, &child);
}

unsigned SendInput(unsigned nInputs, const char *pInputs, int cbSize)
{
    Display *dpy = display();
    unsigned i;
    for (i = 0; dpy && i < nInputs; i++) {
        const INPUT *in = (const INPUT *)(pInputs + i * cbSize);
        if (in->type == 0 && (in->mi.dwFlags & 0x0002))
            XTestFakeButtonEvent(dpy, 1, True, CurrentTime);
        if (in->type == 0 && (in->mi.dwFlags & 0x0004))
            XTestFakeButtonEvent(dpy, 1, False, CurrentTime);
    }
    if (dpy)
        XFlush(dpy);
    return dpy ? nInputs : 0;
}
