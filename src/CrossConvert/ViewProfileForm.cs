/*
 * Shows one saved profile as a read-only list, with the profile name in a header and each stored
 * tag and its value in a row. The constructor's order matters: InitializeComponent creates the
 * AdvancedList and its header template at index 0. CreateTemplatesForProfilesList then adds three
 * row templates and relies on the list's width. Only after that does ShowProfileInList read the
 * tag/value pairs through XmlWorker.GetProfileValues and pass each to FillList, which picks a
 * template by row parity.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Resco.Controls;

namespace CrossConvert
{
	/// <summary>
	/// Summary description for ViewProfileForm.
	/// </summary>
	public class ViewProfileForm : System.Windows.Forms.Form
	{
		//show the clothes sizes to cloth category
		private AdvancedList profilesList;
        public ViewProfileForm(string profileName)
        {

			//
			// Required for Win Form Designer support
			//
			InitializeComponent();
			CreateTemplatesForProfilesList();
			ShowProfileInList(profileName);
        }


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
        {
			// Only forwards to the base class, which also disposes the list added to Controls.
			base.Dispose( disposing );
        }
        #region Windows Form Designer Code
		/// <summary>
		/// Creates the list and its header template
		/// </summary>
		private void InitializeComponent()
		{
            this.profilesList = new Resco.Controls.AdvancedList();
            
            this.profilesList.Size = new System.Drawing.Size(240, 272);
            
            //
			//header template
			//

            Resco.Controls.RowTemplate headerTemplate = new Resco.Controls.RowTemplate();
            
			Resco.Controls.TextCell headertxtCell = new Resco.Controls.TextCell();
			
			//set the font and other properties for txtCell
			headertxtCell.Alignment = Resco.Controls.Alignment.TopLeft;
            headertxtCell.AutoHeight = false;
			headertxtCell.BackColor = System.Drawing.Color.LightGray;
			headertxtCell.Bounds = new System.Drawing.Rectangle(0,0,this.profilesList.Width,20);
			headertxtCell.TextFont = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Bold);
			//add the cells into the templates
			headerTemplate.CellTemplates.Add(headertxtCell);

			headerTemplate.Height = 20;
			headerTemplate.Name = "Header";
			//add templates to the list control
            this.profilesList.Templates.Add(headerTemplate);  
			
			//
			// ViewProfileForm
			//

			this.Controls.Add(this.profilesList);
			this.Text = "ViewProfileForm";
		}

		/// <summary>
		/// Builds three row templates with one layout: an image cell ImageCellWidth wide at the
		/// left, a text cell over the rest of the row, and a second text cell over the right half
		/// of that rest. For an image width of 20 in the 240-wide list, txt spans x 20 to 240 and
		/// right starts at 20 + 220/2 = 130 with width 110. Only the colors differ: plain
		/// background, EvenItemBackColor, and the selected colors.
		/// </summary>
		private void CreateTemplatesForProfilesList()
		{
			try
			{	//
				// template1 - not selected
				//

				RowTemplate rowTemplate1 = new RowTemplate();
				// Both unselected templates share this name; FillList picks templates by index,
				// not by name.
				rowTemplate1.Name = "template";

				TextCell txtCell1 = new TextCell();
				txtCell1.Name = "txt";				
				
				TextCell rightTextCell = new TextCell();
				rightTextCell.Name = "right";

				ImageCell imgCell = new ImageCell();
				imgCell.Name = "img";
				imgCell.Bounds = new Rectangle(0,0,AdvListConfig.ImageCellWidth,AdvListConfig.TemplateHeight);
				imgCell.Border = AdvListConfig.BorderType;
				imgCell.BackColor = AdvListConfig.ItemBackColor;
				imgCell.Alignment = AdvListConfig.CellAllignment;
				//set the font and other properties for txtCell
				txtCell1.Bounds = new Rectangle(AdvListConfig.ImageCellWidth,0,profilesList.Width-AdvListConfig.ImageCellWidth,AdvListConfig.TemplateHeight);
				txtCell1.TextFont = AdvListConfig.ItemFont;
				txtCell1.BackColor = AdvListConfig.ItemBackColor;
				txtCell1.ForeColor = AdvListConfig.ItemForeColor;
				txtCell1.Alignment = AdvListConfig.DoubleCellAlignment;
				txtCell1.Border = AdvListConfig.BorderType;

				//set the properties for rightTextCell
				rightTextCell.BackColor = AdvListConfig.ItemBackColor;
				rightTextCell.Alignment = AdvListConfig.DoubleCellAlignment;
				rightTextCell.Border = AdvListConfig.BorderType;
				// Integer division: with an odd remaining width such as 221, the right cell is 110
				// wide and ends one pixel short of the row's edge.
				rightTextCell.Bounds = new Rectangle(AdvListConfig.ImageCellWidth+(profilesList.Width-AdvListConfig.ImageCellWidth)/2,0,(profilesList.Width-AdvListConfig.ImageCellWidth)/2,AdvListConfig.TemplateHeight);
				rightTextCell.ForeColor = AdvListConfig.RightTextForeColor;
				rightTextCell.TextFont = AdvListConfig.ItemFont;

				//add the cells into the templates
				rowTemplate1.CellTemplates.Add(txtCell1);
				rowTemplate1.CellTemplates.Add(rightTextCell);
				// The cells go in as txt, right, img, the same order in all three templates.
				rowTemplate1.CellTemplates.Add(imgCell);
				rowTemplate1.Height = AdvListConfig.TemplateHeight;
			

				//
				// template 2 - not selected
				//

				RowTemplate rowTemplate2 = new RowTemplate();
				rowTemplate2.Name = "template";

				TextCell textCell2 = new TextCell();
				textCell2.Name = "txt";				
				
				TextCell rightTextCell2 = new TextCell();
				rightTextCell2.Name = "right";

				ImageCell imgCell2 = new ImageCell();
				imgCell2.Name = "img";
				imgCell2.Bounds = new Rectangle(0,0,AdvListConfig.ImageCellWidth,AdvListConfig.TemplateHeight);
				imgCell2.Border = AdvListConfig.BorderType;
				imgCell2.BackColor = AdvListConfig.ItemBackColor;
				imgCell2.Alignment = AdvListConfig.CellAllignment;
				//set the font and other properties for txtCell
				textCell2.Bounds = new Rectangle(AdvListConfig.ImageCellWidth,0,profilesList.Width-AdvListConfig.ImageCellWidth,AdvListConfig.TemplateHeight);
				textCell2.TextFont = AdvListConfig.ItemFont;
				// EvenItemBackColor is the only difference from the first template, which gives
				// alternating row stripes.
				textCell2.BackColor = AdvListConfig.EvenItemBackColor;
				textCell2.ForeColor = AdvListConfig.ItemForeColor;
				textCell2.Alignment = AdvListConfig.DoubleCellAlignment;
				textCell2.Border = AdvListConfig.BorderType;

				//set the properties for rightTextCell
				rightTextCell2.BackColor = AdvListConfig.EvenItemBackColor;
				rightTextCell2.Alignment = AdvListConfig.DoubleCellAlignment;
				rightTextCell2.Border = AdvListConfig.BorderType;
				rightTextCell2.Bounds = new Rectangle(AdvListConfig.ImageCellWidth+(profilesList.Width-AdvListConfig.ImageCellWidth)/2,0,(profilesList.Width-AdvListConfig.ImageCellWidth)/2,AdvListConfig.TemplateHeight);
				rightTextCell2.ForeColor = AdvListConfig.RightTextForeColor;
				rightTextCell2.TextFont = AdvListConfig.ItemFont;

				//add the cells into the templates
				rowTemplate2.CellTemplates.Add(textCell2);
				rowTemplate2.CellTemplates.Add(rightTextCell2);
				rowTemplate2.CellTemplates.Add(imgCell2);
				rowTemplate2.Height = AdvListConfig.TemplateHeight;
			
				//
				//template 3 - selected
				//

				RowTemplate rowTemplate3 = new RowTemplate();
				rowTemplate3.Name = "selected";

				TextCell textCell3 = new TextCell();
				textCell3.Name = "txt selected";				
				
				TextCell rightTextCell3 = new TextCell();
				rightTextCell3.Name = "right selected";

				ImageCell imgCell3 = new ImageCell();
				imgCell3.Name = "img selected";
				imgCell3.Bounds = new Rectangle(0,0,AdvListConfig.ImageCellWidth,AdvListConfig.TemplateHeight);
				imgCell3.Border = AdvListConfig.BorderType;
				// The image cell keeps the normal background even here; only the two text cells
				// take the selected colors.
				imgCell3.BackColor = AdvListConfig.ItemBackColor;
				imgCell3.Alignment = AdvListConfig.CellAllignment;
				//set the font and other properties for txtCell
				textCell3.Bounds = new Rectangle(AdvListConfig.ImageCellWidth,0,profilesList.Width-AdvListConfig.ImageCellWidth,AdvListConfig.TemplateHeight);
				textCell3.TextFont = AdvListConfig.ItemFont;
				textCell3.BackColor = AdvListConfig.SelectedItemBackColor;
				textCell3.ForeColor = AdvListConfig.SelectedItemForeColor;
				textCell3.Alignment = AdvListConfig.DoubleCellAlignment;
				textCell3.Border = AdvListConfig.BorderType;

				//set the properties for rightTextCell
				rightTextCell3.Alignment = AdvListConfig.DoubleCellAlignment;
				rightTextCell3.Border = AdvListConfig.BorderType;
				rightTextCell3.Bounds = new Rectangle(AdvListConfig.ImageCellWidth+(profilesList.Width-AdvListConfig.ImageCellWidth)/2,0,(profilesList.Width-AdvListConfig.ImageCellWidth)/2,AdvListConfig.TemplateHeight);
				rightTextCell3.ForeColor =AdvListConfig.SelectedItemForeColor;
				rightTextCell3.TextFont = AdvListConfig.ItemFont;
				rightTextCell3.BackColor = AdvListConfig.SelectedItemBackColor;

				//add the cells into the templates
				rowTemplate3.CellTemplates.Add(textCell3);
				rowTemplate3.CellTemplates.Add(rightTextCell3);
				rowTemplate3.CellTemplates.Add(imgCell3);
				rowTemplate3.Height = AdvListConfig.TemplateHeight;
			
				//add templates to the list control
				this.profilesList.Templates.Add(rowTemplate1);   
				// The order of these three adds fixes the indices FillList relies on: unselected
				// at 1 and 2, selected at 3, after the header at 0.
				this.profilesList.Templates.Add(rowTemplate2);   
				this.profilesList.Templates.Add(rowTemplate3);   
            }
            catch(Exception ex)
            {
				// Any failure while building templates is shown in a message box, and construction
				// still goes on to fill the list.
				MessageBox.Show(ex.Message);
            }
        }

		private void ShowProfileInList(string profileName)
		{
			//get the values from xml
			XmlWorker xmlWorker = new XmlWorker();
			// GetProfileValues leaves out tags named profileName and, if loading or reading fails,
			// returns what it collected so far, possibly nothing.
			ArrayList values = xmlWorker.GetProfileValues(profileName);
			
			//fill the list with this values
			if(values.Count>0)
			{
				string[] value;
				//get the header row
				HeaderRow headerRow = this.profilesList.HeaderRow;
				// The header template has one cell, so only the profile name goes in it; with no
				// values this branch is skipped and the header is never switched on.
				headerRow.StringData = new string[]{profileName};
				this.profilesList.ShowHeader = true;
				//fill all the other rows
				for(int i=0;i<values.Count;i++)
				{
					// Each item is a two-element string array: the tag name, then its text.
					value = (string[])values[i];
					FillList(value[0],value[1]);
				}
			}
		}

		/// <summary>
		/// used in ShowProfileInList()
		/// </summary>
		/// <param name="tagName"></param>
		/// <param name="innerText"></param>
		private void FillList(string tagName, string innerText)
		{
			string[] dataFromFile = new string[]{tagName,innerText};
			// Row parity picks the stripe. DataRows.Count is 0 for the first row, so it gets
			// template 1; the second (count 1) gets template 2; the third gets template 1 again.
			// Index 0 is the header template and never serves a data row.
			Row elementRow = new Row();
    
			//set the datacell values
			if((this.profilesList.DataRows.Count%2)==0)
				elementRow.TemplateIndex = 1;
			else
				elementRow.TemplateIndex = 2;

			// Index 3 is the selected template, added last in CreateTemplatesForProfilesList.
			elementRow.SelectedTemplateIndex = 3;
			elementRow.StringData = dataFromFile;
			this.profilesList.DataRows.Add(elementRow);
		}


		#endregion
	}
}
