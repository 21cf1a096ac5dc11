/*
 * Shows licence terms in a read-only, scrollable text box with Accept and Decline buttons. Accept
 * creates a registry key under the local machine hive, asks for a restart and closes the form.
 * Decline just closes the form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using OpenNETCF.Win32;


namespace CrossConvert
{
	public class LicenceForm : Form
	{
		private Button button1;
		private Button button2;
		private TextBox textBox1;
		
		public LicenceForm()
		{
			InitializeComponent();
		}
		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.textBox1 = new TextBox();
			this.button1 = new Button();
			this.button2 = new Button();

			this.textBox1.Location = new System.Drawing.Point(16, 8);
			this.textBox1.Multiline = true;
			this.textBox1.ReadOnly = true;
			this.textBox1.ScrollBars = ScrollBars.Both;
			this.textBox1.Size = new System.Drawing.Size(208, 224);
			this.textBox1.Text = "License Agreement";	

			this.button1.Location = new System.Drawing.Point(16, 240);
			this.button1.Size = new System.Drawing.Size(88, 24);
			this.button1.Text = "Accept";
			this.button1.Click += new System.EventHandler(this.button1_Click);

			this.button2.Location = new System.Drawing.Point(128, 240);
			this.button2.Size = new System.Drawing.Size(88, 24);
			this.button2.Text = "Decline";
			this.button2.Click += new System.EventHandler(this.button2_Click);

			this.Controls.Add(this.button2);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.textBox1);
			this.ControlBox = false; 
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Text = "LicenceForm";
			this.Load += new System.EventHandler(this.LicenceForm_Load);
		}
		#endregion



		/// <summary>
		/// The only effect of accepting is the created registry key; the user is then told to
		/// restart the application.
		/// </summary>
		private void button1_Click(object sender, System.EventArgs e)
		{
			RegistryKey Reg = Registry.LocalMachine;
			Reg.CreateSubKey("HKEY_LOCAL_MACHINE\\SOFTWARE\\ZENNODOR\\ShoppingFeverEULA");
			MessageBox.Show("Restart the application!");
			Close();
		}

		private void LicenceForm_Load(object sender, System.EventArgs e)
		{
			// The full licence text is set here on load and replaces the short placeholder set in
			// InitializeComponent.
			textBox1.Text = "License Agreement\r\n" +
			"* This manual and the programs referred to herein are copyrighted works of zennoDor SOFTWARE CONSULT Ltd The information in this document is a subject to change without notice.\r\n" +			
			"* zennoDor SOFTWARE CONSULT Ltd. accepts no liability for loss or consequential loss from misuse or any defect or failure of the programs howsoever arising.\r\n" +						
			"* This End-User License Agreement (Agreement) is a legal agreement between you (Licensee), the end-user, and zennoDor SOFTWARE CONSULT Ltd. for the use of the zennoDor Software Product (Shopping Fever). \r\n" +
			"  By using zennoDor Convert or any part of it, you are agreeing to be bound by the terms of this Agreement.\r\n" +
			"  If you do not agree to the terms of this Agreement do not install zennoDor Convert.";
		}

		private void button2_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

	}



}
