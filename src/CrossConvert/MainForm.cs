/*
 * Drives a four-step clothing size lookup in one Resco AdvancedList: categories for the chosen
 * gender, then countries, then that country's sizes, then the matching size in every country. Each
 * step sets displayedList, clears the list's templates and rows, rebuilds the footer and header
 * templates, and then adds row templates and rows. SelectingClothesListRow moves forward one step
 * and ReturnPreviousList moves back one step. Both share listData, categoryID, countryID and
 * textCellsCount, and back navigation restores the remembered row indexes. Main shows either a
 * licence form or this form; Load keeps a splash form up for at least two seconds, and a timer
 * runs registration once the first list is visible.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using OpenNETCF.Diagnostics;
using Resco.Controls;

using CrossConvert.DBManager;
using CrossConvert.People;

namespace CrossConvert
{
	public class MainForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Used only by regTimer_Tick, after the first list has been shown.
		/// </summary>
		private reg_test.zennodor_reg registry;
		private ColorButtonControl.ColorButton backButton;
		/// <summary>
		/// Index 0 is the main language used for all labels and first columns; index 1 is the
		/// second language, and a second text column appears only when it differs from index 0.
		/// </summary>
		private string[] languages;
		private System.Windows.Forms.MainMenu mainMenu1;
		private TopButtonsControl topButtons;
		private string countrySelected;
		private string categorySelected;
		private string sizeSelected;
		private Resco.Controls.AdvancedList clothesList;
		private int categoryID;
		private int countryID;
		/// <summary>
		/// Records behind the list now shown. It holds category or country ids for the first two
		/// steps, FileInfo records for the size step and strResult records for the result step, so
		/// its casts depend on displayedList.
		/// </summary>
		private ArrayList listData;
		private System.Windows.Forms.Label label1;
		private DBMan dbMan;
		private DBWoman dbWoman;
		private DBBoy dbBoy;
		private DBGirl dbGirl;
		private string lblTextCategory;
		private string lblTextCountries;
		private string lblTextSize;
		private string lblTextEnd;
		private string headerText;
		private DataBase.enGender gender;
		/// <summary>
		/// Current step. It must be set before CreateHeaderTemplate runs, because that method uses
		/// it to decide whether to add the back-arrow cell.
		/// </summary>
		private DisplayedList displayedList;
		public System.Windows.Forms.ImageList flags2List;
		private LanguageForm langForm;
		private DictionaryForm dictForm;
		private ProfilesForm profilesForm;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.MenuItem menuItem6;
		private System.Windows.Forms.MenuItem menuAboutItem;
		private System.Windows.Forms.MenuItem menuLanguageItem;
		private System.Windows.Forms.MenuItem menuHelpItem;
		private System.Windows.Forms.MenuItem menuHelpItem1;
		private System.Windows.Forms.MenuItem menuDictionaryItem;
		private System.Windows.Forms.MenuItem menuProfilesItem;
		private System.Windows.Forms.Timer regTimer;
		/// <summary>
		/// Number of text columns for the current list: 1 or 2 for category and country lists, 1, 3
		/// or 4 for sizes, and 2 or more for results.
		/// </summary>
		private int textCellsCount;

		private int selectedTopButtonsIndex = 0;
		/// <summary>
		/// Template index for the next row's unselected template. The selected template always
		/// follows it directly, so both indexes move up by 2 for each row.
		/// </summary>
		private int templateIndex = 1;
		private int selectedTemplateIndex = 2;
		private int selectedItemIndex = -1;
		/// <summary>
		/// The three remembered rows below are restored by back navigation. A value of -1 means no
		/// row has been chosen since the last gender change.
		/// </summary>
		private int selectedClothesItemIndex = -1;
		private int selectedCountriesItemIndex = -1;
		private int selectedSizeItemIndex = -1;
		/// <summary>
		/// Row counter that picks alternating colours in CreateTemplatesForList. It is never reset,
		/// so the first row's colour in a new list depends on how many rows were built before.
		/// </summary>
		private int itemCount = 0;
		/// <summary>
		/// While true, RowSelect events are ignored, so moving the active row from code or with
		/// Up/Down does not jump to the next step.
		/// </summary>
		private bool isMovedByJoystick = false;
		private bool secondLanguageNeeded = false;

		/// <summary>
		/// The calls must stay in this order. topButtons must exist before its strings are set, and
		/// backButton must exist before ShowClothesList hides it. The languages and system strings
		/// must also be loaded before InitClothesList builds the first list from them.
		/// </summary>
		public MainForm()
		{
			InitializeComponent();
			SetTopButtonsControl();
			// Places the Back button so its right edge lines up with the header's back-arrow cell,
			// just left of the scrollbar.
			AddBackButton(clothesList.Width-AdvListConfig.ImageCellWidth-clothesList.ScrollbarWidth);
			//databases
			dbMan = new DBMan();
			dbWoman = new DBWoman();
			dbBoy = new DBBoy();
			dbGirl = new DBGirl();
			languages = LanguageForm.Get2Languages();
			topButtons.SetStringsForButtons(languages[0]);
			SetStringsForMenuItems();
			SetSystemStrings();
			this.KeyDown+=new KeyEventHandler(MainForm_KeyDown);
			InitClothesList();
			panel1.BackColor=AdvListConfig.EvenItemBackColor;
			label1.ForeColor=AdvListConfig.ItemForeColor;
			label1.Font=AdvListConfig.ItemFont;
			registry=new reg_test.zennodor_reg("ShoppingFever","","SF1");
		}

		/// <summary>
		/// Subscribes the RowSelect handler and then builds the category list.
		/// </summary>
		private void InitClothesList()
		{
			clothesList.RowSelect+=new Resco.Controls.RowEventHandler(clothesList_RowSelect);
			ShowClothesList();
			clothesList.SelectionMode=Resco.Controls.SelectionMode.SingleRowClick;
			this.label1.Text=lblTextCategory;
			// Footer and header clicks share one handler, which reacts only to cell index 1, the
			// back-arrow cell.
			clothesList.FooterClick+=new CellEventHandler(clothesList_HeaderClick);
			clothesList.HeaderClick+=new CellEventHandler(clothesList_HeaderClick);
		}

		protected override void Dispose( bool disposing )
		{
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
            Resco.Controls.RowTemplate rowTemplate1 = new Resco.Controls.RowTemplate();
            Resco.Controls.TextCell textCell1 = new Resco.Controls.TextCell();
            Resco.Controls.ImageCell imageCell1 = new Resco.Controls.ImageCell();
            Resco.Controls.RowTemplate rowTemplate2 = new Resco.Controls.RowTemplate();
            Resco.Controls.ImageCell imageCell2 = new Resco.Controls.ImageCell();
            Resco.Controls.TextCell textCell2 = new Resco.Controls.TextCell();
            Resco.Controls.TextCell textCell3 = new Resco.Controls.TextCell();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MainForm));
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.menuLanguageItem = new System.Windows.Forms.MenuItem();
            this.menuDictionaryItem = new System.Windows.Forms.MenuItem();
            this.menuProfilesItem = new System.Windows.Forms.MenuItem();
            this.menuHelpItem = new System.Windows.Forms.MenuItem();
            this.menuAboutItem = new System.Windows.Forms.MenuItem();
            this.menuItem6 = new System.Windows.Forms.MenuItem();
            this.menuHelpItem1 = new System.Windows.Forms.MenuItem();
            this.clothesList = new Resco.Controls.AdvancedList();
            this.label1 = new System.Windows.Forms.Label();
            this.flags2List = new System.Windows.Forms.ImageList();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.regTimer = new System.Windows.Forms.Timer();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.menuLanguageItem);
            this.mainMenu1.MenuItems.Add(this.menuDictionaryItem);
            this.mainMenu1.MenuItems.Add(this.menuProfilesItem);
            this.mainMenu1.MenuItems.Add(this.menuHelpItem);
            // 
            // menuLanguageItem
            // 
            this.menuLanguageItem.Text = "&Language";
            this.menuLanguageItem.Click += new System.EventHandler(this.menuLanguageItem_Click);
            // 
            // menuDictionaryItem
            // 
            this.menuDictionaryItem.Text = "&Dictionary";
            this.menuDictionaryItem.Click += new System.EventHandler(this.menuDictionaryItem_Click);
            // 
            // menuProfilesItem
            // 
            this.menuProfilesItem.Text = "&Profiles";
            this.menuProfilesItem.Click += new System.EventHandler(this.menuProfilesItem_Click);
            // 
            // menuHelpItem
            // 
            this.menuHelpItem.MenuItems.Add(this.menuAboutItem);
            this.menuHelpItem.MenuItems.Add(this.menuItem6);
            this.menuHelpItem.MenuItems.Add(this.menuHelpItem1);
            this.menuHelpItem.Text = "&Help";
            // 
            // menuAboutItem
            // 
            this.menuAboutItem.Text = "About";
            this.menuAboutItem.Click += new System.EventHandler(this.menuAboutItem_Click);
            // 
            // menuItem6
            // 
            this.menuItem6.Text = "-";
            // 
            // menuHelpItem1
            // 
            this.menuHelpItem1.Text = "Help";
            this.menuHelpItem1.Click += new System.EventHandler(this.menuHelpItem1_Click);
            // 
            // clothesList
            // 
            this.clothesList.BackColor = System.Drawing.Color.WhiteSmoke;
            this.clothesList.Border = false;
            this.clothesList.FooterRow = new Resco.Controls.HeaderRow(1, new string[0]);
            this.clothesList.GridColor = System.Drawing.Color.RoyalBlue;
            this.clothesList.HeaderRow = new Resco.Controls.HeaderRow(0, new string[0]);
            this.clothesList.Location = new System.Drawing.Point(0, 23);
            this.clothesList.ScrollbarWidth = 16;
            this.clothesList.ShowFooter = true;
            this.clothesList.ShowHeader = true;
            this.clothesList.Size = new System.Drawing.Size(240, 245);
            textCell1.Alignment = Resco.Controls.Alignment.MiddleCenter;
            textCell1.AutoHeight = false;
            textCell1.BackColor = System.Drawing.Color.LightGray;
            textCell1.Bounds = new System.Drawing.Rectangle(0, 0, 200, 20);
            textCell1.Name = "Text";
            textCell1.TextFont = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            imageCell1.AutoHeight = false;
            imageCell1.BackColor = System.Drawing.Color.LightGray;
            imageCell1.Bounds = new System.Drawing.Rectangle(200, 0, 40, 20);
            imageCell1.CellSource.ConstantData = "0";
            imageCell1.ImageIndex = 0;
            imageCell1.ImageList = null;
            rowTemplate1.CellTemplates.Add(textCell1);
            rowTemplate1.CellTemplates.Add(imageCell1);
            rowTemplate1.Height = 20;
            rowTemplate1.Name = "Header";
            rowTemplate2.BackColor = System.Drawing.SystemColors.HotTrack;
            imageCell2.AutoHeight = false;
            imageCell2.BackColor = System.Drawing.Color.IndianRed;
            imageCell2.Bounds = new System.Drawing.Rectangle(0, 0, 20, 20);
            imageCell2.ImageList = null;
            textCell2.AutoHeight = false;
            textCell2.Border = Resco.Controls.BorderType.Black3D;
            textCell2.Bounds = new System.Drawing.Rectangle(20, 0, 60, 20);
            textCell3.AutoHeight = false;
            textCell3.Border = Resco.Controls.BorderType.Black1D;
            textCell3.Bounds = new System.Drawing.Rectangle(80, 0, 60, 20);
            rowTemplate2.CellTemplates.Add(imageCell2);
            rowTemplate2.CellTemplates.Add(textCell2);
            rowTemplate2.CellTemplates.Add(textCell3);
            rowTemplate2.ForeColor = System.Drawing.SystemColors.Window;
            rowTemplate2.Height = 20;
            rowTemplate2.Name = "Footer";
            this.clothesList.Templates.Add(rowTemplate1);
            this.clothesList.Templates.Add(rowTemplate2);
            this.clothesList.Visible = false;
            this.clothesList.Paint += new System.Windows.Forms.PaintEventHandler(this.clothesList_Paint);
            this.clothesList.CellClick += new Resco.Controls.CellEventHandler(this.clothesList_CellClick);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(200, 0);
            this.label1.Size = new System.Drawing.Size(240, 20);
            this.label1.Text = "label1";
            this.label1.Visible = false;
            // 
            // flags2List
            // 
            this.flags2List.Images.Add(((System.Drawing.Image)(resources.GetObject("resource"))));
            this.flags2List.Images.Add(((System.Drawing.Image)(resources.GetObject("resource1"))));
            this.flags2List.Images.Add(((System.Drawing.Image)(resources.GetObject("resource2"))));
            this.flags2List.Images.Add(((System.Drawing.Image)(resources.GetObject("resource3"))));
            this.flags2List.Images.Add(((System.Drawing.Image)(resources.GetObject("resource4"))));
            this.flags2List.Images.Add(((System.Drawing.Image)(resources.GetObject("resource5"))));
            this.flags2List.Images.Add(((System.Drawing.Image)(resources.GetObject("resource6"))));
            this.flags2List.Images.Add(((System.Drawing.Image)(resources.GetObject("resource7"))));
            this.flags2List.Images.Add(((System.Drawing.Image)(resources.GetObject("resource8"))));
            this.flags2List.Images.Add(((System.Drawing.Image)(resources.GetObject("resource9"))));
            this.flags2List.Images.Add(((System.Drawing.Image)(resources.GetObject("resource10"))));
            this.flags2List.ImageSize = new System.Drawing.Size(31, 20);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.Location = new System.Drawing.Point(0, 32);
            this.panel1.Size = new System.Drawing.Size(240, 20);
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.SystemColors.Control;
            this.panel2.Controls.Add(this.label2);
            this.panel2.Location = new System.Drawing.Point(24, 152);
            this.panel2.Size = new System.Drawing.Size(200, 24);
            // 
            // label2
            // 
            this.label2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label2.Location = new System.Drawing.Point(16, 7);
            this.label2.Size = new System.Drawing.Size(176, 16);
            this.label2.Text = "Loading records...Please wait!";
            this.label2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.LightSteelBlue;
            this.panel3.Size = new System.Drawing.Size(112, 32);
            this.panel3.Visible = false;
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.Azure;
            this.panel4.Location = new System.Drawing.Point(112, 0);
            this.panel4.Size = new System.Drawing.Size(128, 32);
            this.panel4.Visible = false;
            // 
            // regTimer
            // 
            this.regTimer.Enabled = true;
            this.regTimer.Tick += new System.EventHandler(this.regTimer_Tick);
            // 
            // MainForm
            // 
            this.ClientSize = new System.Drawing.Size(240, 277);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.clothesList);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.label1);
            this.MaximizeBox=false;
            this.Menu = this.mainMenu1;   
            this.MinimizeBox=false;
            this.Text = "Shopping Fever";
            this.Closing+=new CancelEventHandler(MainForm_Closing);
            this.Load+=new EventHandler(MainForm_Load);
        }
		#endregion

		/// <summary>
		/// Entry point. It deletes the previous run's log and then starts one of the two forms on
		/// the main thread.
		/// </summary>
		static void Main() 
		{
      if (File.Exists(Config.logFile)) 
        File.Delete(Config.logFile);
      // The agreement shows at each start until its Accept button has created this key.
      if (OpenNETCF.Win32.Registry.LocalMachine.OpenSubKey("HKEY_LOCAL_MACHINE\\SOFTWARE\\ZENNODOR\\ShoppingFeverEULA") == null)
        Application.Run(new LicenceForm());
      else
		  Application.Run(new MainForm());
		}

		/// <summary>
		/// Creates the gender button strip at the top of the form. Gender starts as Man, matching
		/// button 0.
		/// </summary>
		private void SetTopButtonsControl()
		{
			gender = DataBase.enGender.Man;
			topButtons = new TopButtonsControl();
			topButtons.Location = new Point(0,0);
			topButtons.Enabled = true;
			this.Controls.Add(topButtons);
			topButtons.TopButtonClicked+=new TopButtonsControl.TopButtonClickedEventHandler(topButtons_TopButtonClicked);
		}

		/// <summary>
		/// Button indexes 0 to 3 map to Man, Woman, Boy and Girl. Clicking the button that is
		/// already active does nothing, so the current list and its selection stay as they are.
		/// </summary>
		private void topButtons_TopButtonClicked(object sender, TopButtonsControl.TopButtonClickedEventArgs e)
		{
			switch(e.ButtonIndex)
			{
				case 0:
					if(gender!=DataBase.enGender.Man)
					{
						this.GenderChanged();
						gender = DataBase.enGender.Man;
						topButtons.MakeButtonActive(0);
						selectedTopButtonsIndex=0;
						ShowClothesList();
					}
					break;
				case 1:
					if(gender!=DataBase.enGender.Woman)
					{
						this.GenderChanged();
						gender = DataBase.enGender.Woman;
						topButtons.MakeButtonActive(1);
						selectedTopButtonsIndex=1;
						ShowClothesList();
					}
					break;
				case 2:
					if(gender!=DataBase.enGender.Boy)
					{
						this.GenderChanged();
						gender = DataBase.enGender.Boy;
						topButtons.MakeButtonActive(2);
						selectedTopButtonsIndex=2;
						ShowClothesList();
					}
					break;
				case 3:
					if(gender!=DataBase.enGender.Girl)
					{
						this.GenderChanged();
						gender = DataBase.enGender.Girl;
						topButtons.MakeButtonActive(3);
						selectedTopButtonsIndex=3;
						ShowClothesList();
					}
					break;
			}
		}

		/// <summary>
		/// Right and Left step through the four genders in button order and stop at either end:
		/// Right on index 3 or Left on index 0 does nothing. Down and Up only move the active row;
		/// a row is selected only when Enter or Return is pressed.
		/// </summary>
		private void MainForm_KeyDown(object sender, KeyEventArgs e)
		{
			// Set for the whole handler so that changing ActiveRowIndex below cannot trigger a
			// selection through clothesList_RowSelect.
			isMovedByJoystick=true;
			switch(e.KeyCode.ToString())
			{
				case "Right":
					if(selectedTopButtonsIndex==0)
					{
						gender=DataBase.enGender.Woman;
						SwitchGender(1);
					}
					else if(selectedTopButtonsIndex==1)
					{
						gender=DataBase.enGender.Boy;
						SwitchGender(2);
					}
					else if(selectedTopButtonsIndex==2)
					{
						gender=DataBase.enGender.Girl;
						SwitchGender(3);
					}
					break;
				case "Left":
					if(selectedTopButtonsIndex==1)
					{
						gender=DataBase.enGender.Man;
						SwitchGender(0);
					}
					else if(selectedTopButtonsIndex==2)
					{
						gender=DataBase.enGender.Woman;
						SwitchGender(1);
					}
					else if(selectedTopButtonsIndex==3)
					{
						gender=DataBase.enGender.Boy;
						SwitchGender(2);
					}
					break;
				case "Down":
				  clothesList.ActiveRowIndex+=1;
					break;
				case "Up":
					clothesList.ActiveRowIndex-=1;
					break;
				case "Return":
				case "Enter": // Mono names the same key Enter
					SelectingClothesListRow();
					break;
			}
			isMovedByJoystick=false;
		}

		/// <summary>
		/// Shared by the key handler. The caller sets gender first, and ShowClothesList then loads
		/// that gender's categories.
		/// </summary>
		private void SwitchGender(int buttonIndex)
		{
			this.GenderChanged();
			topButtons.MakeButtonActive(buttonIndex);
			selectedTopButtonsIndex=buttonIndex;
			ShowClothesList();
		}

		/// <summary>
		/// Clears the remembered rows, because they belong to the previous gender's lists.
		/// </summary>
		private void GenderChanged()
		{
			selectedClothesItemIndex   = -1;
			selectedCountriesItemIndex = -1;
			selectedSizeItemIndex      = -1;
		}

		/// <summary>
		/// Removes the HTML files that the Help and About menu items write, then stores the current
		/// language pair through LanguageForm.
		/// </summary>
		private void MainForm_Closing(object sender, CancelEventArgs e)
		{
			File.Delete(Config.localPath+"\\Help.htm");
			File.Delete(Config.localPath+"\\About.htm");
			LanguageForm.SetLanguage(languages[0],languages[1]);
		}

		#region Menu
		/// <summary>
		/// The Closing handler is attached after the language form is shown; it rebuilds the screen
		/// when the language choice has changed.
		/// </summary>
		private void menuLanguageItem_Click(object sender, System.EventArgs e)
		{
			MenuItem mi = (MenuItem) sender;
			if(mi == menuLanguageItem)       
			{
				langForm = new LanguageForm();
				langForm.Show();
				langForm.Closing+=new CancelEventHandler(langForm_Closing);
			}
		}

		/// <summary>
		/// While this is non-null, the main form skips painting itself. It is set and cleared on
		/// different threads.
		/// </summary>
		static SplashForm splash = null;

		/// <summary>
		/// Runs on its own thread. Application.Run gives the splash form a message loop separate
		/// from the main form's loop.
		/// </summary>
		public static void StartSplash()
		{
			splash = new SplashForm(kSplashUpdateInterval_ms);
			Application.Run(splash);
		}
		private const int kSplashUpdateInterval_ms = 20;
		private const int kMinAmountOfSplashTime_ms = 2000 ;

		/// <summary>
		/// Painting is skipped while the splash is up, so the main form does not draw over it.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			if (splash != null)
				return;
			base.OnPaint (e);
		}

		protected override void OnPaintBackground(PaintEventArgs e)
		{
			if (splash != null)
				return;
			base.OnPaintBackground (e);
		}

		/// <summary>
		/// KillMe is invoked on the splash's own thread because that thread created the form. The
		/// splash is then disposed and the field is cleared, which re-enables painting.
		/// </summary>
		private void CloseSplash()
		{
			if (splash == null)
				return;
			splash.Invoke (new EventHandler(splash.KillMe));
			splash.Dispose ();
			splash = null;
		}

		/// <summary>
		/// Starts the splash thread and waits one second so the thread can create the form. It then
		/// polls every 5 ms until the splash has been up for kMinAmountOfSplashTime_ms (2000 ms),
		/// and finally closes it.
		/// </summary>
		private void MainForm_Load(object sender, System.EventArgs e) 
		{
			Thread t = new Thread( new ThreadStart(StartSplash)); 
			t.Start();

			// pause while setting up components
			Thread.Sleep(1000);

			while (splash.GetUpMilliseconds() < kMinAmountOfSplashTime_ms)
				Thread.Sleep(5);
			this.CloseSplash();
		}

		/// <summary>
		/// Also closes the splash here, in case the form closes while the splash is still showing.
		/// </summary>
		protected override void OnClosing(CancelEventArgs e)
		{
			this.CloseSplash ();
			base.OnClosing (e);
		}

		/// <summary>
		/// Reports an error only when both entries are null. Otherwise, if either language differs
		/// from Config's last main or second language, it reloads.
		/// </summary>
		private void langForm_Closing(object sender, CancelEventArgs e)
		{
			if(languages[0]==null&&languages[1]==null)
			{
				MessageBox.Show("Error #14: Can't set languages!");
				return;
			}
			if(!languages[0].Equals(Config.lastMainLanguage)||!languages[1].Equals(Config.lastSecondLanguage))
				Reload();
		}

		/// <summary>
		/// Copies the language pair from Config, re-localises the buttons, menus and labels, and
		/// returns to the category list. Any selection deeper in the steps is left behind.
		/// </summary>
		private void Reload()
		{
			languages[0] = Config.lastMainLanguage;
			languages[1] = Config.lastSecondLanguage;
			topButtons.SetStringsForButtons(languages[0]);
			SetStringsForMenuItems();
			SetSystemStrings();
			ShowClothesList();
		}

		private void SetStringsForMenuItems()
		{
			this.menuLanguageItem.Text = ResourceReader.GetExternalValue("menuLang","System",languages[0]);
			this.menuDictionaryItem.Text = ResourceReader.GetExternalValue("menuDict","system",languages[0]);
			this.menuHelpItem.Text = ResourceReader.GetExternalValue("menuHelp","system",languages[0]);
			this.menuHelpItem1.Text = ResourceReader.GetExternalValue("menuHelp","System",languages[0]);
			this.menuAboutItem.Text = ResourceReader.GetExternalValue("menuAbout","System",languages[0]);
		}

		/// <summary>
		/// These texts fill the footer and header of each step, so they must be loaded before any
		/// list is built.
		/// </summary>
		private void SetSystemStrings()
		{
			lblTextCategory = ResourceReader.GetExternalValue("txtCat","System",languages[0]);
			lblTextCountries =ResourceReader.GetExternalValue("txtCnt","System",languages[0]);
			lblTextSize = ResourceReader.GetExternalValue("txtSize","System",languages[0]);
			lblTextEnd = ResourceReader.GetExternalValue("txtEnd","System",languages[0]);
			headerText = ResourceReader.GetExternalValue("txtHeader","System",languages[0]);
		}
		#endregion

		/// <summary>
		/// Adds two row templates for one row: an unselected one and a selected one. Each has an
		/// image column cellCount text columns that share the remaining width. For example, with a
		/// list width of 240 and two cells, each cell is (240 - ImageCellWidth) / 2 wide and starts
		/// after the image column.
		/// </summary>
		private void CreateTemplatesForList(ImageList imageList, int cellCount)
		{
			int width = (clothesList.Width-AdvListConfig.ImageCellWidth)/cellCount;
			try
			{
				//row templates for items
				RowTemplate rowTemplateUnselected = new RowTemplate();

				ImageCell imageCellUnselected = new ImageCell();
				imageCellUnselected.Bounds = new Rectangle(0,0,AdvListConfig.ImageCellWidth,AdvListConfig.TemplateHeight);
				imageCellUnselected.Border = AdvListConfig.BorderType;
				imageCellUnselected.BackColor = AdvListConfig.ItemBackColor;
				imageCellUnselected.ImageList = imageList;
				// The image list is shared by all rows of the list, and the caller has just added
				// this row's image. Count - 1 therefore points each row's template at its own
				// icon.
				imageCellUnselected.ImageIndex = imageList.Images.Count-1;
				imageCellUnselected.Alignment = AdvListConfig.CellAllignment;

				for(int i = 0; i<cellCount;i++)
				{
					TextCell textCellUnselected = new TextCell();
					textCellUnselected.Bounds = new Rectangle(AdvListConfig.ImageCellWidth+i*width,0,width,AdvListConfig.TemplateHeight);
					textCellUnselected.TextFont = AdvListConfig.ItemFont;
					textCellUnselected.ForeColor = AdvListConfig.ItemForeColor;
					// Alternates the unselected background by itemCount parity, for example row
					// counts 4, 5, 6 give ItemBackColor, EvenItemBackColor, ItemBackColor.
					if(itemCount%2==0)
					{
						textCellUnselected.BackColor = AdvListConfig.ItemBackColor;
					}
					else
					{
						textCellUnselected.BackColor = AdvListConfig.EvenItemBackColor;
					}
					textCellUnselected.Alignment = AdvListConfig.CellAllignment;
					textCellUnselected.Border = AdvListConfig.BorderType;
					// Column 1 holds the second-language text, so it gets its own colour only when
					// two languages are shown.
					if(i==1&&secondLanguageNeeded)
						textCellUnselected.ForeColor = AdvListConfig.SecondLangaugeColor;
					rowTemplateUnselected.CellTemplates.Add(textCellUnselected);
				}
				// The caller sets emptyImg when no icon was found for this row. Leaving out the
				// image cell avoids pointing at another row's image.
				if(!emptyImg)
					rowTemplateUnselected.CellTemplates.Add(imageCellUnselected);

				rowTemplateUnselected.Height = AdvListConfig.TemplateHeight;


				//row template for selected items
				RowTemplate rowTemplateSelected = new RowTemplate();

				ImageCell imageCellSelected = new ImageCell();
				imageCellSelected.Bounds = new Rectangle(0,0,AdvListConfig.ImageCellWidth,AdvListConfig.TemplateHeight);
				imageCellSelected.Border = AdvListConfig.BorderType;
				imageCellSelected.BackColor = AdvListConfig.ItemBackColor;
				imageCellSelected.ImageList = imageList; 
				imageCellSelected.ImageIndex = imageList.Images.Count-1;
				imageCellSelected.Alignment = AdvListConfig.CellAllignment;

				for(int i = 0; i<cellCount;i++)
				{
					TextCell textCellSelected = new TextCell();
					textCellSelected.Bounds = new Rectangle(AdvListConfig.ImageCellWidth+i*width,0,width,AdvListConfig.TemplateHeight);
					textCellSelected.TextFont = AdvListConfig.ItemFont;
					textCellSelected.ForeColor = AdvListConfig.SelectedItemForeColor;
					textCellSelected.BackColor = AdvListConfig.SelectedItemBackColor;
					textCellSelected.Alignment = AdvListConfig.CellAllignment;
					textCellSelected.Border = AdvListConfig.BorderType;
					if(i==1&&secondLanguageNeeded)
						textCellSelected.ForeColor = AdvListConfig.SecondLangaugeColor;
					rowTemplateSelected.CellTemplates.Add(textCellSelected);
				}
				if(!emptyImg)
					rowTemplateSelected.CellTemplates.Add(imageCellSelected);

				rowTemplateSelected.Height = AdvListConfig.TemplateHeight;

				// Adding the unselected template before the selected one keeps the pair at the
				// indexes the caller passes to FillList.
				clothesList.Templates.Add(rowTemplateUnselected);
				clothesList.Templates.Add(rowTemplateSelected);
				Controls.Add(clothesList);
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		/// <summary>
		/// Adds one row whose third string is the record id. SelectingClothesListRow reads that id
		/// back from StringData[2], even when only one text column is shown.
		/// </summary>
		private void FillList(string text, string secondLangText, int template, int selectedTemplate, int id)
		{
			string[] stringCell = {text,secondLangText,id.ToString()};
			Resco.Controls.Row row1 = new Resco.Controls.Row();
			row1.TemplateIndex = template;
			row1.SelectedTemplateIndex = selectedTemplate;
			row1.StringData = stringCell;
			clothesList.DataRows.Add(row1);
		}
		#region ClothesList
    /// <summary>
    /// Set while the category list is being rebuilt; no code here reads it back.
    /// </summary>
    public bool scrollFlag = false;
    /// <summary>
    /// Read by regTimer_Tick. ShowListWhenBuilt sets it to false while rebuilding and back to true
    /// once the list is visible.
    /// </summary>
    public bool loaded = false;
    /// <summary>
    /// Set for each row just before its templates are built, to tell CreateTemplatesForList whether
    /// that row has an icon.
    /// </summary>
    public bool emptyImg = false;
    
    /// <summary>
    /// Rebuilds the list as the first step, the category list for the current gender. The list is
    /// hidden and the form repainted first, so the slow build is not drawn row by row. Templates 0
    /// and 1 are the footer and header, and rows start at template 2.
    /// </summary>
    private void ShowClothesList()
    {
      this.backButton.Visible = false;
      scrollFlag = true;
      this.clothesList.Visible=false;
      Cursor.Current = Cursors.WaitCursor;
      this.Refresh();
      ImageList images = new ImageList();
      images.ImageSize = new Size(25,25);
      string genderS = string.Empty;  
      // With two different languages, a second column shows each category in languages[1], and
      // secondLanguageNeeded colours that column.
      if(languages[0] != languages[1])
      {
        textCellsCount = 2;
        secondLanguageNeeded =true;
      }
      else
      {
        textCellsCount = 1;
      }
      label1.Text=lblTextCategory;
      displayedList=DisplayedList.CLOTHESLIST;
      selectedItemIndex=-1;
      clothesList.Templates.Clear();
      CreateFooterTemplate(1);
      CreateHeaderTemplate();
      clothesList.FooterRow.TemplateIndex=1;
      clothesList.FooterRow.StringData = new string[]{lblTextCategory};
      // The first row uses templates 2 and 3, the second row 4 and 5, and so on, because every row
      // adds a pair.
      templateIndex=clothesList.Templates.Count;
      selectedTemplateIndex=clothesList.Templates.Count+1;
      clothesList.HeaderRow.StringData = new string[]{headerText};
      clothesList.ShowHeader = true;
      // Chooses the database for the current gender. Its GetBINCategories supplies the category
      // ids for the rows.
      if(gender==DataBase.enGender.Man)
      {
        this.listData = dbMan.GetBINCategories();
        genderS = "man";
      }
            
      if(gender==DataBase.enGender.Woman)
      {
        this.listData = dbWoman.GetBINCategories();
        genderS = "woman";
      }
        
      if(gender==DataBase.enGender.Boy)
      {
        this.listData = dbBoy.GetBINCategories();
        genderS = "boy";
      }
        
      if (gender == DataBase.enGender.Girl)
      {
        this.listData = dbGirl.GetBINCategories();
        genderS = "girl";
      }
      this.clothesList.DataRows.Clear();

      string aText    = string.Empty;
      string secLText = string.Empty;
      for(int i = 0; i<this.listData.Count;i++)
      {
        int id = Convert.ToInt32(this.listData[i]);
        aText    = ResourceReader.GetExternalValue(id.ToString(),"Categories",languages[0]);
        if(languages[0] != languages[1])
          secLText = ResourceReader.GetExternalValue(id.ToString(),"Categories",languages[1]);
        
        // Icon names combine the gender, the category id and a _0 suffix. A missing icon leaves
        // the row without an image column.
        string imageString = genderS+"_"+id.ToString()+"_0";
        Image image = ResourceReader.GetMeasureIcon(imageString);
        if(image!=null)
        {
          images.Images.Add(image);
          emptyImg = false;
        }
        else
        {
          emptyImg = true;
        }
        CreateTemplatesForList(images,textCellsCount);
        FillList(aText,secLText,templateIndex,selectedTemplateIndex,id);
        Thread.Sleep(5);
        templateIndex+=2;
        selectedTemplateIndex+=2;
        itemCount++;
      }
      Cursor.Current = Cursors.Default;
      // The list stays hidden while rows are built. ShowListWhenBuilt shows it about 200 ms later
      // (10 × 20 ms) and sets loaded, which the registration timer waits for.
      Thread showThread = new Thread(new ThreadStart(this.ShowListWhenBuilt));
      showThread.Start();
      // Reset so that later size and result lists, which build templates without resetting this
      // flag, do not colour column 1.
      secondLanguageNeeded = false;
    }
		
      /// <summary>
      /// Runs on a worker thread. Invoke waits until the UI thread has shown the list, so loaded
      /// becomes true only after the list is visible.
      /// </summary>
      private void ShowListWhenBuilt()
      {
        // Cleared first so the registration timer cannot fire while a rebuild is still in
        // progress.
        this.loaded = false;
        for (int index = 0; index < 10; ++index)
          Thread.Sleep(kSplashUpdateInterval_ms);
        // The list and the form belong to the UI thread, so they are shown from there.
        this.Invoke(new EventHandler(delegate
        {
          this.clothesList.Visible = true;
          this.Refresh();
        }));
        this.loaded = true;
      }

		#region ClothesListEvents
		/// <summary>
		/// Mouse or stylus selections go to the next step directly; selections caused by key
		/// movement or back navigation are ignored through isMovedByJoystick.
		/// </summary>
		private void clothesList_RowSelect(object sender, Resco.Controls.RowEventArgs e)
		{
			if(!this.isMovedByJoystick)
			{
				SelectingClothesListRow();
			}
		}
		/// <summary>
		/// Advances one step from the active row. The first block stores the choice for the current
		/// step (category id, country name and id, or size record); the gender switch then loads
		/// listData for the next step and shows it. The else-if chains make sure only one step is
		/// taken per call. The result step has no next step, so selecting a row there only records
		/// its index. Nothing happens when no row is active (index -1).
		/// </summary>
		private void SelectingClothesListRow()
		{
			int sizeIndexID = -1;
			if(this.clothesList.ActiveRowIndex > -1 )
			{
				if(displayedList==DisplayedList.CLOTHESLIST)
				{
					selectedClothesItemIndex = clothesList.ActiveRowIndex;
					selectedItemIndex = clothesList.ActiveRowIndex;
					categoryID = Convert.ToInt32(clothesList.DataRows[clothesList.ActiveRowIndex].StringData[2]);
				}
				if(displayedList==DisplayedList.COUNTRYLIST)
				{
					selectedCountriesItemIndex = clothesList.ActiveRowIndex;
					selectedItemIndex = clothesList.ActiveRowIndex;
					this.countrySelected = clothesList.DataRows[clothesList.ActiveRowIndex].StringData[0];
					countryID    = Convert.ToInt32(clothesList.DataRows[clothesList.ActiveRowIndex].StringData[2]);
				}
				if(displayedList==DisplayedList.SIZELIST)
				{
					selectedSizeItemIndex = clothesList.ActiveRowIndex;
					selectedItemIndex = clothesList.ActiveRowIndex;
					sizeSelected = clothesList.DataRows[clothesList.ActiveRowIndex].StringData[0];
					// listData still holds the size records the rows were built from, in the same
					// order, so the row index selects the matching record's indexID.
					sizeIndexID = ((CrossConvert.DBManager.FileInfo)listData[clothesList.ActiveRowIndex]).indexID;
				}
				if(displayedList==DisplayedList.ENDLIST)
				{
					selectedItemIndex    = clothesList.ActiveRowIndex;
				}
				// All four genders follow the same path. Woman and Girl differ only in how many
				// size columns they use.
				switch(gender)
				{
					case DataBase.enGender.Man:
						if(displayedList==DisplayedList.CLOTHESLIST)
						{
							this.categorySelected = clothesList.DataRows[this.selectedItemIndex].StringData[0];
							this.listData = dbMan.GetBINMeasures(categoryID);
							ShowCountryList();
						}
						else if(displayedList==DisplayedList.COUNTRYLIST)
						{
							// Man and Boy always show sizes in one column and results in two:
							// country name and value.
							this.textCellsCount = 1;
							this.listData = dbMan.GetBINValues(categoryID,countryID);
							ShowSizeList();
						}
						else if(displayedList==DisplayedList.SIZELIST)
						{
							this.listData = dbMan.GetBINResult(categoryID, sizeIndexID);
							this.textCellsCount = 2;
							ShowEndList();
						}
						break;
					case DataBase.enGender.Woman:
						if(displayedList==DisplayedList.CLOTHESLIST)
						{
							this.categorySelected = clothesList.DataRows[this.selectedItemIndex].StringData[0];
							this.listData = dbWoman.GetBINMeasures(categoryID);
							ShowCountryList();
						}
						else if(displayedList==DisplayedList.COUNTRYLIST)
						{
							// For Woman and Girl, categories 14 and 20 show sizes in three and
							// four columns, matching the header labels ShowSizeList sets for those
							// counts. All other categories use one column.
							if(categoryID == 14)
								this.textCellsCount = 3;
							else if(categoryID == 20)
								this.textCellsCount = 4;
							else
								this.textCellsCount = 1;
							this.listData = dbWoman.GetBINValues(categoryID,countryID);
							ShowSizeList();
						}
						else if(displayedList==DisplayedList.SIZELIST)
						{
							// A one-column size list becomes a two-column result (country and
							// value). Three or four columns are kept, so ShowEndList splits each
							// result into that many parts.
							selectedSizeItemIndex      = clothesList.ActiveRowIndex;
							if(this.textCellsCount==1)
								textCellsCount++;
							this.listData = dbWoman.GetBINResult(categoryID, sizeIndexID);
							ShowEndList();
						}
						break;
					case DataBase.enGender.Boy:
						if(displayedList==DisplayedList.CLOTHESLIST)
						{
							this.categorySelected = clothesList.DataRows[this.selectedItemIndex].StringData[0];
							this.listData = dbBoy.GetBINMeasures(categoryID);
							ShowCountryList();
						}
						else if(displayedList==DisplayedList.COUNTRYLIST)
						{
							this.textCellsCount = 1;
							this.listData = dbBoy.GetBINValues(categoryID,countryID);
							ShowSizeList();
						}
						else if(displayedList==DisplayedList.SIZELIST)
						{
							this.listData = dbBoy.GetBINResult(categoryID, sizeIndexID);
							this.textCellsCount = 2;
							ShowEndList();
						}
						break;
					case DataBase.enGender.Girl:
						if(displayedList==DisplayedList.CLOTHESLIST)
						{
							this.categorySelected = clothesList.DataRows[this.selectedItemIndex].StringData[0];
							this.listData = dbGirl.GetBINMeasures(categoryID);
							ShowCountryList();
						}
						else if(displayedList==DisplayedList.COUNTRYLIST)
						{
							if(categoryID == 14)
								this.textCellsCount = 3;
							else if(categoryID == 20)
								this.textCellsCount = 4;
							else
								this.textCellsCount = 1;
							this.listData = dbGirl.GetBINValues(categoryID,countryID);
							ShowSizeList();
						}
						else if(displayedList==DisplayedList.SIZELIST)
						{
							selectedSizeItemIndex      = clothesList.ActiveRowIndex;
							if(this.textCellsCount==1)
								textCellsCount++;
							this.listData = dbGirl.GetBINResult(categoryID, sizeIndexID);
							ShowEndList();
						}
						break;
				}
			} 
		}
		
		/// <summary>
		/// Cell index 1 exists only in the back-arrow template, which CreateHeaderTemplate adds
		/// outside the category list.
		/// </summary>
		private void clothesList_HeaderClick(object sender, CellEventArgs e)
		{
			if(e.CellIndex == 1)
				ReturnPreviousList();
		}

		/// <summary>
		/// Goes back one step for the current gender. Afterwards selectedItemIndex follows the row
		/// that was restored.
		/// </summary>
		private void ReturnPreviousList()
		{
			// Restoring ActiveRowIndex below would otherwise raise RowSelect and send the user
			// forward again.
			isMovedByJoystick=true;
			switch(gender)
			{
				case DataBase.enGender.Man:
					ReturnPreviousManList();
					break;
				case DataBase.enGender.Woman:
					ReturnPreviousWomanList();
					break;
				case DataBase.enGender.Boy:
					ReturnPreviousBoyList();
					break;
				case DataBase.enGender.Girl:
					ReturnPreviousGirlList();
					break;
			}
			selectedItemIndex = clothesList.ActiveRowIndex;
			isMovedByJoystick=false;
		}

		/// <summary>
		/// For each step, reloads listData with the same query used on the way forward, rebuilds
		/// the previous list, and selects the row chosen there before.
		/// </summary>
		private void ReturnPreviousManList()
		{
			if(displayedList==DisplayedList.COUNTRYLIST)
			{
				ShowClothesList();
				clothesList.ActiveRowIndex = selectedClothesItemIndex;
			}
			else if(displayedList==DisplayedList.SIZELIST)
			{
				// listData is reloaded for the target list because it currently holds the data of
				// the list being left.
				this.listData = dbMan.GetBINMeasures(categoryID);
				ShowCountryList();
				clothesList.ActiveRowIndex = selectedCountriesItemIndex;
			}
			else if(displayedList==DisplayedList.ENDLIST)
			{
				// Man sizes are always one column, so the result step's two columns are reset to
				// one.
				this.listData = dbMan.GetBINValues(categoryID,countryID);
				this.textCellsCount = 1;
				ShowSizeList();
				clothesList.ActiveRowIndex = selectedSizeItemIndex;
			}
		}

		private void ReturnPreviousBoyList()
		{
			if(displayedList==DisplayedList.COUNTRYLIST)
			{
				ShowClothesList();
				clothesList.ActiveRowIndex = selectedClothesItemIndex;
			}
			else if(displayedList==DisplayedList.SIZELIST)
			{
				this.listData = dbBoy.GetBINMeasures(categoryID);
				ShowCountryList();
				clothesList.ActiveRowIndex = selectedCountriesItemIndex;
			}
			else if(displayedList==DisplayedList.ENDLIST)
			{
				this.listData = dbBoy.GetBINValues(categoryID,countryID);
				this.textCellsCount = 1;
				ShowSizeList();
				clothesList.ActiveRowIndex = selectedSizeItemIndex;
			}
		}

		private void ReturnPreviousWomanList()
		{
			if(displayedList==DisplayedList.COUNTRYLIST)
			{
				ShowClothesList();
				clothesList.ActiveRowIndex = selectedClothesItemIndex;
			}
			else if(displayedList==DisplayedList.SIZELIST)
			{
				this.listData = dbWoman.GetBINMeasures(categoryID);
				ShowCountryList();
				clothesList.ActiveRowIndex = selectedCountriesItemIndex;
			}
			else if(displayedList==DisplayedList.ENDLIST)
			{
				this.listData = dbWoman.GetBINValues(categoryID,countryID);
				// Only the two-column case goes back to one column. The 3 and 4 column counts of
				// categories 14 and 20 are kept, so the size list is rebuilt with its original
				// columns.
				if(this.textCellsCount==2)
					textCellsCount = 1;
				ShowSizeList();
				clothesList.ActiveRowIndex = selectedSizeItemIndex;
			}
		}

		private void ReturnPreviousGirlList()
		{
			if(displayedList==DisplayedList.COUNTRYLIST)
			{
				ShowClothesList();
				clothesList.ActiveRowIndex = selectedClothesItemIndex;
			}
			else if(displayedList==DisplayedList.SIZELIST)
			{
				this.listData = dbGirl.GetBINMeasures(categoryID);
				ShowCountryList();
				clothesList.ActiveRowIndex = selectedCountriesItemIndex;
			}
			else if(displayedList==DisplayedList.ENDLIST)
			{
				this.listData = dbGirl.GetBINValues(categoryID,countryID);
				if(this.textCellsCount==2)
					textCellsCount = 1;
				ShowSizeList();
				clothesList.ActiveRowIndex = selectedSizeItemIndex;
			}
		}
		
		/// <summary>
		/// Builds the template with cellCount equal columns, for example 240 / 3 = 80 pixels each.
		/// It is always added first, so it is template 0.
		/// </summary>
		private void CreateFooterTemplate(int cellCount)
		{
			try
			{
				// With cellCount 0 this division throws, and the catch only shows the message
				// without adding a template.
				int width = clothesList.Width/cellCount;
				RowTemplate rowTemplateFooter = new RowTemplate();
				for(int i=0; i<cellCount;i++)
				{
					TextCell textCellFooter = new TextCell();
					textCellFooter.Bounds = new Rectangle(i*width,0,width,AdvListConfig.TemplateHeight);
					textCellFooter.TextFont = AdvListConfig.ItemFont;
					textCellFooter.BackColor = AdvListConfig.ButtonBackColor;
					textCellFooter.ForeColor = AdvListConfig.HeaderForeColor;
					textCellFooter.Alignment = AdvListConfig.CellAllignment;
					textCellFooter.Border = AdvListConfig.BorderType;
					rowTemplateFooter.CellTemplates.Add(textCellFooter);
				}
				rowTemplateFooter.Height = AdvListConfig.HeaderHeight;
				clothesList.Templates.Add(rowTemplateFooter);
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		/// <summary>
		/// Builds the second template (index 1): a text cell across the full width, plus a
		/// back-arrow image cell at the right edge, left of the scrollbar, on every step except the
		/// category list.
		/// </summary>
		private void CreateHeaderTemplate()
		{
			try
			{
				Image backImage = ResourceReader.GetMeasureIcon("back");
				ImageList backList = new ImageList();
				backList.ImageSize =new Size(AdvListConfig.ImageCellWidth,AdvListConfig.HeaderHeight);
				backList.Images.Add(backImage);
				RowTemplate rowTemplateHeader = new RowTemplate();
			
				TextCell textCellHeader = new TextCell();
				ImageCell imageCell = new ImageCell();
				// This position matches the Back button placed by AddBackButton.
				imageCell.Bounds = new Rectangle(clothesList.Width-AdvListConfig.ImageCellWidth-clothesList.ScrollbarWidth,0,AdvListConfig.ImageCellWidth,AdvListConfig.HeaderHeight);
				imageCell.Border = AdvListConfig.BorderType;
				imageCell.BackColor = AdvListConfig.ButtonBackColor;
				imageCell.ImageList = backList;
				imageCell.ImageIndex = 0;
				textCellHeader.Bounds = new Rectangle(0,0,clothesList.Width,AdvListConfig.HeaderHeight);
				textCellHeader.TextFont = AdvListConfig.ItemFont;
				textCellHeader.BackColor = AdvListConfig.ButtonBackColor;
				textCellHeader.ForeColor = AdvListConfig.HeaderForeColor;
				textCellHeader.Border = BorderType.None;
				rowTemplateHeader.CellTemplates.Add(textCellHeader);
				if(displayedList!=DisplayedList.CLOTHESLIST)
					rowTemplateHeader.CellTemplates.Add(imageCell);
				rowTemplateHeader.Height = AdvListConfig.HeaderHeight;
				clothesList.Templates.Add(rowTemplateHeader);
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}
		#endregion

		#region CountryList
		/// <summary>
		/// Shows the countries for the chosen category, using ids from GetBINMeasures, names from
		/// the Measures resources and flag icons named f_ plus the id. The Back button is shown and
		/// brought to the front so it stays above the rebuilt list.
		/// </summary>
		private void ShowCountryList()
		{
			this.backButton.Visible = true;
			this.backButton.BringToFront();
			ImageList images = new ImageList();
			images.ImageSize = new Size(31,20);
			if(languages[0] != languages[1])
			{
				textCellsCount = 2;
				secondLanguageNeeded = true;
			}
			else
			{
				textCellsCount = 1;
			}
			label1.Text=lblTextCountries;
			selectedItemIndex=-1;
			clothesList.DataRows.Clear();
			displayedList=DisplayedList.COUNTRYLIST;
			clothesList.Templates.Clear();
			CreateFooterTemplate(1);
			CreateHeaderTemplate();
			clothesList.FooterRow.TemplateIndex=1;
			clothesList.FooterRow.StringData = new string[]{lblTextCountries};
			// As in ShowClothesList, rows start after the footer and header templates, at 2 and 3.
			templateIndex = clothesList.Templates.Count;
			selectedTemplateIndex = clothesList.Templates.Count+1;
			clothesList.HeaderRow.StringData = new string[]{categorySelected,"<--"};
			clothesList.ShowHeader = true;
			string aText="",secLText="";
			for(int i = 0; i<listData.Count;i++)
			{
				int id = Convert.ToInt32(listData[i]);
				aText    = ResourceReader.GetExternalValue(id.ToString(),"Measures",languages[0]);
				if(languages[0] != languages[1])
					secLText = ResourceReader.GetExternalValue(id.ToString(),"Measures",languages[1]);
				string imageString = "f_"+id.ToString();
				Image image = ResourceReader.GetMeasureIcon(imageString);
				if(image!=null)
				{
					images.Images.Add(image);
					emptyImg = false;
				}
				else
				{
					emptyImg = true;
				}
				CreateTemplatesForList(images,textCellsCount);
				FillList(aText,secLText,templateIndex,selectedTemplateIndex,id);
				templateIndex+=2;
				selectedTemplateIndex+=2;
				itemCount+=1;
			}
			// Cleared so that later size and result lists do not colour their second column as a
			// second language.
			secondLanguageNeeded = false;
		}
		#endregion

		#region SizeList
		/// <summary>
		/// Shows the size values for the chosen category and country, with textCellsCount columns
		/// that no icons. The footer gets one cell per column and shows category/country.
		/// </summary>
		private void ShowSizeList()
		{
			label1.Text=lblTextSize;
			this.clothesList.DataRows.Clear();
			selectedItemIndex=-1;
			displayedList=DisplayedList.SIZELIST;
			clothesList.Templates.Clear();
			CreateFooterTemplate(textCellsCount);
			CreateHeaderTemplate();
			clothesList.FooterRow.TemplateIndex=1;
			// Only column counts 1, 3 and 4 get header labels here; those are the counts the
			// forward path sets for sizes.
			switch(textCellsCount)
			{
				case 1:
				    clothesList.HeaderRow.StringData = new string[]{lblTextSize};
					break;
				case 3:
					clothesList.HeaderRow.StringData = new string[]{"Band UP","Band DN","Bust"};
					break;
				case 4:
					clothesList.HeaderRow.StringData = new string[]{"Hips","Waist","Chest","Band"};
					break;
			}
			templateIndex = clothesList.Templates.Count;
			selectedTemplateIndex = clothesList.Templates.Count+1;
			clothesList.FooterRow.StringData = new string[]{categorySelected+"/"+countrySelected};
			clothesList.ShowHeader = true;
			CreateTemplatesForSizeList(textCellsCount);
			FillSizeList();
		}

		/// <summary>
		/// Each FileInfo value is split on ':' into columns, for example "1:2:3" gives three cells.
		/// Rows alternate between templates 2 and 3 by row count and all use template 4 when
		/// selected, as laid out by CreateTemplatesForSizeList.
		/// </summary>
		private void FillSizeList()
		{
			for(int i = 0; i<listData.Count;i++)
			{
				Resco.Controls.Row row1 = new Resco.Controls.Row();
				string s = ((CrossConvert.DBManager.FileInfo)listData[i]).val;
				row1.StringData = s.Split(':');
				if(clothesList.DataRows.Count%2==0)
					row1.TemplateIndex = 2;
				else
					row1.TemplateIndex = 3;
				row1.SelectedTemplateIndex = 4;
				clothesList.DataRows.Add(row1);
			}
		}
		
		/// <summary>
		/// Adds three templates after the footer and header, at indexes 2, 3 and 4: plain rows,
		/// rows with the alternate background, and selected rows. The columns split the full width,
		/// for example 240 / 4 gives cells at x = 0, 60, 120 and 180, each 60 pixels wide.
		/// </summary>
		private void CreateTemplatesForSizeList(int cellCount)
		{
			RowTemplate rowTemplateUnselected = new RowTemplate();
			for(int i = 0; i<cellCount;i++)
			{
				TextCell textCellUnselected = new TextCell();
				textCellUnselected.Bounds = new Rectangle(i*clothesList.Width/cellCount,0,clothesList.Width/cellCount,AdvListConfig.TemplateHeight);
				textCellUnselected.TextFont = AdvListConfig.ItemFont;
				textCellUnselected.BackColor = AdvListConfig.ItemBackColor;
				textCellUnselected.ForeColor = AdvListConfig.ItemForeColor;
				textCellUnselected.Alignment = AdvListConfig.CellAllignment;
				textCellUnselected.Border = AdvListConfig.BorderType;
				rowTemplateUnselected.CellTemplates.Add(textCellUnselected);
			}
			rowTemplateUnselected.Height = AdvListConfig.TemplateHeight;

			RowTemplate rowTemplateEven = new RowTemplate();
			for(int i = 0; i<cellCount;i++)
			{
				TextCell textCellEven = new TextCell();
				textCellEven.Bounds = new Rectangle(i*clothesList.Width/cellCount,0,clothesList.Width/cellCount,AdvListConfig.TemplateHeight);
				textCellEven.TextFont = AdvListConfig.ItemFont;
				textCellEven.BackColor = AdvListConfig.EvenItemBackColor;
				textCellEven.ForeColor = AdvListConfig.ItemForeColor;
				textCellEven.Alignment = AdvListConfig.CellAllignment;
				textCellEven.Border = AdvListConfig.BorderType;
				rowTemplateEven.CellTemplates.Add(textCellEven);
			}
			rowTemplateEven.Height = AdvListConfig.TemplateHeight;

			RowTemplate rowTemplateSelected = new RowTemplate();
			for(int i = 0; i<cellCount;i++)
			{
				TextCell textCellSelected = new TextCell();
				textCellSelected.Bounds = new Rectangle(i*clothesList.Width/cellCount,0,clothesList.Width/cellCount,AdvListConfig.TemplateHeight);
				textCellSelected.TextFont = AdvListConfig.ItemFont;
				textCellSelected.BackColor = AdvListConfig.SelectedItemBackColor;
				textCellSelected.ForeColor = AdvListConfig.SelectedItemForeColor;
				textCellSelected.Alignment = AdvListConfig.CellAllignment;
				textCellSelected.Border = AdvListConfig.BorderType;
				rowTemplateSelected.CellTemplates.Add(textCellSelected);
			}
			rowTemplateSelected.Height = AdvListConfig.TemplateHeight;

			clothesList.Templates.Add(rowTemplateUnselected);
			clothesList.Templates.Add(rowTemplateEven);
			clothesList.Templates.Add(rowTemplateSelected);
		}
		#endregion
		
		#region EndList
		/// <summary>
		/// Shows the chosen size converted to each country. Each strResult row gives a country id
		/// for the flag and name, and a value.
		/// </summary>
		private void ShowEndList()
		{
			ImageList images = new ImageList();
			images.ImageSize = new Size(31,20);
			this.clothesList.DataRows.Clear();
			selectedItemIndex=-1;
			label1.Text=lblTextEnd;
			displayedList=DisplayedList.ENDLIST;
			clothesList.Templates.Clear();
			CreateFooterTemplate(1);
			CreateHeaderTemplate();
			clothesList.FooterRow.TemplateIndex=1;
			clothesList.FooterRow.StringData = new string[]{lblTextEnd};
			templateIndex = clothesList.Templates.Count;
			selectedTemplateIndex = clothesList.Templates.Count+1;
			clothesList.HeaderRow.StringData = new string[]{categorySelected+"/"+countrySelected+"/"+this.sizeSelected,"<--"};
			clothesList.ShowHeader = true;

			for(int i = 0; i<listData.Count;i++)
			{
				int country  = ((DataBase.strResult)listData[i]).country;
				string aText = ResourceReader.GetExternalValue(country.ToString(),"Measures",languages[0]);
				string measuredValue = ((DataBase.strResult)listData[i]).val;
				string[] cellTexts;
				// With three or more columns, the value's ':' parts fill the columns without a
				// country name. Otherwise a row is the country name followed by the whole value.
				if(textCellsCount>2)
					cellTexts = measuredValue.Split(':');
				else
					cellTexts = new string[]{aText,measuredValue};
				string imageString = "f_"+country.ToString();
				Image image = ResourceReader.GetMeasureIcon(imageString);
				if(image!=null)
				{
					images.Images.Add(image);
					emptyImg = false;
				}
				else
				{
					emptyImg = true;
				}
				CreateTemplatesForList(images,textCellsCount);
				FillEndList(cellTexts,templateIndex,selectedTemplateIndex);
				templateIndex+=2;
				selectedTemplateIndex+=2;
				itemCount+=1;
			}
		}

		/// <summary>
		/// Like FillList, but the caller supplies all cell strings, so no id is stored with the
		/// row.
		/// </summary>
		private void FillEndList(string[] stringData, int template, int selectedTemplate)
		{
			Resco.Controls.Row row1 = new Resco.Controls.Row();
			row1.TemplateIndex = template;
			row1.SelectedTemplateIndex = selectedTemplate;
			row1.StringData = stringData;
			clothesList.DataRows.Add(row1);
		}
		#endregion
		#endregion

		private void clothesList_Paint(object sender, PaintEventArgs e)
		{

		}

		private void clothesList_CellClick(object sender, CellEventArgs e)
		{

		}

		/// <summary>
		/// Copies the About page for the main language from resources to a local file, line by
		/// line, then opens it as a separate process. The file is deleted when the form closes.
		/// </summary>
		private void menuAboutItem_Click(object sender, System.EventArgs e)
		{
			Stream aboutBox = ResourceReader.GetHTM(Config.lastMainLanguage,"About");
			if(aboutBox!=null)
			{
				StreamReader sr = new StreamReader(aboutBox);
				StreamWriter sw = new StreamWriter(Config.localPath+"\\About.htm");
				while(sr.Peek( )>=0)
				{
					sw.WriteLine(sr.ReadLine());
				}
				sw.Flush();
				sw.Close();
				sr.Close();
      		Process proc = new Process();
      		proc.StartInfo.FileName =  Config.localPath+"\\About.htm";
      		proc.Start();
			}
			else 
			    MessageBox.Show("There is no about box for language: "+Config.lastMainLanguage);

		}

		/// <summary>
		/// The dictionary needs two different languages, so it opens only when the main and second
		/// languages in Config differ.
		/// </summary>
		private void menuDictionaryItem_Click(object sender, System.EventArgs e)
		{
			if(Config.lastMainLanguage.Equals(Config.lastSecondLanguage))
			{
				MessageBox.Show("No second language for translation!");
			}
			else
			{
				dictForm = new DictionaryForm();
				dictForm.Show();
			}
		}

		private void menuProfilesItem_Click(object sender, System.EventArgs e)
		{
			profilesForm = new ProfilesForm();
			profilesForm.Show();
		}

		/// <summary>
		/// Works like the About item but writes Help.htm, which is also deleted when the form
		/// closes.
		/// </summary>
		private void menuHelpItem1_Click(object sender, System.EventArgs e)
		{
			Stream helpFile = ResourceReader.GetHTM(Config.lastMainLanguage,"Help");
			if(helpFile!=null)
			{
				StreamReader sr = new StreamReader(helpFile);
				StreamWriter sw = new StreamWriter(Config.localPath+"\\Help.htm");
				while(sr.Peek( )>=0)
				{
					sw.WriteLine(sr.ReadLine());
				}
				sw.Flush();
				sw.Close();
				sr.Close();
				Process proc = new Process();
				proc.StartInfo.FileName =  Config.localPath+"\\Help.htm";
				proc.Start();
			}
			else 
				MessageBox.Show("There is no help file for language: "+Config.lastMainLanguage);
		}

		/// <summary>
		/// Polls until the first list is visible, then disables the timer before registering so
		/// later ticks cannot call it again. Registration runs once and the timer is then disposed.
		/// </summary>
		private void regTimer_Tick(object sender, EventArgs e)
		{
			if(loaded)
			{
				this.regTimer.Enabled = false;
			  registry.progResgister();
			  regTimer.Dispose();
			}
		}

		/// <summary>
		/// The vertical position puts the button over the footer row: 23 + 245 - HeaderHeight with
		/// the list's designer location and size. The caller passes an x that aligns it with the
		/// header's back-arrow cell.
		/// </summary>
		private void AddBackButton(int xCoordinate)
		{
			int yCoordinate = this.clothesList.Location.Y+clothesList.Height-AdvListConfig.HeaderHeight;
			backButton = new ColorButtonControl.ColorButton();
			backButton.Size = new System.Drawing.Size(AdvListConfig.ImageCellWidth,AdvListConfig.HeaderHeight);
			backButton.Location = new System.Drawing.Point(xCoordinate,yCoordinate);
			backButton.BackColor = AdvListConfig.ButtonBackColor;
			backButton.ForeColor = AdvListConfig.HeaderForeColor;
			backButton.Font		 = AdvListConfig.BackButtonFont;
			backButton.BackDownColor = AdvListConfig.ActiveButtonBackColor;
			backButton.Text	= "Back";
			backButton.Click+=new EventHandler(backButton_Click);
			this.Controls.Add(backButton);
		}
		/// <summary>
		/// Does the same as clicking the header's back-arrow cell.
		/// </summary>
		private void backButton_Click(object sender, EventArgs e)
		{
			ReturnPreviousList();
		}
	}
}
