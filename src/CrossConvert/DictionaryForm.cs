/*
 * Shows a scrollable list of dictionary words in the main language and, for the selected row, its
 * translation in the second language. The constructor reads words by consecutive numeric keys
 * until the lookup reports no value, builds three row templates, and adds one row per word. Row
 * index and word key are the same number, so ActiveRowChanged can look up the translation directly
 * by the active row index. Up and Down keys move the selection within the list bounds. A timer
 * counts ticks into a shared hold counter that changes the translation label's text.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using Resco.Controls;

namespace CrossConvert
{
	/// <summary>
	/// Summary description for DictionaryForm.
	/// </summary>
	public class DictionaryForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Tick counter from timer1_Tick; once it passes 5, fHold is set and ActiveRowChanged adds
		/// the "got it" suffix.
		/// </summary>
		private int hold = 0;
		private bool fHold = false;

		/// <summary>
		/// Row index mirrored from the list; -1 means no row has been chosen yet, which the Down
		/// key handles specially.
		/// </summary>
		private int selectedItemIndex = -1;
		private System.Windows.Forms.Label lblMainLang;
        private System.Windows.Forms.Label lblTranslation;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.PictureBox pictureBox2;
		private Resco.Controls.AdvancedList translationList;
		private ArrayList words = new ArrayList();
		private System.Windows.Forms.Label lblSecondLang;
		private System.Windows.Forms.Timer timer1;

		// Constructor
		public DictionaryForm()
		{
			InitializeComponent();

			bool noMoreWords = false;
			int ind = 0;
			string line;
			while(!noMoreWords)
			{	
				// The status flag is reset before each lookup so that a true left over from an
				// earlier call cannot keep the loop running past the last key.
				ResourceReader.status_GetExternalValue = false;
				line = ResourceReader.GetExternalValue(ind.ToString(),"Dict",Config.lastMainLanguage);
				if(!ResourceReader.status_GetExternalValue)
					noMoreWords = true;
				else
				{
					ind++;
					// Only the text before the first ':' is shown; a line without a colon is kept
					// whole.
					string[] strArr = line.Split(':');
					words.Add(strArr[0]);
				}
			}


			// This fuction constructs styles of the list
			CreateListTemplates();

			// Fill list
			FillList();
			
			// Set event
			translationList.ActiveRowChanged += new EventHandler(translationList_ActiveRowChanged);

			// Create images from .xml files
			SetFlagImages();

			// Set the background
			this.BackColor = AdvListConfig.FormBackColor; 
			this.KeyDown += new KeyEventHandler(DictionaryForm_KeyDown);
		}
		
		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}

		#region Cteate templates for list
		private void CreateListTemplates()
		{
		
			RowTemplate template1 = new RowTemplate();
			TextCell textCell1 = new TextCell();

			template1.CellTemplates.Add(textCell1);
			// The cell spans the full list width and one cell height, so each row holds a single
			// line of text.
			textCell1.Bounds = new Rectangle(0,AdvListConfig.DictionaryListCellHeight*0,translationList.Width,AdvListConfig.DictionaryListCellHeight);
			textCell1.TextFont = AdvListConfig.ItemFont;
			textCell1.ForeColor = AdvListConfig.ItemForeColor;
			textCell1.BackColor =  AdvListConfig.ItemBackColor;
			textCell1.Border =  AdvListConfig.BorderType;

			template1.Height = AdvListConfig.DictionaryListCellHeight * template1.CellTemplates.Count;


			RowTemplate template2 = new RowTemplate();

			TextCell textCell2 = new TextCell();

			textCell2.Bounds = new Rectangle(0,AdvListConfig.DictionaryListCellHeight*0,
				translationList.Width,AdvListConfig.DictionaryListCellHeight);
			textCell2.BackColor =  AdvListConfig.EvenItemBackColor;
            textCell2.ForeColor = AdvListConfig.ItemForeColor;
            textCell2.TextFont = AdvListConfig.ItemFont;
            
            template2.CellTemplates.Add(textCell2);
			
			// Height is taken from template1's cell count, which is also 1, so both alternating
			// templates give rows of equal height.
			template2.Height = AdvListConfig.DictionaryListCellHeight * template1.CellTemplates.Count;

			RowTemplate template3 = new RowTemplate();

			TextCell textCell3 = new TextCell();

			textCell3.Bounds = new Rectangle(0,AdvListConfig.DictionaryListCellHeight*0,
			translationList.Width,AdvListConfig.DictionaryListCellHeight);
			textCell3.BackColor = AdvListConfig.SelectedItemBackColor;
			textCell3.ForeColor = AdvListConfig.SelectedItemForeColor;
			textCell3.Border = AdvListConfig.BorderType;
			textCell3.TextFont = AdvListConfig.ItemFont;
			// Only the selected-row template grows with its text, so a long word is shown in full
			// when its row is selected.
			textCell3.AutoHeight = true;
			template3.CellTemplates.Add(textCell3);

			// The order of these adds fixes the template indexes 0, 1 and 2 that FillList assigns.
			translationList.Templates.Add(template1);
			translationList.Templates.Add(template2);
			translationList.Templates.Add(template3);
		}
		#endregion

		#region Create list
		private void FillList()
		{
			for (int i=0;i < words.Count;i++)
			{
				Row r = new Row();
				// Parity is taken before the add, so the first row (count 0) uses template 0, the
				// second uses template 1, and so on alternately.
				if(translationList.DataRows.Count%2==0)
					r.TemplateIndex = 0;//ege
				else
					r.TemplateIndex = 1;//ostali
				r.SelectedTemplateIndex = 2;//selektovan red
				r.StringData = new string[1]{(string)words[i]};

				translationList.DataRows.Add(r);
			}
		}
		#endregion

		#region Dictionary initialiyation
		private void InitializeComponent()
		{
            this.translationList = new Resco.Controls.AdvancedList();
            this.lblMainLang = new System.Windows.Forms.Label();
            this.lblTranslation = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.lblSecondLang = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer();
            // 
            // translationList
            // 
            this.translationList.BackColor = System.Drawing.SystemColors.ControlLight;
            this.translationList.Location = new System.Drawing.Point(8, 32);
            this.translationList.Size = new System.Drawing.Size(224, 146);
            this.translationList.MouseDown += new System.Windows.Forms.MouseEventHandler(this.translationList_MouseDown);
            this.translationList.MouseUp += new System.Windows.Forms.MouseEventHandler(this.translationList_MouseUp);
            // 
            // lblMainLang
            // 
            this.lblMainLang.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Bold);
            this.lblMainLang.ForeColor = System.Drawing.Color.Black;
            this.lblMainLang.Location = new System.Drawing.Point(8, 8);
            this.lblMainLang.Size = new System.Drawing.Size(152, 16);
            this.lblMainLang.Text = "Main Langauge";
            // 
            // lblTranslation
            // 
            this.lblTranslation.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.lblTranslation.ForeColor = System.Drawing.Color.RoyalBlue;
            this.lblTranslation.Location = new System.Drawing.Point(8, 216);
            this.lblTranslation.Size = new System.Drawing.Size(224, 56);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(176, 8);
            this.pictureBox1.Size = new System.Drawing.Size(31, 20);
            // 
            // pictureBox2
            // 
            this.pictureBox2.Location = new System.Drawing.Point(176, 188);
            this.pictureBox2.Size = new System.Drawing.Size(31, 20);
            // 
            // lblSecondLang
            // 
            this.lblSecondLang.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Bold);
            this.lblSecondLang.ForeColor = System.Drawing.Color.Black;
            this.lblSecondLang.Location = new System.Drawing.Point(8, 192);
            this.lblSecondLang.Size = new System.Drawing.Size(152, 16);
            this.lblSecondLang.Text = "Translate to:";
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // DictionaryForm
            // 
            this.BackColor = System.Drawing.Color.Indigo;
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.lblSecondLang);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.lblTranslation);
            this.Controls.Add(this.lblMainLang);
            this.Controls.Add(this.translationList);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Text = "DictionaryForm";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.DictionaryForm_Closing);

		}
		#endregion
		
		#region Event for moving around the list
		private void translationList_ActiveRowChanged(object sender, EventArgs e)
		{
			// fHold is true only after more than 5 timer ticks, so the suffix appears only when
			// the selection changes after a long hold.
			if(fHold && hold>0)
			{
				// Print selected word
				string wordTransl = ResourceReader.GetExternalValue(
					translationList.ActiveRowIndex.ToString(),"Dict",Config.lastSecondLanguage);
				string[] arrWord = wordTransl.Split(':');
				lblTranslation.Text = arrWord[0];
				
				// Print "got it"
				lblTranslation.Text += " <<<Got it!>>>";
			}
			else
			{
				string wordTransl = ResourceReader.GetExternalValue(
					translationList.ActiveRowIndex.ToString(),"Dict",Config.lastSecondLanguage);
				string[] arrWord = wordTransl.Split(':');
				lblTranslation.Text = arrWord[0];
			}

			// Update the selected item in the list
			selectedItemIndex = translationList.ActiveRowIndex;
		}

		#endregion
		#region
		private void translationList_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
		}
		private void translationList_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
		}
		#endregion
		#region
		private void timer1_Tick(object sender, System.EventArgs e)
		{
			translationList.SelectionMode = Resco.Controls.SelectionMode.One;
			hold++;
			// Example: ticks 1 to 5 show "Hold: n"; the 6th tick sets fHold and shows "Release:
			// 6!".
			if(hold > 5)
			{
				fHold = true;
				lblTranslation.Text = "Release: " + hold.ToString() + "!";
			}
			else
			{
				fHold = false;
				lblTranslation.Text = "Hold: " + hold.ToString();
			}
		}
		#endregion
		#region Flag controll
		private void SetFlagImages()
		{
			ImageList imgList = new ImageList();
			// Size 31x20 matches both picture boxes, so the flags fill them exactly.
			imgList.ImageSize = new Size(31, 20);

			// Get primary image
			Image primaryImage = ResourceReader.GetFlag(Config.lastMainLanguage);
			imgList.Images.Add(primaryImage);
			

			// Get secondary image
			Image secondaryImage = ResourceReader.GetFlag(Config.lastSecondLanguage);
			imgList.Images.Add(secondaryImage);

			// Insert flags into PictureBoxes
			pictureBox1.Image = imgList.Images[0];
			pictureBox2.Image = imgList.Images[1];
		}
		#endregion

		#region Dialog closing, form closing
		private void DictionaryForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
		}
		#endregion

		#region Keyboard controll
		private void DictionaryForm_KeyDown(object sender, KeyEventArgs e)
		{

			// KeyCode.ToString() gives the enum member name, which is why the cases compare
			// against "Up" and "Down".
			switch(e.KeyCode.ToString())
			{
                case "Up":
                    // Boundry controlls of the list selected item index
                    if(selectedItemIndex > 0)
                    {
                        selectedItemIndex--;
                        translationList.SelectedRow = translationList.DataRows[selectedItemIndex];
                    }        
                    break;

                case "Down":
                    // Boundry controlls of the list selected item index
                    if(selectedItemIndex < 0)
                    {
                        translationList.ActiveRowIndex = 0;
                        selectedItemIndex = 0;
                    }
                    else if(selectedItemIndex <= translationList.DataRows.Count-2)
                    {
                        selectedItemIndex++;
                        translationList.SelectedRow = translationList.DataRows[selectedItemIndex];
                    }
                    break;
					
                default:
					break;
            }

		}
		#endregion

	}
}
