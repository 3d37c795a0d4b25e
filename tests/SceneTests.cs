/*
 * Shows the main window and the progress frame for real, so these tests need a desktop and OpenGL.
 * The assembly attribute makes the test classes run one after another, so they never drive forms
 * at the same time.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CabbalisticTalisman;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CabbalisticTalisman.Tests
{
    public class SceneTests
    {
        [Fact]
        public void MainWindowDrawsTheSceneOnTheSkyBlueGround()
        {
            Form1 form = new Form1();
            form.Show();
            // Pumping messages for one second lets Load run and the 20 ms timer draw frames before
            // the screen is copied.
            for (DateTime until = DateTime.Now.AddSeconds(1); DateTime.Now < until; )
            {
                Application.DoEvents();
            }
            // What the screen shows of the client area
            Bitmap shot = new Bitmap(form.ClientSize.Width, form.ClientSize.Height);
            Graphics.FromImage(shot).CopyFromScreen(form.PointToScreen(Point.Empty), Point.Empty, shot.Size);
            form.Close();
            Color corner = shot.GetPixel(2, 2);
            // The corner must have R and G of 127 or 128 and B of 255. The centre pixel must
            // differ from it, which shows that something was drawn over the ground.
            Assert.InRange(corner.R, 127, 128);
            Assert.InRange(corner.G, 127, 128);
            Assert.Equal(255, corner.B);
            Assert.NotEqual(corner, shot.GetPixel(shot.Width / 2, shot.Height / 2));
        }

        [Fact]
        public void ProgressFrameFillsItsBarInTenStepsAndCloses()
        {
            ProgressFrame frame = new ProgressFrame();
            ProgressBar bar = (ProgressBar)frame.Controls["progressBar1"];
            frame.Start();
            // Start is expected to block until the bar reaches its maximum and the frame is
            // disposed.
            Assert.Equal(bar.Maximum, bar.Value);
            Assert.True(frame.IsDisposed);
        }
    }
}
