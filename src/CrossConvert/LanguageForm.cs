/*
 * Lets the user pick a main and a second language from the language pack DLLs in the Languages
 * folder, and stores that choice in a small XML file named by Config.xmlLangFName. Each pack gets
 * one flag image, a pair of row templates and one row in each of the two lists, all created in the
 * same order so the indices stay aligned. The static methods read and write the XML file and the
 * Config.last*Language fields, independently of the form. On load the form fills the lists and
 * shows the button caption in the current main language. The button saves the active rows' packs
 * and closes the form.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using System.IO;
using Resco.Controls;
using ColorButtonControl;
using System.Xml;

namespace CrossConvert
{
	/// <summary>
	/// Two side-by-side lists of the installed language packs: the left picks the main language,
	/// the right the second. Row k in both lists and entry k in packs describe the same pack.
	/// </summary>
	public class LanguageForm : Form
	{
		#region Variables
	
		private Resco.Controls.AdvancedList langList;
		private ImageList languagesIcons;
		/// <summary>
		/// True only while GetFiles runs, so that langList_ActiveRowChanged ignores active-row
		/// changes made while the lists are being filled.
		/// </summary>
		public bool fillingLists = false;
		private AdvancedList advancedList1;
		private Label lblSecondLang;
		private ColorButton colorButton1;
		private ArrayList packs = new ArrayList();
		private Label lblMainLang;
		/// <summary>
		/// Index of the most recently added flag image, starting at -1 so the first image added
		/// gets index 0.
		/// </summary>
		private int imageIndex = -1;
		/// <summary>
		/// Template indices for the next pack: each pack adds a normal template at an even index
		/// and a selected template right after it, so these advance by 2 together.
		/// </summary>
		private int template = 0;
		private int selectedTemplate = 1;
		/// <summary>
		/// Left-list row used by the arrow-key handler; -1 means no row has been chosen yet.
		/// </summary>
		private int selectedItemIndex = -1;
		#endregion

		public static string GetLanguage()
		{
			// With no settings file, English is assumed and also recorded as the last main
			// language.
			if (!File.Exists(Config.xmlLangFName))
			{
				Config.lastMainLanguage = "English";
				return "English";
			}
			// Initializes a XmlTextReader object.
			XmlTextReader reader = new XmlTextReader(Config.xmlLangFName);
			// The finally block closes the reader even when reading the element throws.
			try
			{
				// A null resolver stops the reader from fetching any external resources the file
				// refers to.
				reader.XmlResolver = null;
				reader.MoveToContent();	
				return reader.ReadElementString();
			}
			finally
			{
				reader.Close();
			}
		}
		
		/// <summary>
		/// Returns the main and second language as a two-element array and copies them into
		/// Config.lastMainLanguage and Config.lastSecondLanguage. A missing file gives English for
		/// both.
		/// </summary>
		public static string[] Get2Languages()
		{
			string[] s = new string[2];
			XmlTextReader reader = null;
			if (!File.Exists(Config.xmlLangFName))
			{
				Config.lastMainLanguage = "English";
				Config.lastSecondLanguage = "English";
				s[0] = Config.lastMainLanguage;
				s[1] = Config.lastSecondLanguage;
				return s;
			}

			try
			{
				reader = new XmlTextReader(Config.xmlLangFName);
				reader.XmlResolver = null;
				reader.MoveToContent();
				Config.lastMainLanguage = reader.ReadElementString();
				Config.lastSecondLanguage = reader.ReadElementString();

				s[0] = Config.lastMainLanguage;
				s[1] = Config.lastSecondLanguage;
				reader.Close();
				return s;
			}
            catch (Exception)
            {
            	// Any read failure shows a message, rewrites the file with English for both
            	// languages and returns that pair.
            	reader.Close();
            	MessageBox.Show("Wrong configuration in data");
            	SetLanguage("English", "English");
                Config.lastMainLanguage = "English";
                Config.lastSecondLanguage = "English";
                s[0] = Config.lastMainLanguage;
                s[1] = Config.lastSecondLanguage;
                return s;
            }
		}

		/// <summary>
		/// Replaces the whole settings file with a LanguageInfo root holding a Main and a Second
		/// element, in that order.
		/// </summary>
		public static void SetLanguage(string mainLanguage, string childLanguage)
		{

			XmlTextWriter textWriter = new XmlTextWriter(Config.xmlLangFName, System.Text.Encoding.UTF8);
			textWriter.WriteStartDocument();
			textWriter.WriteStartElement("LanguageInfo");
			textWriter.WriteElementString("Main", mainLanguage);
			textWriter.WriteElementString("Second", childLanguage);
			textWriter.WriteEndElement();
			textWriter.WriteEndDocument();
			textWriter.Flush();
			textWriter.Close();
		}

		/// <summary>
		/// Writes the single-language layout instead: a LanguageInfo root holding one Language
		/// element, which replaces any stored second language.
		/// </summary>
		public static void SetLanguage(string lang)
		{
			
			XmlTextWriter textWriter = new XmlTextWriter(Config.xmlLangFName, System.Text.Encoding.UTF8);
			textWriter.WriteStartDocument();
			textWriter.WriteStartElement("LanguageInfo");
			textWriter.WriteElementString("Language", lang);
			textWriter.WriteEndElement();
			textWriter.WriteEndDocument();
			textWriter.Flush();
			textWriter.Close();

		}

		public LanguageForm()
		{
			InitializeComponent();
			// Every image added to this list is shown at 31 by 20 pixels, whatever size the flag
			// bitmap has.
			languagesIcons = new ImageList();
			languagesIcons.ImageSize = new Size(31, 20);				
			this.KeyDown += new KeyEventHandler(LanguageForm_KeyDown);

			// These run after InitializeComponent, so the AdvListConfig colours replace the fixed
			// colours set there.
			colorButton1.BackColor = AdvListConfig.ButtonBackColor;
			colorButton1.BackDownColor = AdvListConfig.ActiveButtonBackColor;
			this.BackColor = AdvListConfig.FormBackColor;
		}
		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.lblMainLang = new Label();
			this.langList = new Resco.Controls.AdvancedList();
			this.advancedList1 = new AdvancedList();
			this.lblSecondLang = new Label();
			this.colorButton1 = new ColorButton();

			this.lblMainLang.Font = new System.Drawing.Font("Tahoma", 8f, System.Drawing.FontStyle.Bold);
			this.lblMainLang.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblMainLang.Location = new System.Drawing.Point(0, 8);
			this.lblMainLang.Size = new System.Drawing.Size(112, 16);
			this.lblMainLang.Text = "Main Langauge";
			this.lblMainLang.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

			this.langList.BackColor = System.Drawing.Color.LightGray;
			this.langList.GridColor = System.Drawing.Color.LightGray;
			this.langList.Location = new System.Drawing.Point(0, 24);
			this.langList.Size = new System.Drawing.Size(120, 224);
			this.langList.ActiveRowChanged += new EventHandler(langList_ActiveRowChanged);

			this.advancedList1.BackColor = System.Drawing.Color.LightGray;
			this.advancedList1.GridColor = System.Drawing.Color.LightGray;
			this.advancedList1.Location = new System.Drawing.Point(120, 24);
			this.advancedList1.Size = new System.Drawing.Size(120, 224);


			this.lblSecondLang.Font = new System.Drawing.Font("Tahoma", 8f, System.Drawing.FontStyle.Bold);
			this.lblSecondLang.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblSecondLang.Location = new System.Drawing.Point(120, 8);
			this.lblSecondLang.Size = new System.Drawing.Size(112, 16);
			this.lblSecondLang.Text = "Second Langauge";
			this.lblSecondLang.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

			this.colorButton1.BackColor = System.Drawing.Color.DarkOrange;
			this.colorButton1.BackDownColor = System.Drawing.Color.Black;
			this.colorButton1.ButtonShape = Shape.TopRounded;
			this.colorButton1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold);
			this.colorButton1.ForeColor = System.Drawing.Color.White;
			this.colorButton1.ForeDownColor = System.Drawing.Color.White;
			this.colorButton1.Icon = null;
			this.colorButton1.IconMargin = 3;
			this.colorButton1.IconShift = true;
			this.colorButton1.IconTextSpace = 3;
			this.colorButton1.ImageDown = null;
			this.colorButton1.ImageUp = null;
			this.colorButton1.Location = new System.Drawing.Point(8, 260);
			this.colorButton1.Size = new System.Drawing.Size(224, 24);
			this.colorButton1.Text = "btnLoad";
			this.colorButton1.TextShift = true;
			this.colorButton1.TransparentIcon = true;
			this.colorButton1.TransparentImage = true;
			this.colorButton1.Click += new System.EventHandler(this.colorButton1_Click);

			this.BackColor = System.Drawing.Color.Indigo;
			this.ClientSize = new System.Drawing.Size(242, 296);
			this.Controls.Add(this.colorButton1);
			this.Controls.Add(this.lblSecondLang);
			this.Controls.Add(this.advancedList1);
			this.Controls.Add(this.langList);
			this.Controls.Add(this.lblMainLang);
			this.ControlBox = false;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Text = "LanguageForm";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.LanguageForm_Closing);
			this.Load += new EventHandler(LanguageForm_Load);
		}
		#endregion

		private void listBox1_SelectedIndexChanged(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Adds one entry per Lang*.dll file, visiting the file array from last to first. Each
		/// entry adds a flag, templates, a row in both lists and a packs entry.
		/// </summary>
		public void GetFiles()
		{
			// Selecting the saved main language below changes ActiveRowIndex before that pack is
			// in packs, so the change handler must not index packs yet.
			fillingLists = true;
			fInfo f;
			
			try
			{

				// Get the files in the directory 
				DirectoryInfo di = new DirectoryInfo(Config.localPath + "\\Languages\\");			
				FileInfo[] files = di.GetFiles("Lang*.dll");
				for (int i= files.Length - 1; i >= 0; i--)
				{
					FileInfo fi = files[i];
					f = new fInfo();
					// The pack name is the file name without "Lang" and ".dll", so LangGerman.dll
					// gives German.
					f.fname = fi.Name.Replace("Lang", "");
					f.fname = f.fname.Replace(".dll", "");
					
					try
					{
						Bitmap bmp = null;
						// A flag that fails to load only shows a message. The 1x1 bitmap below
						// stands in for it so each pack still adds exactly one image and image
						// indices keep matching the templates.
						try
						{
							bmp = ResourceReader.GetFlag(f.fname);
						}
						catch(Exception e)
						{
							MessageBox.Show(e.Message);
						}
						if (bmp == null)
						{
							bmp = new Bitmap(1, 1);
						}
						f.display = ResourceReader.GetExternalValue("display", "CodeName", f.fname);
						AddToAdvancedList(f.display, bmp, f.fname);

						// The row just added is the last one in langList, so Count - 1 makes it
						// active; this preselects the saved main language.
						if (f.fname == Config.lastMainLanguage)
						{
							langList.ActiveRowIndex = langList.DataRows.Count - 1;
							this.selectedItemIndex = langList.ActiveRowIndex;
						}	
						// Added only after the rows, so packs indices stay equal to row indices
						// in both lists.
						packs.Add(f);				
					}
					catch(Exception)
					{
						MessageBox.Show("Error#16: File: " + fi.Name + " - Is with incorrect dll version!");
					}
				
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show("Error #3: The process failed: " + ex.ToString());
			}
			fillingLists = false;
		}
		
		private void LanguageForm_Load(object sender, EventArgs e)
		{
            colorButton1.Text = ResourceReader.GetExternalValue("btnLoad", "System", CrossConvert.Config.lastMainLanguage);
            this.GetFiles();
		}

		/// <summary>
		/// Creates a normal and a selected row template for one pack. Both place the flag image
		/// cell at the left and the text cell from x = 46. Both refer to the current imageIndex, so
		/// FillImageList must run first.
		/// </summary>
		private void CreateTemplatesForLangList(string name)
		{
			try
			{
				#region Before template - NOT Selected
				RowTemplate rt1 = new RowTemplate();
				rt1.Name = name;

				TextCell tc1 = new TextCell();
				tc1.Name = "txt" + name;

				ImageCell ic1 = new ImageCell();
				ic1.Name = "img" + name;
				ic1.Bounds = new System.Drawing.Rectangle(0, 0, AdvListConfig.ImageCellWidth, AdvListConfig.TemplateHeight);
				ic1.Border = AdvListConfig.BorderType;
				ic1.BackColor = AdvListConfig.ItemBackColor;
					
				ic1.ImageList = this.languagesIcons;
				ic1.ImageIndex = imageIndex;
				ic1.Alignment = AdvListConfig.CellAllignment;

				tc1.Bounds = new System.Drawing.Rectangle(46, 0, langList.Width - 46, AdvListConfig.TemplateHeight);
				tc1.TextFont = AdvListConfig.LanguageListsFont;
				// The row count is read before this pack's row is added, so the first pack (count
				// 0) gets ItemBackColor, the second gets EvenItemBackColor, and so on.
				if (this.langList.DataRows.Count % 2 == 0)
				{
					tc1.BackColor = AdvListConfig.ItemBackColor;
				}
				else
				{
					tc1.BackColor = AdvListConfig.EvenItemBackColor;
				}
				tc1.ForeColor = AdvListConfig.ItemForeColor;
				tc1.Alignment = AdvListConfig.CellAllignment ;
				tc1.Border = AdvListConfig.BorderType;

				rt1.CellTemplates.Add(tc1);
				rt1.CellTemplates.Add(ic1);

				rt1.Height = AdvListConfig.TemplateHeight;
				#endregion
				#region Second template - Selected


				RowTemplate selectedRt1 = new RowTemplate();
				selectedRt1.Name = name + "selected";

				TextCell selectedTc1 = new TextCell();
				selectedTc1.Name = "txt" + name + "selected";

				ImageCell selectedIc1 = new ImageCell();
				selectedIc1.Name = "img" + name + "selected";
				selectedIc1.Bounds = new System.Drawing.Rectangle(0, 0, AdvListConfig.ImageCellWidth, AdvListConfig.TemplateHeight);
				selectedIc1.Border = AdvListConfig.BorderType;
				selectedIc1.BackColor = AdvListConfig.ItemBackColor;
					
				selectedIc1.ImageList = this.languagesIcons;
				selectedIc1.ImageIndex = imageIndex;
				selectedIc1.Alignment = AdvListConfig.CellAllignment;

				selectedTc1.Bounds = new System.Drawing.Rectangle(46, 0, langList.Width - 46, AdvListConfig.TemplateHeight);
				selectedTc1.TextFont = AdvListConfig.LanguageListsFont;
				selectedTc1.BackColor = AdvListConfig.SelectedItemBackColor;
				selectedTc1.ForeColor = AdvListConfig.SelectedItemForeColor;
				selectedTc1.Alignment = AdvListConfig.CellAllignment;
				selectedTc1.Border = AdvListConfig.BorderType;

				selectedRt1.CellTemplates.Add(selectedTc1);
				selectedRt1.CellTemplates.Add(selectedIc1);

				selectedRt1.Height = AdvListConfig.TemplateHeight;

				#endregion
				// The same two templates go into both lists, so a template index means the same
				// pack in either list.
				langList.Templates.Add(rt1);
				langList.Templates.Add(selectedRt1);

				advancedList1.Templates.Add(rt1);
				advancedList1.Templates.Add(selectedRt1);
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}		
		}

		private void FillImageList(Icon icon)
		{
			this.languagesIcons.Images.Add(icon);
			imageIndex++;
		}

		private void FillImageList(Bitmap bmp)
		{
			this.languagesIcons.Images.Add(bmp);
			imageIndex++;
		}

		/// <summary>
		/// Each list gets its own Row object, but both rows share one string array holding the
		/// display text and the pack name.
		/// </summary>
		private void FillAdvancedList(string text, int template, int selectedTemplate, string fName)
		{
			string[] rowStrings = new string[]{text, fName};
			Row rw = new Row();
			rw.TemplateIndex = template;
			rw.SelectedTemplateIndex = selectedTemplate;
			rw.StringData = rowStrings;

			Row rw2 = new Row();
			rw2.TemplateIndex = template;
			rw2.SelectedTemplateIndex = selectedTemplate;
			rw2.StringData = rowStrings;
			
			langList.DataRows.Add(rw);
			advancedList1.DataRows.Add(rw2);
		}

		/// <summary>
		/// The order matters: image first, then templates that use imageIndex, then rows that use
		/// the template indices. For example, the third pack gets image 2, template 4 and selected
		/// template 5.
		/// </summary>
		private void AddToAdvancedList(string text, Icon icon, string fName)
		{
			this.FillImageList(icon);
			this.CreateTemplatesForLangList(text);
			this.FillAdvancedList(text, template, selectedTemplate, fName);
			template+=2;
			selectedTemplate+=2;
		}

		private void AddToAdvancedList(string text, Bitmap icon, string fName)
		{
			this.FillImageList(icon);
			this.CreateTemplatesForLangList(text);
			this.FillAdvancedList(text, template, selectedTemplate, fName);
			template+=2;
			selectedTemplate+=2;
		}

		private void LanguageForm_Closing(object sender, CancelEventArgs e)
		{
		}

		/// <summary>
		/// Row indices map straight to packs entries because both lists and packs were filled in
		/// the same order.
		/// </summary>
		private void colorButton1_Click(object sender, System.EventArgs e)
		{
			try
			{
				// With no main-language row active, nothing is saved, but the form still closes.
				if (langList.ActiveRowIndex != -1)
				{
					Config.lastMainLanguage = ((fInfo)packs[langList.ActiveRowIndex]).fname;
					// When no second-language row is active, the second language is set to the
					// main one.
					if (advancedList1.ActiveRowIndex != -1)
					{
						Config.lastSecondLanguage = ((fInfo)packs[advancedList1.ActiveRowIndex]).fname;
					}
					else
					{
						Config.lastSecondLanguage = Config.lastMainLanguage;
					}
					LanguageForm.SetLanguage(Config.lastMainLanguage, Config.lastSecondLanguage);
				}
			}
			catch(Exception ex)
			{
			MessageBox.Show(ex.Message);
				
			}
			this.Close();
		}

		/// <summary>
		/// Keeps the keyboard index in step with clicks and shows the button caption in the newly
		/// chosen language. Changes made during filling are skipped because packs is still
		/// incomplete.
		/// </summary>
		private void langList_ActiveRowChanged(object sender, EventArgs e)
		{
			if (langList.ActiveRowIndex != -1 && !fillingLists)
			{
				this.selectedItemIndex = this.langList.ActiveRowIndex;
					colorButton1.Text = ResourceReader.GetExternalValue("btnLoad", "System", ((fInfo)packs[langList.ActiveRowIndex]).fname);

			}
		}

		/// <summary>
		/// Only Up and Down are handled, and both move the selection in the left list only.
		/// </summary>
		private void LanguageForm_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{

			switch (e.KeyCode.ToString())
			{
					
				case ("Up"):{
								// Up stops at the first row, index 0.
								if (selectedItemIndex > 0)
								{
									selectedItemIndex--;
									langList.SelectedRow = this.langList.DataRows[selectedItemIndex];
								}
							}break;
				case ("Down"):{
								  // With nothing chosen yet, Down selects the first row instead of
								  // moving.
								  if (selectedItemIndex < 0)
								  {
									this.langList.ActiveRowIndex = 0;
									selectedItemIndex = 0;
									return;
								  }
								  // Moves only while a row follows the current one. With 5 rows,
								  // index 3 moves to 4 and index 4 stays.
								  if (selectedItemIndex <= this.langList.DataRows.Count-2)
								  {
									  selectedItemIndex++;
									  langList.SelectedRow = this.langList.DataRows[selectedItemIndex];
								  }
							  }break;
					
			}
		}

	}
}
