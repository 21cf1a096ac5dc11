/*
 * The register form collects a registration key typed in three boxes (4, 4 and 5 characters),
 * joins them and passes the result with the program name to zennodor_reg.KeyValidation. A panel
 * with a choice between the program and a bundle appears only when zennodor_reg.isInst() is true.
 * When the panel is shown, OK insists that one choice is made. Reset clears the three boxes, and
 * Help shows a contact message.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using System.IO;

namespace reg_test
{
	public class register: System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label labKey;
		private System.Windows.Forms.TextBox txtKey;
		private System.Windows.Forms.Button btnReset;
		private System.Windows.Forms.Button butOK;
		private System.Windows.Forms.MainMenu mainMenu1;

	    private string progName;
	    private string progCode;
	    private string bundleCode;
        /// <summary>
        /// The constructor replaces this button's designer text with progName.
        /// </summary>
        private System.Windows.Forms.RadioButton rbSProg;
        private System.Windows.Forms.RadioButton rbBundle;
        private System.Windows.Forms.Label labInfo;
        private System.Windows.Forms.TextBox txtKey1;
        private System.Windows.Forms.TextBox txtKey2;
        private System.Windows.Forms.Label labLink;
        private System.Windows.Forms.Button butHelp;
  	    private System.Windows.Forms.Panel panel1;

	    /// <summary>
	    /// Help shows this text followed by an address.
	    /// </summary>
	    private string helpMess = "For any problems concerning this software please write to: ";
	    private string rbMess = "Choose which Software you wish to register.";

		/// <summary>
		/// The choice panel is shown only when zennodor_reg.isInst() returns true; otherwise the
		/// radio buttons stay hidden.
		/// </summary>
		public register(string progName, string progCode, string bundleCode)
		{
			// InitializeComponent must come first, because panel1 and rbSProg are created there
			// before the constructor touches them.
			InitializeComponent();

			// ---

			if( zennodor_reg.isInst() )
			{
				panel1.Visible = true;
			}

		    this.bundleCode = bundleCode;

		    rbSProg.Text = progName;
		    this.progName = progName;
		    this.progCode = progCode;
		}

	    /// <summary>
	    /// Clean up any resources being used.
	    /// </summary>		
	    protected override void Dispose( bool disposing )
	    {
		    base.Dispose( disposing );
	    }

		#region Windows Form Designer generated code
	    /// <summary>
	    /// Required method for Designer support - do not modify
	    /// the contents of this method with the code editor.
	    /// </summary>
	    private void InitializeComponent()
	    {
            this.labKey = new System.Windows.Forms.Label();
            this.txtKey = new System.Windows.Forms.TextBox();
            this.btnReset = new System.Windows.Forms.Button();
            this.mainMenu1 = new System.Windows.Forms.MainMenu();

            this.butOK = new System.Windows.Forms.Button();
            this.rbSProg = new System.Windows.Forms.RadioButton();
            this.rbBundle = new System.Windows.Forms.RadioButton();
            this.labInfo = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.txtKey1 = new System.Windows.Forms.TextBox();
            this.txtKey2 = new System.Windows.Forms.TextBox();
            this.labLink = new System.Windows.Forms.Label();
            this.butHelp = new System.Windows.Forms.Button();
            // 
            // labKey
            // 
            this.labKey.Location = new System.Drawing.Point(2, 128);
            this.labKey.Size = new System.Drawing.Size(68, 36);
            this.labKey.Text = "Enter KEY: ";
            // 
            // txtKey
            // 
            this.txtKey.Location = new System.Drawing.Point(68, 130);
            this.txtKey.MaxLength = 4;
            this.txtKey.Size = new System.Drawing.Size(46, 22);
            this.txtKey.Text = "";
            this.txtKey.TextChanged += new System.EventHandler(this.txtKey_TextChanged);
            // 
            // btnReset
            // 
            this.btnReset.Location = new System.Drawing.Point(150, 156);
            this.btnReset.Text = "Reset";
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            // 
            // butOK
            // 
            this.butOK.Location = new System.Drawing.Point(68, 156);
            this.butOK.Text = "OK";
            this.butOK.Click += new System.EventHandler(this.butOK_Click);
            // 
            // rbSProg
            // 
            this.rbSProg.Location = new System.Drawing.Point(8, 30);
            this.rbSProg.Size = new System.Drawing.Size(94, 20);
            this.rbSProg.Text = "radioButton1";
            this.rbSProg.CheckedChanged += new System.EventHandler(this.rbSProg_CheckedChanged);
            // 
            // rbBundle
            // 
            this.rbBundle.Location = new System.Drawing.Point(136, 30);
            this.rbBundle.Size = new System.Drawing.Size(78, 20);
            this.rbBundle.Text = "ZENNODORBundle";
            this.rbBundle.CheckedChanged += new System.EventHandler(this.rbBundle_CheckedChanged);
            // 
            // labInfo
            // 
            this.labInfo.Location = new System.Drawing.Point(10, 4);
            this.labInfo.Size = new System.Drawing.Size(208, 20);
            this.labInfo.Text = "What do you want to register:";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.rbSProg);
            this.panel1.Controls.Add(this.labInfo);
            this.panel1.Controls.Add(this.rbBundle);
            this.panel1.Location = new System.Drawing.Point(8, 52);
            this.panel1.Size = new System.Drawing.Size(228, 62);
            this.panel1.Visible = false;

            // 
            // txtKey1
            //            
            this.txtKey1.Location = new System.Drawing.Point(118, 130);
            this.txtKey1.MaxLength = 4;
            this.txtKey1.Size = new System.Drawing.Size(46, 22);
            this.txtKey1.Text = "";
            this.txtKey1.TextChanged += new System.EventHandler(this.txtKey1_TextChanged);
            // 
            // txtKey2            
            //            
            this.txtKey2.Location = new System.Drawing.Point(168, 130);
            this.txtKey2.MaxLength = 5;
            this.txtKey2.Size = new System.Drawing.Size(54, 22);
            this.txtKey2.Text = "";
            this.txtKey2.TextChanged += new System.EventHandler(this.txtKey2_TextChanged);
            // 
            // labLink
            // 
            this.labLink.Location = new System.Drawing.Point(10, 4);
            this.labLink.Size = new System.Drawing.Size(76, 20);
            this.labLink.Text = "Registration:";
            // 
            // butHelp
            // 
            this.butHelp.Location = new System.Drawing.Point(148, 196);
            this.butHelp.Text = "Help";
            this.butHelp.Click += new System.EventHandler(this.butHelp_Click);

            // 
            // register
            // 
            this.ClientSize = new System.Drawing.Size(244, 273);
            this.Controls.Add(this.butHelp);
            this.Controls.Add(this.labLink);
            this.Controls.Add(this.txtKey2);
            this.Controls.Add(this.txtKey1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.butOK);
            this.Controls.Add(this.btnReset);
            this.Controls.Add(this.txtKey);
            this.Controls.Add(this.labKey);
            this.MaximizeBox = false;
            this.Menu = this.mainMenu1;
            this.MinimizeBox = false;
            this.Text = "Registration Form";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.register_Closing);
            this.Load += new System.EventHandler(this.register_Load);

        }
		#endregion
		
		/// <summary>
		/// Focus starts in the first key box.
		/// </summary>
		private void register_Load(object sender, System.EventArgs e)
		{
			txtKey.Focus();
		}
		
		private void register_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
		}
		private void btnClose_Click(object sender, System.EventArgs e)
		{
			Close();		
		}

		/// <summary>
		/// This clears only the key boxes and leaves the radio choice as it is.
		/// </summary>
		private void btnReset_Click(object sender, System.EventArgs e)
		{
			txtKey.Text = "";
	  		txtKey1.Text = "";
			txtKey2.Text = "";
		}
		
		/// <summary>
		/// A child control's Visible reads false while panel1 is hidden, so the choice check
		/// applies only when the panel is shown. The key is the plain concatenation of the three
		/// boxes, for example "ABCD" + "EFGH" + "IJKLM" gives 13 characters.
		/// </summary>
		private void butOK_Click(object sender, System.EventArgs e)
        {
            if (rbBundle.Checked == false && rbSProg.Checked == false && rbBundle.Visible == true && rbSProg.Visible == true)
            {
                System.Windows.Forms.MessageBox.Show(rbMess);
                return;
            }
            
            string strTemp = txtKey.Text;
            strTemp = strTemp + txtKey1.Text;
            strTemp = strTemp + txtKey2.Text;
            zennodor_reg.KeyValidation(strTemp, progName);
		}

        private void rbBundle_CheckedChanged(object sender, System.EventArgs e)
        {
        }

        private void rbSProg_CheckedChanged(object sender, System.EventArgs e)
        {
        }

	    /// <summary>
	    /// This takes the CodeBase directory, then its parent, and appends \Languages\ to it.
	    /// </summary>
	    private void ChangeLanguage()
		{
			string strPath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase); 

			strPath = System.IO.Path.GetDirectoryName(strPath);

			string strFullPath = strPath + "\\Languages\\";
        }

        private void butHelp_Click(object sender, EventArgs e)
        {
            MessageBox.Show(helpMess + " support@vendor.example");
        }

        private void txtKey_TextChanged(object sender, EventArgs e)
        {
        }

        private void txtKey1_TextChanged(object sender, EventArgs e)
        {
        }

        private void txtKey2_TextChanged(object sender, EventArgs e)
        {
        }
	}
}
