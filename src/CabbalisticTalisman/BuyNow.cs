/*
 * A registration dialog owned by Form1. Register trims the typed code and shows a message box if
 * nothing is left. Otherwise it passes the code to RegistrationCheck.IsValid and shows a second
 * message box on refusal. The dialog closes only when IsValid accepts the code or when Cancel is
 * pressed.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace CabbalisticTalisman
{
    public class BuyNow : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox CodeBox;
        private System.Windows.Forms.Button RegisterBut;
        private System.Windows.Forms.Button CloseBut;

        private System.ComponentModel.Container components = null;
        Form1 form1;

        public BuyNow(Form1 f1)
        {
            //
            // Required for Windows Form Designer support
            //
            form1 = f1;
            InitializeComponent();
            // Owner is set once the controls exist, so the dialog stays above the main window and
            // is minimized and closed along with it.
            this.Owner = form1;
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
            this.label1 = new System.Windows.Forms.Label();
            this.CodeBox = new System.Windows.Forms.TextBox();
            this.RegisterBut = new System.Windows.Forms.Button();
            this.CloseBut = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label1.Location = new System.Drawing.Point(16, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(392, 32);
            this.label1.TabIndex = 0;
            this.label1.Text = "Please enter your registration code:";
            // 
            // CodeBox
            // 
            this.CodeBox.Location = new System.Drawing.Point(16, 56);
            this.CodeBox.Name = "CodeBox";
            this.CodeBox.Size = new System.Drawing.Size(392, 22);
            this.CodeBox.TabIndex = 1;
            // 
            // RegisterBut
            // 
            this.RegisterBut.Font = new System.Drawing.Font("Georgia", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.RegisterBut.Location = new System.Drawing.Point(64, 96);
            this.RegisterBut.Name = "RegisterBut";
            this.RegisterBut.Size = new System.Drawing.Size(128, 32);
            this.RegisterBut.TabIndex = 2;
            this.RegisterBut.Text = "Register";
            this.RegisterBut.Click += new System.EventHandler(this.RegisterBut_Click);
            // 
            // CloseBut
            // 
            this.CloseBut.Font = new System.Drawing.Font("Georgia", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.CloseBut.Location = new System.Drawing.Point(232, 96);
            this.CloseBut.Name = "CloseBut";
            this.CloseBut.Size = new System.Drawing.Size(128, 32);
            this.CloseBut.TabIndex = 3;
            this.CloseBut.Text = "Cancel";
            this.CloseBut.Click += new System.EventHandler(this.CloseBut_Click);
            // 
            // BuyNow
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(424, 145);
            this.Controls.Add(this.CloseBut);
            this.Controls.Add(this.RegisterBut);
            this.Controls.Add(this.CodeBox);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("Georgia", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.MaximizeBox = false;
            this.Name = "BuyNow";
            this.Text = "Registration";
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// The code goes to the registration check; the dialog stays open until one passes it.
        /// </summary>
        private void RegisterBut_Click(object sender, System.EventArgs e)
        {
            // A code of only spaces, such as "   ", trims to length 0, so it gets the prompt and
            // never reaches IsValid.
            if (CodeBox.Text.Trim().Length == 0)
            {
                MessageBox.Show(this, "Please enter your registration code.", "Registration");
            }
            else if (!RegistrationCheck.IsValid(CodeBox.Text.Trim()))
            {
                MessageBox.Show(this, "The registration code is not valid.", "Registration");
            }
            else
            {
                this.Close();
            }
        }

        private void CloseBut_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }
    }
}
