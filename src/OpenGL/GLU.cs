/*
 * Binds the glu32 calls the scene needs: a perspective projection and filled quadric spheres. The
 * caller owns each quadric pointer until it passes the pointer to gluDeleteQuadric.
 */
namespace OpenGL {
    using System;
    using System.Runtime.InteropServices;

    public partial class GLU {
        public const uint GLU_FILL = 100012;
        [DllImport("glu32")]
        public extern static void gluPerspective(double fovy, double aspect, double zNear, double zFar);
        [DllImport("glu32")]
        public unsafe extern static void* gluNewQuadric();
        [DllImport("glu32")]
        public unsafe extern static void gluQuadricDrawStyle(void* quad, uint draw);
        [DllImport("glu32")]
        public unsafe extern static void gluDeleteQuadric(void* quad);
        [DllImport("glu32")]
        public unsafe extern static void gluSphere(void* quad, double radius, int slices, int stacks);
    }
}
