/* Stand-in, for this Linux host, for the Win32 calls that WGL.cs makes: user32 GetDC and
 * MessageBox, gdi32 ChoosePixelFormat and SetPixelFormat, and opengl32's wglCreateContext,
 * wglMakeCurrent, wglDeleteContext and wglSwapBuffers, done with X11 and GLX. The <dllmap>
 * entries of App.config send those calls here. A DC is the X window id that Mono gives as a
 * control's handle, a pixel format the id of that window's own visual, and an RC the number
 * of a GLX context in the table below. glViewport comes here too (see ClientViewport). */
#include <stdio.h>
#include <X11/Xlib.h>
#include <X11/Xutil.h>
#include <GL/glx.h>

/* The head of the Win32 PIXELFORMATDESCRIPTOR, as far as the fields read here */
typedef struct {
    unsigned short nSize, nVersion;
    unsigned int dwFlags;
    unsigned char iPixelType, cColorBits, cColorAndAccumBits[13], cDepthBits;
} PIXELFORMATDESCRIPTOR;

#define PFD_DOUBLEBUFFER 1
#define MAX_CONTEXTS 16

static Display *display;
static GLXContext contexts[MAX_CONTEXTS];

/* The visual of the window, which is the only one a GLX context can draw to it with */
static XVisualInfo *WindowVisual(unsigned int hwnd) {
    XWindowAttributes attributes;
    XVisualInfo info;
    int count;
    if (!display || !XGetWindowAttributes(display, hwnd, &attributes)) return NULL;
    info.visualid = XVisualIDFromVisual(attributes.visual);
    return XGetVisualInfo(display, VisualIDMask, &info, &count);
}

static GLXContext Context(unsigned int hglrc) {
    return hglrc > 0 && hglrc <= MAX_CONTEXTS ? contexts[hglrc - 1] : NULL;
}

unsigned int GetDC(unsigned int hwnd) {
    if (!display) display = XOpenDisplay(NULL);
    return display ? hwnd : 0;
}

int MessageBox(unsigned int hwnd, const char *text, const char *caption, unsigned int type) {
    fprintf(stderr, "%s: %s\n", caption, text);
    return 1;
}

int ChoosePixelFormat(unsigned int hdc, const PIXELFORMATDESCRIPTOR *pfd) {
    XVisualInfo *vi = WindowVisual(hdc);
    int gl = 0, rgba = 0, doublebuffer = 0, depth = 0, format = 0;
    if (!vi) return 0;
    glXGetConfig(display, vi, GLX_USE_GL, &gl);
    glXGetConfig(display, vi, GLX_RGBA, &rgba);
    glXGetConfig(display, vi, GLX_DOUBLEBUFFER, &doublebuffer);
    glXGetConfig(display, vi, GLX_DEPTH_SIZE, &depth);
    if (gl && rgba && (doublebuffer || !(pfd->dwFlags & PFD_DOUBLEBUFFER)) && (depth || !pfd->cDepthBits))
        format = (int)vi->visualid;
    XFree(vi);
    return format;
}

int SetPixelFormat(unsigned int hdc, int format, const PIXELFORMATDESCRIPTOR *pfd) {
    XVisualInfo *vi = WindowVisual(hdc);
    int same = vi && (int)vi->visualid == format;
    if (vi) XFree(vi);
    return same;
}

unsigned int wglCreateContext(unsigned int hdc) {
    XVisualInfo *vi = WindowVisual(hdc);
    unsigned int i = 0;
    while (i < MAX_CONTEXTS && contexts[i]) i++;
    if (!vi) return 0;
    if (i < MAX_CONTEXTS) contexts[i] = glXCreateContext(display, vi, NULL, True);
    XFree(vi);
    return i < MAX_CONTEXTS && contexts[i] ? i + 1 : 0;
}

int wglMakeCurrent(unsigned int hdc, unsigned int hglrc) {
    if (!display || (hglrc && !Context(hglrc))) return 0;
    return glXMakeCurrent(display, hglrc ? hdc : None, Context(hglrc));
}

int wglDeleteContext(unsigned int hglrc) {
    GLXContext context = Context(hglrc);
    if (!context) return 0;
    if (glXGetCurrentContext() == context) glXMakeCurrent(display, None, NULL);
    glXDestroyContext(display, context);
    contexts[hglrc - 1] = NULL;
    return 1;
}

/* Before any context is current there is nothing to present, and it fails as the Win32 call does */
unsigned int wglSwapBuffers(unsigned int hdc) {
    if (!glXGetCurrentContext()) return 0;
    glXSwapBuffers(display, hdc);
    return 1;
}

/* Mono makes a form's client X window taller than the part of it that shows, which its parent
 * clips at the bottom, and GL counts a viewport from the drawable's bottom edge. The program's
 * glViewport is moved up by the hidden rows, so that it stands on the client area, as in a
 * Win32 DC. */
void ClientViewport(int x, int y, int width, int height) {
    Window root, parent, *children = NULL;
    unsigned int count, w, h, parent_w, parent_h, border, depth;
    int cx, cy, px, py;
    GLXDrawable drawable = glXGetCurrentDrawable();
    if (drawable && XGetGeometry(display, drawable, &root, &cx, &cy, &w, &h, &border, &depth)
        && XQueryTree(display, drawable, &root, &parent, &children, &count)
        && XGetGeometry(display, parent, &root, &px, &py, &parent_w, &parent_h, &border, &depth)
        && cy + (int)h > (int)parent_h)
        y += cy + (int)h - (int)parent_h;
    if (children) XFree(children);
    glViewport(x, y, width, height);
}
