/*
 * Win32 and WGL interop for drawing with OpenGL into a window, plus three demo routines that use
 * it. DemoInitOpenGL gets the window's device context (DC) and passes it to
 * DemoCreateRenderingContext, which picks a double-buffered RGBA pixel format with a depth buffer,
 * creates a rendering context (RC) and makes it current. DemoOpenGLDraw then renders one animated
 * frame into that DC and swaps buffers; it must run only after an RC has been made current.
 * Handles are passed around as uint, and 0 marks a failed DC or RC.
 */
namespace OpenGL {
    using System;
    using System.Windows.Forms;
    using System.Runtime.InteropServices;

    public partial class WGL {
        /// <summary>
        /// Button style passed to MessageBox in DemoInitOpenGL.
        /// </summary>
        public const uint MB_OK = 0x00000000;
        public const uint PFD_TYPE_RGBA = 0x00000000;
        public const uint PFD_MAIN_PLANE = 0x00000000;
        /// <summary>
        /// Flag values below are single bits meant to be OR-ed into dwFlags; PFD_TYPE_RGBA and
        /// PFD_MAIN_PLANE are zero and go into the byte fields iPixelType and iLayerType instead.
        /// </summary>
        public const uint PFD_DOUBLEBUFFER = 0x00000001;
        public const uint PFD_TYPE_COLORINDEX = 1;
        public const uint PFD_OVERLAY_PLANE = 1;
        /// <summary>
        /// Stored as 255 because iLayerType is a byte, so this is the byte pattern of that value.
        /// </summary>
        public const uint PFD_UNDERLAY_PLANE = 255; //(-1)
        public const uint PFD_STEREO = 2;
        public const uint PFD_DRAW_TO_WINDOW = 4;
        public const uint PFD_DRAW_TO_BITMAP = 8;
        public const uint PFD_SUPPORT_GDI = 16;
        public const uint PFD_SUPPORT_OPENGL = 32;
        public const uint PFD_GENERIC_FORMAT = 64;
        public const uint PFD_NEED_PALETTE = 128;
        public const uint PFD_NEED_SYSTEM_PALETTE = 256;
        public const uint PFD_SWAP_EXCHANGE = 512;
        public const uint PFD_SWAP_COPY = 1024;
        public const uint PFD_SWAP_LAYER_BUFFERS = 2048;
        public const uint PFD_GENERIC_ACCELERATED = 4096;
        public const uint PFD_SUPPORT_DIRECTDRAW = 8192;
        public const uint PFD_DEPTH_DONTCARE = 536870912;
        public const uint PFD_DOUBLEBUFFER_DONTCARE = 1073741824;
        public const uint PFD_STEREO_DONTCARE = 2147483648;
        /// <summary>
        /// Field order and types follow the Win32 PIXELFORMATDESCRIPTOR, because a pointer to this
        /// struct is passed straight to gdi32; reordering or retyping a field would break that
        /// layout.
        /// </summary>
        public struct PIXELFORMATDESCRIPTOR {
            public ushort nSize;
            public ushort nVersion;
            public uint dwFlags;
            public byte iPixelType;
            public byte cColorBits;
            public byte cRedBits;
            public byte cRedShift;
            public byte cGreenBits;
            public byte cGreenShift;
            public byte cBlueBits;
            public byte cBlueShift;
            public byte cAlphaBits;
            public byte cAlphaShift;
            public byte cAccumBits;
            public byte cAccumRedBits;
            public byte cAccumGreenBits;
            public byte cAccumBlueBits;
            public byte cAccumAlphaBits;
            public byte cDepthBits;
            public byte cStencilBits;
            public byte cAuxBuffers;
            public byte iLayerType;
            public byte bReserved;
            public uint dwLayerMask;
            public uint dwVisibleMask;
            public uint dwDamageMask;
        }
        [DllImport("user32")]
        public static extern int MessageBox(uint hwnd, string text, string caption, uint type);
        [DllImport("user32")]
        public static extern uint GetDC(uint hwnd);
        /// <summary>
        /// Returns the index of the closest matching pixel format, which may not match the request
        /// exactly, or 0 on failure.
        /// </summary>
        [DllImport("gdi32")]
        public unsafe static extern int ChoosePixelFormat(uint hdc, PIXELFORMATDESCRIPTOR* p_pfd);
        [DllImport("gdi32")]
        public unsafe extern static int SetPixelFormat(uint hdc, int iPixelFormat, PIXELFORMATDESCRIPTOR* p_pfd);
        [DllImport("opengl32")]
        public extern static uint wglCreateContext(uint hdc);
        [DllImport("opengl32")]
        public extern static int wglMakeCurrent(uint hdc, uint hglrc);
        [DllImport("opengl32")]
        public extern static int wglDeleteContext(uint hglrc);
        [DllImport("opengl32")]
        public extern static uint wglSwapBuffers(uint hdc);
        [DllImport("kernel32")]
        public extern static uint GetLastError();
        //************************************************
        public static void DemoInitOpenGL(uint uint_HWND, ref uint ref_uint_DC, ref uint ref_uint_RC) {
            // Get the device context for the window
            ref_uint_DC = GetDC(uint_HWND);
            wglSwapBuffers(ref_uint_DC);
            // Create and enable the render context (RC)
            DemoCreateRenderingContext(ref ref_uint_DC, ref ref_uint_RC);
            // On failure only a message box is shown: the DC is still set while the RC stays 0, so
            // callers must check the RC before drawing.
            if (ref_uint_RC == 0) { MessageBox(0, "Failed to create OpenGL Rendering Context (RC)", "WGL.DemoInitOpenGL() : ERROR", MB_OK); }
        }
        //************************************************
        public unsafe static void DemoCreateRenderingContext(ref uint ref_uint_DC, ref uint ref_uint_RC) {
            // Reset first so that every early return below reports failure as 0.
            ref_uint_RC = 0;
            // Draw to the window with OpenGL, double buffered, RGBA, with a depth buffer for the
            // depth test of the scene
            PIXELFORMATDESCRIPTOR pfd = new PIXELFORMATDESCRIPTOR();
            // Win32 requires nSize to hold the struct size; taking sizeof of this struct is why
            // the method is unsafe.
            pfd.nSize = (ushort)sizeof(PIXELFORMATDESCRIPTOR);
            pfd.nVersion = 1;
            // Double buffering is needed because DemoOpenGLDraw ends with wglSwapBuffers.
            pfd.dwFlags = PFD_DRAW_TO_WINDOW | PFD_SUPPORT_OPENGL | PFD_DOUBLEBUFFER;
            pfd.iPixelType = (byte)PFD_TYPE_RGBA;
            pfd.cColorBits = 24;
            // A depth buffer is needed for the GL_DEPTH_TEST that DemoOpenGLDraw enables.
            pfd.cDepthBits = 16;
            pfd.iLayerType = (byte)PFD_MAIN_PLANE;
            int int_PixelFormat = ChoosePixelFormat(ref_uint_DC, &pfd);
            // SetPixelFormat runs only when ChoosePixelFormat found an index, because ||
            // short-circuits.
            if (int_PixelFormat == 0 || SetPixelFormat(ref_uint_DC, int_PixelFormat, &pfd) == 0) { return; }
            uint uint_RC = wglCreateContext(ref_uint_DC);
            if (uint_RC == 0) { return; }
            // If the context cannot be made current, it is deleted rather than returned, and the
            // RC stays 0.
            if (wglMakeCurrent(ref_uint_DC, uint_RC) == 0) { wglDeleteContext(uint_RC); return; }
            ref_uint_RC = uint_RC;
        }
        //************************************************
        public unsafe static void DemoOpenGLDraw(int int_WindowWidth, int int_WindowHeight, uint uint_DC)
        {
            int i;
            float f;
            // TickCount is in milliseconds, so i wraps every 120000 ms (2 minutes). Example: i =
            // 10000 gives f = 3000, and the first X rotation becomes 0.11 * 3000 = 330 degrees. A
            // negative TickCount makes i and f negative, because % keeps the sign of the dividend.
            i = System.Environment.TickCount % 120000;
            f = 0.3f * i;
            // Clamping to 1 keeps the aspect-ratio division below from dividing by zero. The width
            // is cast to double before dividing, so 800 x 600 gives 1.333, not 1.
            if (int_WindowWidth <= 0) { int_WindowWidth = 1; }
            if (int_WindowHeight <= 0) { int_WindowHeight = 1; }
            GL.glViewport(0, 0, int_WindowWidth, int_WindowHeight);
            // All GL state is set again on every frame, so drawing does not rely on state left by
            // an earlier call.
            GL.glEnable(GL.GL_DEPTH_TEST);
            GL.glDepthFunc(GL.GL_LEQUAL);
            GL.glEnable(GL.GL_CULL_FACE);
            GL.glCullFace(GL.GL_BACK);
            GL.glClearColor(0.5f, 0.5f, 1f, 0f);
            GL.glClear(GL.GL_COLOR_BUFFER_BIT | GL.GL_DEPTH_BUFFER_BIT);
            GL.glMatrixMode(GL.GL_PROJECTION);
            GL.glLoadIdentity();
            // Field of view is 60 degrees with a near plane at 1 and a far plane at 1000; the
            // scene, pushed back 600 units below, lies between them.
            GLU.gluPerspective(60d, (double)int_WindowWidth / int_WindowHeight, 1d, 1000d);
            GL.glMatrixMode(GL.GL_MODELVIEW);
            GL.glLoadIdentity();
            GL.glTranslatef(0f, 0f, -600.0f);
            // Three pushes (here and before each satellite) are matched by three pops, so the
            // matrix stack has the same depth after every frame.
            GL.glPushMatrix();
            GL.glRotatef(0.11f * f, 1, 0, 0);
            GL.glRotatef(0.31f * f, 0, 1, 0);
            GL.glRotatef(0.19f * f, 0, 0, 1);
            // With the default alpha function every fragment passes. Blending with source alpha is
            // what makes the spheres translucent, at alpha 0.5, 0.3 and 0.2.
            GL.glEnable(GL.GL_ALPHA_TEST);
            GL.glEnable(GL.GL_BLEND);
            GL.glBlendFunc(GL.GL_SRC_ALPHA, GL.GL_ONE_MINUS_SRC_ALPHA);
            GL.glLineWidth(1.0f);
            GL.glTranslatef(0, 30, 0);
            GL.glPushMatrix();
            // GL_LINES takes vertices in pairs, so these ten vertices make five segments. Each
            // segment starts where the previous one ended, tracing a closed five-pointed star
            // through (-20,-20), (0,28.3), (20,-20), (-28.3,12.5), (28.3,12.5) and back to
            // (-20,-20).
            GL.glBegin(GL.GL_LINES);
            GL.glColor4d(0, 0, 0, 1);
            GL.glVertex3d(-20, -20, 0);
            GL.glVertex3d(0, 28.3, 0);
            GL.glVertex3d(0, 28.3, 0);
            GL.glVertex3d(20, -20, 0);
            GL.glVertex3d(20, -20, 0);
            GL.glVertex3d(-28.3, 12.5, 0);
            GL.glVertex3d(-28.3, 12.5, 0);
            GL.glVertex3d(28.3, 12.5, 0);
            GL.glVertex3d(28.3, 12.5, 0);
            GL.glVertex3d(-20, -20, 0);
            GL.glEnd();
            // Render a sphere
            void* q = GLU.gluNewQuadric();
            GLU.gluQuadricDrawStyle(q, GLU.GLU_FILL);
            GL.glColor4d(0, 0, 1, 0.5);
            GLU.gluSphere(q, 50, 16, 16);
            GL.glPushMatrix();
            // This offset is applied inside the rotated central frame, so the red satellite turns
            // with the whole scene and also spins about its own centre.
            GL.glTranslatef(130, 70, 0);
            GL.glRotatef(0.11f * f, 1, 0, 0);
            GL.glRotatef(0.31f * f, 0, 1, 0);
            GL.glRotatef(0.19f * f, 0, 0, 1);
            GL.glBegin(GL.GL_LINES);
            GL.glColor4d(1, 0, 0, 1);
            GL.glVertex3d(-20, -20, 0);
            GL.glVertex3d(0, 28.3, 0);
            GL.glVertex3d(0, 28.3, 0);
            GL.glVertex3d(20, -20, 0);
            GL.glVertex3d(20, -20, 0);
            GL.glVertex3d(-28.3, 12.5, 0);
            GL.glVertex3d(-28.3, 12.5, 0);
            GL.glVertex3d(28.3, 12.5, 0);
            GL.glVertex3d(28.3, 12.5, 0);
            GL.glVertex3d(-20, -20, 0);
            GL.glEnd();
            GLU.gluQuadricDrawStyle(q, GLU.GLU_FILL);
            GL.glColor4d(0.5, 0, 0, 0.3);
            GLU.gluSphere(q, 50, 16, 16);
            GL.glPopMatrix();
            // Applied to the frame restored by the pop above (the rotated frame lifted by 30), not
            // to the red satellite's frame.
            GL.glTranslatef(-100, 70, -80);
            // Rotating by a negative angle about the negative X axis is the same as a positive
            // rotation about X.
            GL.glRotatef(-0.11f * f, -1, 0, 0);
            GL.glRotatef(0.31f * f, 0, 1, 0);
            GL.glRotatef(0.19f * f, 0, 0, 1);
            GL.glBegin(GL.GL_LINES);
            GL.glColor4d(1, 0, 0, 1);
            GL.glVertex3d(-20, -20, 0);
            GL.glVertex3d(0, 28.3, 0);
            GL.glVertex3d(0, 28.3, 0);
            GL.glVertex3d(20, -20, 0);
            GL.glVertex3d(20, -20, 0);
            GL.glVertex3d(-28.3, 12.5, 0);
            GL.glVertex3d(-28.3, 12.5, 0);
            GL.glVertex3d(28.3, 12.5, 0);
            GL.glVertex3d(28.3, 12.5, 0);
            GL.glVertex3d(-20, -20, 0);
            GL.glEnd();
            GLU.gluQuadricDrawStyle(q, GLU.GLU_FILL);
            GL.glColor4d(0.5, 0.5, 0.5, 0.2);
            GLU.gluSphere(q, 50, 16, 16);
            // The quadric is freed here, so the fourth star below is drawn without a sphere.
            GLU.gluDeleteQuadric(q);
            GL.glPopMatrix();
            // The pop above restored the frame saved just after the translation by (0, 30, 0), so
            // this blue star is offset from that frame.
            GL.glTranslatef(100, -50, 80);
            // Rotating by -1.11 * f about the negative X axis equals +1.11 * f about X, ten times
            // faster than the 0.11 used elsewhere.
            GL.glRotatef(-1.11f * f, -1, 0, 0);
            GL.glRotatef(0.31f * f, 0, 1, 0);
            GL.glRotatef(0.19f * f, 0, 0, 1);
            GL.glBegin(GL.GL_LINES);
            GL.glColor4d(0, 0, 1, 1);
            GL.glVertex3d(-20, -20, 0);
            GL.glVertex3d(0, 28.3, 0);
            GL.glVertex3d(0, 28.3, 0);
            GL.glVertex3d(20, -20, 0);
            GL.glVertex3d(20, -20, 0);
            GL.glVertex3d(-28.3, 12.5, 0);
            GL.glVertex3d(-28.3, 12.5, 0);
            GL.glVertex3d(28.3, 12.5, 0);
            GL.glVertex3d(28.3, 12.5, 0);
            GL.glVertex3d(-20, -20, 0);
            GL.glEnd();
            // Matches the first push, leaving only the initial translation by -600 on the
            // modelview matrix.
            GL.glPopMatrix();
            // Shows the back buffer; this relies on the double-buffered pixel format chosen in
            // DemoCreateRenderingContext.
            WGL.wglSwapBuffers(uint_DC);
        }
    }
}
