using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using OpenGL;

namespace CabbalisticTalisman
{
    public class Form1 : System.Windows.Forms.Form
    {
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.MenuItem FileMenu;
        private System.Windows.Forms.MenuItem SaveMenu;
        private System.Windows.Forms.Timer timer1;
        private System.ComponentModel.IContainer components;

        // The device context and the OpenGL rendering context of the window
        uint DC = 0;
        uint RC = 0;

        public Form1()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.FileMenu = new System.Windows.Forms.MenuItem();
            this.SaveMenu = new System.Windows.Forms.MenuItem();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                this.FileMenu});
            // 
            // FileMenu
            // 
            this.FileMenu.Index = 0;
            this.FileMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                this.SaveMenu});
            this.FileMenu.Text = "File";
            // 
            // SaveMenu
            // 
            this.SaveMenu.Index = 0;
            this.SaveMenu.Text = "Save";
            this.SaveMenu.Click += new System.EventHandler(this.SaveMenu_Click);
            // 
            // timer1
            // 
            this.timer1.Interval = 20;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // Form1
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(640, 480);
            this.Menu = this.mainMenu1;
            this.Name = "Form1";
            this.Text = "Cabbalistic Talisman";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.Closed += new System.EventHandler(this.Form1_Closed);

        }
        #endregion

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.Run(new Form1());
        }

        /// <summary>
        /// Shows the "Please wait..." frame once, then creates the rendering context on this
        /// window and starts drawing.
        /// </summary>
        private void Form1_Load(object sender, System.EventArgs e)
        {
            new ProgressFrame().Start();
            WGL.DemoInitOpenGL((uint)this.Handle.ToInt32(), ref DC, ref RC);
            timer1.Start();
        }

        /// <summary>
        /// Draws one frame of the scene at the current size of the client area.
        /// </summary>
        private void timer1_Tick(object sender, System.EventArgs e)
        {
            WGL.DemoOpenGLDraw(this.ClientSize.Width, this.ClientSize.Height, DC);
        }

        private void Form1_Closed(object sender, System.EventArgs e)
        {
            timer1.Stop();
            WGL.wglMakeCurrent(0, 0);
            WGL.wglDeleteContext(RC);
        }

        /// <summary>
        /// Saving is disabled in this unregistered version, so only the warning is shown.
        /// </summary>
        private void SaveMenu_Click(object sender, System.EventArgs e)
        {
            new WarningForm(this).ShowDialog();
        }
    }
}
