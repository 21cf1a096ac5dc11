/*
 * Lets the user build a profile by moving member names between two Resco AdvancedList controls:
 * the left list starts with all nine names and the right list holds the chosen ones. The
 * constructor must run InitializeComponent before CreateTemplates, because templates are added to
 * list objects that InitializeComponent creates. It must run CreateTemplates before FillFullList,
 * because rows refer to templates by index 0, 1 and 2. The two arrow buttons move one row at a
 * time, and newProfileHash mirrors the names in the right list so a name cannot be added twice.
 */
namespace CrossConvert
{
    using System;
    using System.Collections;
    using System.Drawing;
    using System.Windows.Forms;
    using Resco.Controls;


    public class AddNewProfile : Form
    {
        private Button btnAdd;
        private AdvancedList fullProfileList;
        private AdvancedList newProfileList;
        private Button btnRemove;
        private string[] profileMembers;
        /// <summary>
        /// Keys and values are both the member name, so ContainsValue gives the same answer as a
        /// key test. It lets btnAdd_Click reject a name that is already chosen, which also keeps
        /// Hashtable.Add from throwing on a repeated key.
        /// </summary>
        private Hashtable newProfileHash;
        
        public AddNewProfile()
        {
            InitializeComponent();
            CreateTemplates();
            this.newProfileHash = new Hashtable();
            // The nine names shown in the left list at start, in this order.
            this.profileMembers = new string[] { "Profile name",
                                                 "Country",
                                                 "Size" ,
                                                 "Favourite mark" ,
                                                 "Company",
                                                 "Weight",
                                                 "Height",
                                                 "Age",
                                                 "Shoe size"
                                                };
            this.FillFullList();
            
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }
        
        #region InitializeComponent
        
        private void InitializeComponent()
        {
            this.fullProfileList = new AdvancedList();
            this.newProfileList = new AdvancedList();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnRemove = new System.Windows.Forms.Button();

            // 
            // fullProfileList
            //
            this.fullProfileList.Location = new System.Drawing.Point(0, 32);
            this.fullProfileList.Size = new System.Drawing.Size(96, 216);
            
            // 
            // newProfileList
            //
            this.newProfileList.Location = new System.Drawing.Point(144, 32);
            this.newProfileList.Size = new System.Drawing.Size(96, 216);
            
             // 
            // btnAdd
            //

            this.btnAdd.Font = new Font("Tahoma", 12F, FontStyle.Bold);
            this.btnAdd.Location = new System.Drawing.Point(96, 80);
            this.btnAdd.Size = new System.Drawing.Size(48, 40);
            this.btnAdd.Text = "-->";
            this.btnAdd.Click += new EventHandler(btnAdd_Click);

            //
            //btnRemove
            //

            this.btnRemove.Font = new Font("Tahoma", 12F, FontStyle.Bold);
            this.btnRemove.Location = new System.Drawing.Point(96, 144);
            this.btnRemove.Size = new System.Drawing.Size(48, 40);
            this.btnRemove.Text = "<--";
            this.btnRemove.Click += new EventHandler(btnRemove_Click);
            
            // 
            // AddNewProfile
            // 
            this.Controls.Add(this.btnRemove);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.newProfileList);
            this.Controls.Add(this.fullProfileList);
            this.Text = "AddNewProfile";
        }

        #endregion

        #region CreateTemplates

