/*
 * Shows a small borderless-caption window with a progress bar, fills the bar in ten steps on the
 * calling thread with a busy-wait loop between steps, then closes the window. The window gets no
 * taskbar button and no control box, so the user cannot close it while it runs.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace CabbalisticTalisman
{
    public class ProgressFrame : System.Windows.Forms.Form
    {
        private System.Windows.Forms.ProgressBar progressBar1;


        private System.ComponentModel.Container components = null;

        public ProgressFrame() {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

        }
        public void Start()
        {
            this.Show();
            for (int i = 0; i < 10; i++)
            {
                // Empty counting loop used only as a delay; it blocks the calling thread, so no
                // window messages are handled until all ten steps finish.
                for (int k = 0; k <= 100000000; k++ )
                {
                    ;
                }
                // With the ProgressBar defaults (Step 10, Maximum 100), ten calls take the bar
                // from 0 to 100.
                progressBar1.PerformStep();
            }
            this.Close();
        }


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code

        private void InitializeComponent() {
            this.progressBar1=new System.Windows.Forms.ProgressBar();

            this.SuspendLayout();

            // 
            // progressBar1
            // 
            this.progressBar1.Location=new System.Drawing.Point(16, 32);
            this.progressBar1.Name="progressBar1";
            this.progressBar1.Size=new System.Drawing.Size(264, 40);
            this.progressBar1.TabIndex=0;

            // 
            // ProgressFrame
            // 
            this.AutoScaleBaseSize=new System.Drawing.Size(5, 13);
            this.ClientSize=new System.Drawing.Size(292, 109);
            this.ControlBox=false;
            this.Controls.Add(this.progressBar1);
            this.Name="ProgressFrame";
            this.ShowInTaskbar=false;
            this.Text="Please wait...";

            this.ResumeLayout(false);

        }
        #endregion
    }
}
