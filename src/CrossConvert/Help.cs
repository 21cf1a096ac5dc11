using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Resco.Controls;
namespace CrossConvert
{
	/// <summary>
	/// Summary description for Help.
	/// </summary>
	public class Help : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ListBox listBox1;

		public Help()
		{

			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
		/// <summary>
		/// listBox1 sits in Controls, so the base Dispose releases it as well.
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
            this.listBox1 = new System.Windows.Forms.ListBox();
            // 
            // listBox1
            // 
            this.listBox1.Location = new System.Drawing.Point(8, 8);
            this.listBox1.Size = new System.Drawing.Size(224, 132);
            // 
            // Help
            // 
            this.Controls.Add(this.listBox1);
            this.Text = "Help";
            this.Load += new System.EventHandler(this.Help_Load);

		}
		#endregion

		private void Help_Load(object sender, System.EventArgs e)
		{
		}
	}
}
