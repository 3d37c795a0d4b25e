/*
 * This part of the GL class binds the OpenGL calls and enum values that the scene uses to the
 * system opengl32 library through P/Invoke. The constants are the numbers that the OpenGL headers
 * give these names. The functions work on the rendering context that is current on the calling
 * thread, so they take effect only between making a context current and deleting it.
 */
namespace OpenGL {
    using System;
    using System.Runtime.InteropServices;

    public partial class GL {
        public const uint GL_LINES = 0x0001;
        public const uint GL_LEQUAL = 0x0203;
        public const uint GL_SRC_ALPHA = 0x0302;
        public const uint GL_ONE_MINUS_SRC_ALPHA = 0x0303;
        public const uint GL_BACK = 0x0405;
        public const uint GL_CULL_FACE = 0x0B44;
        public const uint GL_DEPTH_TEST = 0x0B71;
        public const uint GL_ALPHA_TEST = 0x0BC0;
        public const uint GL_BLEND = 0x0BE2;
        public const uint GL_MODELVIEW = 0x1700;
        public const uint GL_PROJECTION = 0x1701;
        /// <summary>
        /// These two are bit flags that are OR-ed for glClear: for example, GL_COLOR_BUFFER_BIT |
        /// GL_DEPTH_BUFFER_BIT is 0x4100 and clears both buffers in one call.
        /// </summary>
        public const uint GL_DEPTH_BUFFER_BIT = 0x00000100;
        public const uint GL_COLOR_BUFFER_BIT = 0x00004000;
        [DllImport("opengl32")]
        public extern static void glViewport(int x, int y, int width, int height);
        [DllImport("opengl32")]
        public extern static void glEnable(uint cap);
        [DllImport("opengl32")]
        public extern static void glDepthFunc(uint func);
        [DllImport("opengl32")]
        public extern static void glCullFace(uint mode);
        [DllImport("opengl32")]
        public extern static void glClearColor(float red, float green, float blue, float alpha);
        [DllImport("opengl32")]
        public extern static void glClear(uint mask);
        [DllImport("opengl32")]
        public extern static void glMatrixMode(uint mode);
        [DllImport("opengl32")]
        public extern static void glLoadIdentity();
        [DllImport("opengl32")]
        public extern static void glTranslatef(float x, float y, float z);
        [DllImport("opengl32")]
        public extern static void glRotatef(float angle, float x, float y, float z);
        /// <summary>
        /// Pushes and pops must balance within the matrix stack chosen by glMatrixMode, because
        /// each pop restores the matrix that the matching push saved.
        /// </summary>
        [DllImport("opengl32")]
        public extern static void glPushMatrix();
        [DllImport("opengl32")]
        public extern static void glPopMatrix();
        /// <summary>
        /// With GL_SRC_ALPHA and GL_ONE_MINUS_SRC_ALPHA, a fragment of alpha 0.25 adds 25% of its
        /// colour to 75% of the colour already in the buffer. This happens only while GL_BLEND is
        /// enabled.
        /// </summary>
        [DllImport("opengl32")]
        public extern static void glBlendFunc(uint sfactor, uint dfactor);
        [DllImport("opengl32")]
        public extern static void glLineWidth(float width);
        /// <summary>
        /// Colour and vertex calls go between glBegin and glEnd. With GL_LINES, each pair of
        /// vertices makes one segment, and an odd last vertex is dropped.
        /// </summary>
        [DllImport("opengl32")]
        public extern static void glBegin(uint mode);
        [DllImport("opengl32")]
        public extern static void glEnd();
        /// <summary>
        /// The colour applies to every vertex issued after it until the next colour call.
        /// </summary>
        [DllImport("opengl32")]
        public extern static void glColor4d(double red, double green, double blue, double alpha);
        [DllImport("opengl32")]
        public extern static void glVertex3d(double x, double y, double z);
    }
}
