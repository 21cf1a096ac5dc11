using System;
using System.Drawing;
using System.Windows.Forms;

namespace CrossConvert
{
	/// <summary>
	/// Shown on its own thread while the main window loads. Its timer counts the time it has been
	/// up, one update interval a tick, until KillMe closes it.
	/// </summary>
	public class SplashForm : Form
	{
		private Label lblTitle;
		private Timer upTimer;
		private int upMilliseconds = 0;

		public SplashForm(int updateInterval)
		{
			InitializeComponent();
			upTimer.Interval = updateInterval;
			upTimer.Enabled = true;
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.lblTitle = new Label();
			this.upTimer = new Timer();
			// 
			// lblTitle
			// 
			this.lblTitle.Dock = DockStyle.Fill;
			this.lblTitle.Font = new Font("Verdana", 12F, FontStyle.Bold);
			this.lblTitle.ForeColor = AdvListConfig.HeaderForeColor;
			this.lblTitle.Text = "CrossConvert\r\n\r\nLoading...";
			this.lblTitle.TextAlign = ContentAlignment.MiddleCenter;
			// 
			// upTimer
			// 
			this.upTimer.Tick += new EventHandler(this.upTimer_Tick);
			// 
			// SplashForm
			// 
			this.BackColor = AdvListConfig.ButtonBackColor;
			this.ClientSize = new Size(200, 120);
			this.Controls.Add(this.lblTitle);
			this.FormBorderStyle = FormBorderStyle.None;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "SplashForm";
		}
		#endregion

		private void upTimer_Tick(object sender, EventArgs e)
		{
			upMilliseconds += upTimer.Interval;
		}

		public int GetUpMilliseconds()
		{
			return upMilliseconds;
		}

		public void KillMe(object sender, EventArgs e)
		{
			upTimer.Enabled = false;
			Close();
		}
	}
}
