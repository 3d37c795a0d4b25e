/*
 * Dialog that tells the user saving is disabled in the unregistered version and offers two
 * buttons. "Register now" hides this dialog, opens BuyNow modally with the Form1 reference passed
 * in at construction, and closes this dialog once BuyNow returns. "Cancel" just closes it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace CabbalisticTalisman
{
    public class WarningForm : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button RegNowBut;
        private System.Windows.Forms.Button CloseBut;

        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Held only so it can be handed on to BuyNow in RegNowBut_Click.
        /// </summary>
        Form1 form1;

        public WarningForm(Form1 f1)
        {
            //
            // Required for Windows Form Designer support
            //
            form1 = f1;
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
            this.label1 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.RegNowBut = new System.Windows.Forms.Button();
            this.CloseBut = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label1.Location = new System.Drawing.Point(16, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(456, 48);
            this.label1.TabIndex = 0;
            this.label1.Text = "You are currently using an unregistered version of the Talisman Creator. We\'re so" +
                "rry, but the \"Save\" option is disabled   for this version. ";
            // 
            // label4
            // 
            this.label4.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label4.Location = new System.Drawing.Point(16, 80);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(448, 80);
            this.label4.TabIndex = 3;
            this.label4.Text = "Initially we were going to distribute this product as a freeware, however now we" +
                " need some money to support  this project  and to develop our next project. If y" +
                "ou like this program, please donate us. In this case all updates for the Talisman" +
                " Creator will be free for you";
            // 
            // label2
            // 
            this.label2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label2.ForeColor = System.Drawing.Color.Blue;
            this.label2.Location = new System.Drawing.Point(16, 168);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(448, 56);
            this.label2.TabIndex = 4;
            this.label2.Text = "However this project is non-commercial. You can share your registration code wit" +
                "h your friends, but please, don\'t publish it on the web.";
            // 
            // RegNowBut
            // 
            this.RegNowBut.Font = new System.Drawing.Font("Georgia", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.RegNowBut.Location = new System.Drawing.Point(80, 232);
            this.RegNowBut.Name = "RegNowBut";
            this.RegNowBut.Size = new System.Drawing.Size(128, 32);
            this.RegNowBut.TabIndex = 5;
            this.RegNowBut.Text = "Register now";
            this.RegNowBut.Click += new System.EventHandler(this.RegNowBut_Click);
            // 
            // CloseBut
            // 
            this.CloseBut.Font = new System.Drawing.Font("Georgia", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.CloseBut.Location = new System.Drawing.Point(272, 232);
            this.CloseBut.Name = "CloseBut";
            this.CloseBut.Size = new System.Drawing.Size(128, 32);
            this.CloseBut.TabIndex = 6;
            this.CloseBut.Text = "Cancel";
            this.CloseBut.Click += new System.EventHandler(this.CloseBut_Click);
            // 
            // WarningForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(496, 273);
            this.Controls.Add(this.CloseBut);
            this.Controls.Add(this.RegNowBut);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("Georgia", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.MaximizeBox = false;
            this.Name = "WarningForm";
            this.Text = "The function is currently disabled.";
            this.ResumeLayout(false);

        }
        #endregion

        private void CloseBut_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void RegNowBut_Click(object sender, System.EventArgs e)
        {
            BuyNow f= new BuyNow(form1);
            // Hidden before the modal BuyNow dialog so that only the purchase dialog is on screen;
            // ShowDialog blocks until BuyNow closes, and this form is closed afterwards whatever
            // the result.
            this.Visible=false;
            f.ShowDialog();
            this.Close();
    
        }


    }
}
