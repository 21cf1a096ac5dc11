/*
 * Provides a 240-by-23 strip of four color buttons (men, women, boy, girl) side by side that
 * reports each click as a button index from 0 to 3 through the TopButtonClicked event. A click
 * changes no highlight by itself; the subscriber decides and calls MakeButtonActive to give the
 * chosen button the active color and the other three the idle color. Init sets no captions;
 * SetStringsForButtons fills them for a language. At start the men button carries the active
 * color.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ColorButtonControl;


namespace CrossConvert
{
	public class TopButtonsControl : Control
	{
		/// <summary>
		/// Background of the highlighted button, read once from AdvListConfig in the constructor.
		/// </summary>
		private Color activeButtonColor;
		private Color idleButtonColor;

		public TopButtonsControl()
		{
			activeButtonColor = AdvListConfig.ActiveButtonBackColor;
			idleButtonColor = AdvListConfig.ButtonBackColor;
			// Takes no focus, as on the device, so the arrow keys reach the form's KeyDown.
			SetStyle(ControlStyles.Selectable, false);
			// Runs after both colors are read, because Init paints the buttons with them.
			Init();
		}

		private void Init()
		{
			Width = 240;
			// 240 / 4 = 60, so the buttons sit at x = 0, 60, 120 and 180 and fill the strip
			// exactly.
			int buttonWidth = Width / 4;

			Size = new Size(Width, 23);

			btnMen = new ColorButton();
			btnWomen = new ColorButton();
			btnBoy = new ColorButton();
			btnGirl = new ColorButton();

			// Only the men button starts active; every button keeps the idle color while pressed.
			btnMen.BackColor = activeButtonColor;
			btnMen.BackDownColor = idleButtonColor;
			btnMen.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold);
			btnMen.ForeColor = AdvListConfig.HeaderForeColor;
			btnMen.ForeDownColor = AdvListConfig.HeaderForeColor;
			btnMen.Size = new Size(buttonWidth, 23);
			btnMen.Location = new Point(0, 0);
			btnMen.Click += new EventHandler(TopButton_Click);

			btnWomen.BackColor = idleButtonColor;
			btnWomen.BackDownColor = idleButtonColor;
			btnWomen.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold);
			btnWomen.ForeColor = AdvListConfig.HeaderForeColor;
			btnWomen.ForeDownColor = AdvListConfig.HeaderForeColor;
			btnWomen.Size = new Size(buttonWidth, 23);
			btnWomen.Location = new Point(buttonWidth, 0);
			btnWomen.Click += new EventHandler(TopButton_Click);

			btnBoy.BackColor = idleButtonColor;
			btnBoy.BackDownColor = idleButtonColor;
			btnBoy.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold);
			btnBoy.ForeColor = AdvListConfig.HeaderForeColor;
			btnBoy.ForeDownColor = AdvListConfig.HeaderForeColor;
			btnBoy.Size = new Size(buttonWidth, 23);
			btnBoy.Location = new Point(buttonWidth * 2, 0);
			btnBoy.Click += new EventHandler(TopButton_Click);

			btnGirl.BackColor = idleButtonColor;
			btnGirl.BackDownColor = idleButtonColor;
			btnGirl.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold);
			btnGirl.ForeColor = AdvListConfig.HeaderForeColor;
			btnGirl.ForeDownColor = Color.White;
			btnGirl.Size = new Size(buttonWidth, 23);
			btnGirl.Location = new Point(buttonWidth * 3, 0);
			btnGirl.Click += new EventHandler(TopButton_Click);



			Controls.Add(btnMen);
			Controls.Add(btnWomen);
			Controls.Add(btnBoy);
			Controls.Add(btnGirl);
		}

		/// <summary>
		/// Raises TopButtonClicked with the index of the clicked button
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void TopButton_Click(object sender, EventArgs e)
		{

			// The cast holds because this handler is attached only to the four ColorButtons in
			// Init; each if compares by reference, so one branch matches and that button's
			// position becomes the index.
			ColorButton btn = (ColorButton)sender;
			
	
			if (btn == this.btnMen)
			{
				OnButtonClicked(0);
			}
			if (btn == this.btnWomen)
			{
				OnButtonClicked(1);
			}
			if (btn == this.btnBoy)
			{
				OnButtonClicked(2);
			}
			if (btn == this.btnGirl)
			{
				OnButtonClicked(3);
			}


		}

		private void OnButtonClicked(int buttonIndex)
		{
			// With no subscribers the delegate is null and the click is dropped.
			if (this.topButtonClicked != null)
			{
				this.topButtonClicked(this, new TopButtonClickedEventArgs(buttonIndex));
			}

		}

		#region Color Events
		public delegate void TopButtonClickedEventHandler(object sender, TopButtonClickedEventArgs e);


		/// <summary>
		/// Backing delegate for the event; the explicit add and remove combine handlers into it.
		/// </summary>
		private TopButtonClickedEventHandler topButtonClicked;
		public event TopButtonClickedEventHandler TopButtonClicked
		{
			add
			{
				this.topButtonClicked += value;
			}

			remove
			{
				this.topButtonClicked -= value;
			}
		}

		/// <summary>
		/// Carries the clicked button's index, 0 (men) to 3 (girl), read-only after construction.
		/// </summary>
		public class TopButtonClickedEventArgs : EventArgs
		{
			/// <summary>
			/// Used in event
			/// </summary>
			/// 
			private int buttonIndex;
			public TopButtonClickedEventArgs(int buttonIndex)
			{
				this.buttonIndex = buttonIndex;
			}

			public int ButtonIndex
			{
				get { return buttonIndex; }
			}

		}
		#endregion

		/// <summary>
		/// Indices match those from TopButton_Click; any value outside 0 to 3 matches no branch and
		/// leaves all colors as they were.
		/// </summary>
		public void MakeButtonActive(int buttonIndex)
		{
			if (buttonIndex == 0)
			{
				btnWomen.BackColor = this.idleButtonColor;
				btnBoy.BackColor = this.idleButtonColor;
				btnGirl.BackColor = this.idleButtonColor;
				btnMen.BackColor = activeButtonColor;
			}

			if (buttonIndex == 1)
			{
				btnBoy.BackColor = this.idleButtonColor;
				btnMen.BackColor = this.idleButtonColor;
				btnGirl.BackColor = this.idleButtonColor;
				btnWomen.BackColor = activeButtonColor;
			}

			if (buttonIndex == 2)
			{
				btnMen.BackColor = this.idleButtonColor;
				btnWomen.BackColor = this.idleButtonColor;
				btnGirl.BackColor = this.idleButtonColor;
				btnBoy.BackColor = activeButtonColor;

			}

			if (buttonIndex == 3)
			{
				btnMen.BackColor = this.idleButtonColor;
				btnWomen.BackColor = this.idleButtonColor;
				btnBoy.BackColor = this.idleButtonColor;
				btnGirl.BackColor = activeButtonColor;

			}

		}

		/// <summary>
		/// Looks up the keys btnMen, btnWomen, btnBoy and btnGirl in the System section through
		/// ResourceReader for the given language.
		/// </summary>
		public void SetStringsForButtons(string language)
		{
			btnMen.Text = ResourceReader.GetExternalValue("btnMen", "System", language);
			btnWomen.Text = ResourceReader.GetExternalValue("btnWomen", "System", language);
			btnBoy.Text = ResourceReader.GetExternalValue("btnBoy", "System", language);
			btnGirl.Text = ResourceReader.GetExternalValue("btnGirl", "System", language);
		}

		/// <summary>
		/// Returns only the fourth (girl) button's caption, as last set by SetStringsForButtons.
		/// </summary>
		public string GetButtonText()
		{
			return btnGirl.Text;
		}

		#region Controls
		private ColorButton btnMen;
		private ColorButton btnWomen;
		private ColorButton btnBoy;
		private ColorButton btnGirl;
		#endregion
	}
}