        /// <summary>
        /// Builds three row templates and adds the same three objects to both lists, so a template
        /// index means the same look in each list. Index 0 is a bordered normal row, 1 an
        /// unbordered normal row and 2 the selected row. Templates 0 and 1 both use
        /// EvenItemBackColor, so they differ only by the border.
        /// </summary>
        private void CreateTemplates()
        {
            RowTemplate rt = new RowTemplate();
            TextCell tcell = new TextCell();
            tcell.BackColor =  AdvListConfig.EvenItemBackColor;
            tcell.Bounds = new Rectangle(0, 0, 96, 20);
            tcell.ForeColor = AdvListConfig.ItemForeColor;
            tcell.TextFont = AdvListConfig.ItemFont;
            tcell.Border = BorderType.SingleLine;
            rt.CellTemplates.Add(tcell);
            rt.Height = 20;

            RowTemplate rt2 = new RowTemplate();
            TextCell tcell2 = new TextCell();
            tcell2.BackColor = AdvListConfig.EvenItemBackColor;
            tcell2.Bounds = new Rectangle(0, 0, 96, 20);
            tcell2.ForeColor = AdvListConfig.ItemForeColor;
            tcell2.TextFont = AdvListConfig.ItemFont;
            rt2.CellTemplates.Add(tcell2);
            rt2.Height = 20;

            RowTemplate rt3 = new RowTemplate();
            TextCell tcell3 = new TextCell();
            tcell3.BackColor = AdvListConfig.SelectedItemBackColor;
            tcell3.Bounds = new Rectangle(0, 0, 96, 20);
            tcell3.ForeColor = AdvListConfig.SelectedItemForeColor;
            tcell3.TextFont = AdvListConfig.ItemFont;
            rt3.CellTemplates.Add(tcell3);
            rt3.Height = 20;

            fullProfileList.Templates.Add(rt);
            fullProfileList.Templates.Add(rt2);
            fullProfileList.Templates.Add(rt3);

            newProfileList.Templates.Add(rt);
            newProfileList.Templates.Add(rt2);
            newProfileList.Templates.Add(rt3);
        }
        #endregion

        #region FillFullList

        /// <summary>
        /// Adds one row per member name and picks template 0 or 1 from the row count before the
        /// add. The nine rows therefore get 0, 1, 0, 1, and so on, and the ninth name gets 0.
        /// </summary>
        private void FillFullList()
        {
            for (int i = 0; i < profileMembers.Length; i++)
            {
                Row r = new Row();
                r.StringData = new string[] { profileMembers[i] };
                if (fullProfileList.DataRows.Count % 2 == 0)
                {
                    r.TemplateIndex = 0;
                }
                else
                {
                    r.TemplateIndex = 1;
                }

                r.SelectedTemplateIndex = 2;
                fullProfileList.DataRows.Add(r);
            }
        }
        #endregion

        #region HandleEvents

        /// <summary>
        /// Moves the active left-hand name to the end of the right list; when no row is active the
        /// index is below zero and nothing happens.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            if (fullProfileList.ActiveRowIndex >= 0)
            {
                string el = fullProfileList.DataRows[fullProfileList.ActiveRowIndex].StringData[0];
                
                if (!newProfileHash.ContainsValue(el))
                {
                    Row r = new Row();
                    r.StringData = new string[] { el };

                    // Same parity rule as FillFullList, counted on the right list: with two rows
                    // already there, the new row gets template 0.
                    if (newProfileList.DataRows.Count % 2 == 0)
                    {
                        r.TemplateIndex = 0;
                    }
                    else
                    {
                        r.TemplateIndex = 1;
                    }
                    r.SelectedTemplateIndex = 2;

                    newProfileList.DataRows.Add(r);
                    newProfileHash.Add(el, el);
                    // The row leaves the left list only after its name has been recorded in the
                    // hash, so the hash and the right list stay in step.
                    fullProfileList.DataRows.Remove(fullProfileList.SelectedRow);
                }
            }
        }

        /// <summary>
        /// Moves the active right-hand name to the end of the left list, not back to its starting
        /// place, and drops it from the hash so it can be added again later.
        /// </summary>
        private void btnRemove_Click(object sender, EventArgs e)
        {
            if (newProfileList.ActiveRowIndex >=0)
            {
                string val = newProfileList.DataRows[newProfileList.ActiveRowIndex].StringData[0];

                Row r = new Row();
                r.StringData = new string[] { val };

                if (fullProfileList.DataRows.Count % 2 == 0)
                {
                    r.TemplateIndex = 0;
                }
                else
                {
                    r.TemplateIndex = 1;
                }
                r.SelectedTemplateIndex = 2;

                fullProfileList.DataRows.Add(r);
                // Must run before the row is removed, because it reads the name from the active
                // row again.
                newProfileHash.Remove(newProfileList.DataRows[newProfileList.ActiveRowIndex].StringData[0]);
                newProfileList.DataRows.Remove(newProfileList.SelectedRow);
            }
            

            
        }




        #endregion
        
    }
}
