/*
 * ProfilesForm lists the profile files found in the Profiles folder and shows each one by its file
 * name without ".xml". GetProfiles rebuilds the list each time, clearing rows and templates and
 * then recreating three row templates whose positions the rows refer to by index. View and Delete
 * act on the active row's name: View passes it to ViewProfileForm, and Delete passes it to
 * XmlWorker, reloading the list only on success. Edit writes four fixed profiles through XmlWorker
 * and then reloads. Up and Down keys move the active row.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using ColorButtonControl;
using Resco.Controls;

using System.IO; // for locationOfProfiles

namespace CrossConvert
{
	/// <summary>
	/// Summary description for ProfilesForm.
	/// </summary>
	public class ProfilesForm : Form
	{
    private Label label1;
    private AdvancedList profilesList;
    private ColorButton btnAdd;
    private ColorButton btnEdit;
    private ColorButton btnDelete;
    private ColorButton btnView;

    /// <summary>
    /// Profiles are read from a Profiles folder beside the executable.
    /// </summary>
    private string locationOfProfiles = Config.localPath + @"\Profiles\";

    /// <summary>
    /// This is set by profilesList_RowSelect to the active row index, and stays -1 until a row is
    /// selected. The buttons read profilesList.ActiveRowIndex directly.
    /// </summary>
    private int selectedItemIndex = -1;

		/// <summary>
		/// InitializeComponent must run first, because GetProfiles uses profilesList, which it
		/// creates. Handlers are attached after the first load.
		/// </summary>
		public ProfilesForm()
		{

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

      // --

      GetProfiles();

      // a little keyboard support

      this.KeyDown += new KeyEventHandler(ProfilesForm_KeyDown);

      // events

      this.profilesList.RowSelect += new RowEventHandler(profilesList_RowSelect);


		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}

    /// <summary>
    /// This adds three templates whose positions matter: 0 "Row", 1 "EvenRow" and 2 "SelectedRow".
    /// GetProfiles assigns rows to templates by these indices, and it clears Templates before
    /// calling this so each reload ends with exactly three.
    /// </summary>
    private void CreateTemplatesForProfilesList()
    {
      this.profilesList.Location = new Point(16, 24);
      this.profilesList.Size = new Size(200, 152);

      // define template for item
      RowTemplate rowTemplate = new RowTemplate();
      TextCell tc = new TextCell();
      tc.Alignment = AdvListConfig.CellAllignment;
      tc.BackColor = AdvListConfig.ItemBackColor;
      tc.Bounds = new Rectangle(0, 0, 200, 20);
      tc.ForeColor = AdvListConfig.ItemForeColor;
      tc.TextFont = AdvListConfig.ItemFont;
      rowTemplate.CellTemplates.Add(tc);
      rowTemplate.Name = "Row";
      rowTemplate.Height = 20;

      // define template for even item
      RowTemplate rowTemplateEven = new RowTemplate();
      TextCell tc0 = new TextCell();
      tc0.Alignment = AdvListConfig.CellAllignment;
      tc0.BackColor = AdvListConfig.EvenItemBackColor;
      tc0.Bounds = new Rectangle(0, 0, 200, 20);
      tc0.ForeColor = AdvListConfig.ItemForeColor;
      tc0.TextFont =  AdvListConfig.ItemFont;
      rowTemplateEven.CellTemplates.Add(tc0);
      rowTemplateEven.Name = "EvenRow";
      rowTemplateEven.Height = 20;
      
      // define template for selected item
      RowTemplate rowTemplateSelected = new RowTemplate();
      TextCell tc1 = new TextCell();
      tc1.Alignment = AdvListConfig.CellAllignment;
      tc1.BackColor = AdvListConfig.SelectedItemBackColor;
      tc1.Bounds = new Rectangle(0, 0, 200, 20);
      tc1.ForeColor = AdvListConfig.SelectedItemForeColor;
      tc1.TextFont = AdvListConfig.ItemFont;
      rowTemplateSelected.CellTemplates.Add(tc1);
      rowTemplateSelected.Name = "SelectedRow";
      rowTemplateSelected.Height = 20;

      // add templates to available templates
  
      this.profilesList.Templates.Add(rowTemplate);
      this.profilesList.Templates.Add(rowTemplateEven);
      this.profilesList.Templates.Add(rowTemplateSelected);
    }


		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
      this.btnAdd = new ColorButtonControl.ColorButton();
      this.btnEdit = new ColorButtonControl.ColorButton();
      this.btnDelete = new ColorButtonControl.ColorButton();
      this.btnView = new ColorButtonControl.ColorButton();
      this.profilesList = new Resco.Controls.AdvancedList();
      this.label1 = new System.Windows.Forms.Label();
      // 
      // btnAdd
      // 
      this.btnAdd.BackDownColor = System.Drawing.Color.Black;
      this.btnAdd.ButtonShape = ColorButtonControl.Shape.Rounded;
      this.btnAdd.ForeColor = System.Drawing.Color.White;
      this.btnAdd.ForeDownColor = System.Drawing.Color.Gray;
      this.btnAdd.Icon = null;
      this.btnAdd.IconMargin = 3;
      this.btnAdd.IconShift = true;
      this.btnAdd.IconTextSpace = 3;
      this.btnAdd.ImageDown = null;
      this.btnAdd.ImageUp = null;
      this.btnAdd.Location = new System.Drawing.Point(24, 200);
      this.btnAdd.Size = new System.Drawing.Size(80, 24);
      this.btnAdd.Text = "Add";
      this.btnAdd.TextShift = true;
      this.btnAdd.TransparentIcon = true;
      this.btnAdd.TransparentImage = true;
      this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
      // 
      // btnEdit
      // 
      this.btnEdit.BackDownColor = System.Drawing.Color.Black;
      this.btnEdit.ButtonShape = ColorButtonControl.Shape.Rounded;
      this.btnEdit.ForeColor = System.Drawing.Color.White;
      this.btnEdit.ForeDownColor = System.Drawing.Color.DarkGray;
      this.btnEdit.Icon = null;
      this.btnEdit.IconMargin = 3;
      this.btnEdit.IconShift = true;
      this.btnEdit.IconTextSpace = 3;
      this.btnEdit.ImageDown = null;
      this.btnEdit.ImageUp = null;
      this.btnEdit.Location = new System.Drawing.Point(136, 200);
      this.btnEdit.Size = new System.Drawing.Size(80, 24);
      this.btnEdit.Text = "Edit";
      this.btnEdit.TextShift = true;
      this.btnEdit.TransparentIcon = true;
      this.btnEdit.TransparentImage = true;
      this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
      // 
      // btnDelete
      // 
      this.btnDelete.BackDownColor = System.Drawing.Color.Black;
      this.btnDelete.ButtonShape = ColorButtonControl.Shape.Rounded;
      this.btnDelete.ForeColor = System.Drawing.Color.White;
      this.btnDelete.ForeDownColor = System.Drawing.Color.DarkGray;
      this.btnDelete.Icon = null;
      this.btnDelete.IconMargin = 3;
      this.btnDelete.IconShift = true;
      this.btnDelete.IconTextSpace = 3;
      this.btnDelete.ImageDown = null;
      this.btnDelete.ImageUp = null;
      this.btnDelete.Location = new System.Drawing.Point(136, 232);
      this.btnDelete.Size = new System.Drawing.Size(80, 24);
      this.btnDelete.Text = "Delete";
      this.btnDelete.TextShift = true;
      this.btnDelete.TransparentIcon = true;
      this.btnDelete.TransparentImage = true;
      this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
      // 
      // btnView
      // 
      this.btnView.BackDownColor = System.Drawing.Color.Black;
      this.btnView.ButtonShape = ColorButtonControl.Shape.Rounded;
      this.btnView.ForeColor = System.Drawing.Color.White;
      this.btnView.ForeDownColor = System.Drawing.Color.Gray;
      this.btnView.Icon = null;
      this.btnView.IconMargin = 3;
      this.btnView.IconShift = true;
      this.btnView.IconTextSpace = 3;
      this.btnView.ImageDown = null;
      this.btnView.ImageUp = null;
      this.btnView.Location = new System.Drawing.Point(24, 232);
      this.btnView.Size = new System.Drawing.Size(80, 24);
      this.btnView.Text = "View";
      this.btnView.TextShift = true;
      this.btnView.TransparentIcon = true;
      this.btnView.TransparentImage = true;
      this.btnView.Click += new System.EventHandler(this.btnView_Click);
      // 
      // profilesList
      // 
      this.profilesList.BackColor = System.Drawing.SystemColors.ControlLightLight;
      this.profilesList.Location = new System.Drawing.Point(16, 24);
      this.profilesList.Size = new System.Drawing.Size(200, 152);
      // 
      // label1
      // 
      this.label1.Location = new System.Drawing.Point(24, 0);
      this.label1.Text = "Profiles";
      // 
      // ProfilesForm
      // 
      this.BackColor = System.Drawing.Color.Peru;
      this.Controls.Add(this.label1);
      this.Controls.Add(this.profilesList);
      this.Controls.Add(this.btnDelete);
      this.Controls.Add(this.btnView);
      this.Controls.Add(this.btnEdit);
      this.Controls.Add(this.btnAdd);
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Text = "ProfilesForm";

    }
		#endregion

    #region Events

    /// <summary>
    /// The add dialog is modal, and the list is not reloaded afterwards. A file it creates shows up
    /// at the next GetProfiles call.
    /// </summary>
    private void btnAdd_Click(object sender, System.EventArgs e)
    {
      AddNewProfile addDialog = new AddNewProfile();
      addDialog.ShowDialog();
    }

    /// <summary>
    /// This does nothing when no row is active. The name passed on is the row's only string, which
    /// is the file name without ".xml".
    /// </summary>
    private void btnView_Click(object sender, EventArgs e)
    {
      // view profile

      if (profilesList.ActiveRowIndex >= 0)
      {
        // --

        // get profile name

        string name = profilesList.DataRows[profilesList.ActiveRowIndex].StringData[0];

        // --

        ViewProfileForm viewForm = new ViewProfileForm(name);

        viewForm.ShowDialog();
      }
    }

    private void profilesList_RowSelect(object sender, RowEventArgs e)
    {
      selectedItemIndex = profilesList.ActiveRowIndex;
    }

    /// <summary>
    /// The key is matched by its name as text. Up and Down change ActiveRowIndex by one, and any
    /// range limiting is left to AdvancedList.
    /// </summary>
    private void ProfilesForm_KeyDown(object sender, KeyEventArgs e)
    {
      switch (e.KeyCode.ToString())
      {
        case "Up":
        {
          profilesList.ActiveRowIndex += -1;
          break;
        }

        case "Down":
        {
          profilesList.ActiveRowIndex += 1;
          break;
        }

      }
    }

    /// <summary>
    /// This builds four profiles that differ only in ProfileName, each assigned in the order
    /// Category, Country, ProfileName, Size, so each Properties list reads category, country,
    /// profileName, size. One XmlWorker writes all four, then GetProfiles shows the result.
    /// </summary>
    private void btnEdit_Click(object sender, EventArgs e)
    {
      Profile newProfile = new Profile();
      newProfile.Category = "shorts";
      newProfile.Country = "sofia";
      newProfile.ProfileName = "anton";
      newProfile.Size = "43";

      XmlWorker xWorker = new XmlWorker();
      xWorker.AddXmlProfile(newProfile);

      // ---

      Profile newProfile1 = new Profile();
      newProfile1.Category = "shorts";
      newProfile1.Country = "sofia";
      newProfile1.ProfileName = "bernd";
      newProfile1.Size = "43";
      xWorker.AddXmlProfile(newProfile1);

      Profile newProfile2 = new Profile();
      newProfile2.Category = "shorts";
      newProfile2.Country = "sofia";
      newProfile2.ProfileName = "carlo";
      newProfile2.Size = "43";
      xWorker.AddXmlProfile(newProfile2);

      Profile newProfile3 = new Profile();
      newProfile3.Category = "shorts";
      newProfile3.Country = "sofia";
      newProfile3.ProfileName = "dario";
      newProfile3.Size = "43";
      xWorker.AddXmlProfile(newProfile3);

      GetProfiles();

    }

    /// <summary>
    /// Rows and templates are both cleared, then the templates are recreated before any row is
    /// added, because each row refers to a template by index.
    /// </summary>
    private void GetProfiles()
    {
      // clean up all existing items
      profilesList.DataRows.Clear();
      profilesList.Templates.Clear();

      // retrieve all xml profile files and add them to the list

      string[] xmlFiles = Directory.GetFiles(locationOfProfiles, "*.xml");

      // create templates

      CreateTemplatesForProfilesList();

      // -----------

      for (int i = 0; i < xmlFiles.Length; i++)
      {
        // GetFileName drops the folder, and the Substring below cuts the last four characters, the
        // ".xml" extension. For example, "x.xml" becomes "x".
        string fileName = Path.GetFileName(xmlFiles[i]);
       
        // remove extension

        fileName = fileName.Substring(0, (fileName.Length - 4));

        // create new row
       
        Row newRow = new Row();
        newRow.StringData = new string[]{fileName};

        // The count before adding is the new row's index. Rows 0, 2, 4 get template 0 ("Row") and
        // rows 1, 3, 5 get template 1 ("EvenRow").
        if (profilesList.DataRows.Count % 2 == 0)
        {
          newRow.TemplateIndex = 0;
        }
        else
        {
          newRow.TemplateIndex = 1;
        }

        // set selection template
        newRow.SelectedTemplateIndex = 2;

        // add new template to data rows

        profilesList.DataRows.Add(newRow);
      }
    }

    /// <summary>
    /// Nothing happens without an active row. On a successful delete, the list is rebuilt from the
    /// folder; on failure, a message is shown and the list is left as it was.
    /// </summary>
    private void btnDelete_Click(object sender, EventArgs e)
    {
      if (profilesList.ActiveRowIndex >= 0)
      {
        string profileName = profilesList.DataRows[profilesList.ActiveRowIndex].StringData[0];
       
        XmlWorker xWorker = new XmlWorker();

        if (xWorker.DeleteXmlProfile(profileName))
        {
          GetProfiles();
        }
        else
        {
          MessageBox.Show("The profile was not deleted!");
        }
      }
      
    }
    #endregion
	}
}
