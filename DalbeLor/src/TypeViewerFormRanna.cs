using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using IntelliCAD.ApplicationServices;
using IntelliCAD.Runtime;
using IntelliCAD.Colors;
using IntelliCAD.DatabaseServices;
using Application = IntelliCAD.ApplicationServices.Core.Application;
using System.IO;
using System.Globalization;
using IxdeRoELCsBrxMgd;
using iutility;
namespace DalbeLor
{
    public partial class TypeViewerFormRanna : UserControl
    {

        #region Private variables
        public string PaletteType{ get; set; }
        private static int brh;
        private static TypeViewerFormRanna _view;
        public Label[] labls = new Label[0];
        #endregion
        int LastCol;
        string LastSort;

        public TypeViewerFormRanna()
        {
            InitializeComponent();
            // The last constructed palette becomes the instance returned by getInstance.
            _view = this;
        }
        public TypeViewerFormRanna(string caption)
            : this()
        {
            PaletteType = caption;
            // The shared ränna list is created once and then kept across palette instances.
            if (GblVal.listsizesranna2d == null)
            {
                GblVal.listsizesranna2d = new List<ComponentItem>();
            }
            LadderGroupBox.Visible = true;
            ladderModeGroup.Visible = true;
            radioButton2D.Checked = true;
            radioButton2D.Text = "Ränna - 2D";
            radioButton3D.Text = "Ränna - 3D";
            LadderGroupBox.Visible = true;
            ladderModeGroup.Visible = true;

        }
        public void SetObjectText(string text)
        {
        }
        #region Public Static Functions
        public static TypeViewerFormRanna getInstance()
        {
            return _view;
        }
        #endregion
        #region Public Functions
        /// <summary>
        /// Adds 2D sizes to the stege or ränna list chosen by type, skipping duplicates (compared
        /// case-insensitively), then refreshes the list view.
        /// </summary>
        public void AddItemsLv(List<string> lstsizes,string type)
        {
            int count = lstsizes.Count;
            for (int i = 0; i < count; i++)
            {

                string drawmode = lstsizes[i].Split(':')[2];
                List<ComponentItem> listsizes = null;
                if (type.ToLower() == "stege")
                {
                    listsizes =GblVal.listsizes2d;
                }
                else if (type.ToLower() == "ränna")
                {
                    listsizes = GblVal.listsizesranna2d;

                }
                if (drawmode.ToLower() == "2d")
                {
                    // An incoming string already present verbatim is skipped; otherwise it is
                    // normalised and checked again so "4.0x5" and "4x5" count as the same size.
                    ComponentItem bcItem = listsizes.Where(v => v.ItemString.ToLower() == (lstsizes[i].ToLower())).FirstOrDefault();
                    if (bcItem == null)
                    {
                        #region nytt
                        string[] splitdim = lstsizes[i].Split(':')[0].Split('x');
                        //4x5, 10x8
                        string splitdim0 = splitdim[0].Contains(".") ? splitdim[0].Trim().TrimEnd('0').TrimEnd('.') : splitdim[0];
                        string splitdim1 = splitdim[1].Contains(".") ? splitdim[1].Trim().TrimEnd('0').TrimEnd('.') : splitdim[1];
                        // ItemString keeps the layout size:position:drawmode:description; the
                        // first three fields are assumed present, and an input with fewer than
                        // four colon parts throws.
                        string assemble = splitdim0 + "x" + splitdim1 + ":"
                            + lstsizes[i].Split(':')[1] + ":"
                            + lstsizes[i].Split(':')[2] + ":"
                            + lstsizes[i].Split(':')[3];

                        ComponentItem found = listsizes.Where(item => item.ItemString.ToLower() == assemble.ToLower()).FirstOrDefault();
                        ComponentItem newItem = new ComponentItem()
                        {
                            Dimension = splitdim0 + "x" + splitdim1,//0
                            Alignment = lstsizes[i].Split(':')[1],//1
                            DrawMode = lstsizes[i].Split(':')[2],//2 ex 4x5:position:2d
                            Beskrivning=lstsizes[i].Split(':')[3],
                            ItemString = assemble// 4x5:position:2d:desc
                        };
                        if (found == null)
                        {
                            // New items go to the end: their sequence number is one past the
                            // current count.
                            newItem.SequenceNumber = listsizes.Count + 1;
                            listsizes.Add(newItem);
                        }
                        #endregion
                    }
                }
                if (drawmode.ToLower() == "2d")
                {
                    if (type.ToLower() == "stege")
                    {
                        GblVal.listsizes2d = listsizes;
                    }
                    else if (type.ToLower() == "ränna")
                    {
                        GblVal.listsizesranna2d = listsizes;

                    }
                }


            }
            LoadItems();
        }
        /// <summary>
        /// Same parsing as AddItemsLv but appends every 2D entry without a duplicate check, so the
        /// same size can appear more than once.
        /// </summary>
        public void AddItemsLvMod(List<string> lstsizes, string type)
        {
            int count = lstsizes.Count;
            for (int i = 0; i < count; i++)
            {

                string drawmode = lstsizes[i].Split(':')[2];
                List<ComponentItem> listsizes = null;
                if (type.ToLower() == "stege")
                {
                    listsizes = GblVal.listsizes2d;
                }
                else if (type.ToLower() == "ränna")
                {
                    listsizes =GblVal.listsizesranna2d;

                }
                if (drawmode.ToLower() == "2d")
                {
                    #region nytt
                    string[] splitdim = lstsizes[i].Split(':')[0].Split('x');
                    //4x5, 10x8
                    string splitdim0 = splitdim[0].Contains(".") ? splitdim[0].Trim().TrimEnd('0').TrimEnd('.') : splitdim[0];
                    string splitdim1 = splitdim[1].Contains(".") ? splitdim[1].Trim().TrimEnd('0').TrimEnd('.') : splitdim[1];
                    string assemble = splitdim0 + "x" + splitdim1 + ":"
                        + lstsizes[i].Split(':')[1] + ":"
                        + lstsizes[i].Split(':')[2] + ":"
                        + lstsizes[i].Split(':')[3];

                    ComponentItem newItem = new ComponentItem()
                    {
                        Dimension = splitdim0 + "x" + splitdim1,//0
                        Alignment = lstsizes[i].Split(':')[1],//1
                        DrawMode = lstsizes[i].Split(':')[2],//2 ex 4x5:position:2d
                        Beskrivning = lstsizes[i].Split(':')[3],
                        ItemString = assemble// 4x5:position:2d:desc
                    };
                    newItem.SequenceNumber = listsizes.Count + 1;
                    listsizes.Add(newItem);
                    #endregion
                }
                if (drawmode.ToLower() == "2d")
                {
                    if (type.ToLower() == "stege")
                    {
                        GblVal.listsizes2d = listsizes;
                    }
                    else if (type.ToLower() == "ränna")
                    {
                        GblVal.listsizesranna2d = listsizes;

                    }
                }


            }
            LoadItemsMod();
        }
        /// <summary>
        /// Same as AddItemsLv(list, type) with the target list picked from PaletteType.
        /// </summary>
        public void AddItemsLv(List<string> lstsizes)
        {
            int count = lstsizes.Count;
            for (int i = 0; i < count; i++)
            {

                string drawmode = lstsizes[i].Split(':')[2];
                List<ComponentItem> listsizes = null;
                if (PaletteType.ToLower() == "stege")
                {
                    listsizes = GblVal.listsizes2d;
                }
                else if (PaletteType.ToLower() == "ränna")
                {
                    listsizes = GblVal.listsizesranna2d;

                }
                if (drawmode.ToLower() == "2d")
                {
                    ComponentItem bcItem = listsizes.Where(v => v.ItemString.ToLower() == (lstsizes[i].ToLower())).FirstOrDefault();
                    if (bcItem == null)
                    {
                        #region nytt
                        string[] splitdim = lstsizes[i].Split(':')[0].Split('x');
                        //4x5, 10x8
                        string splitdim0 = splitdim[0].Contains(".") ? splitdim[0].Trim().TrimEnd('0').TrimEnd('.') : splitdim[0];
                        string splitdim1 = splitdim[1].Contains(".") ? splitdim[1].Trim().TrimEnd('0').TrimEnd('.') : splitdim[1];
                        string assemble = splitdim0 + "x" + splitdim1 + ":"
                            + lstsizes[i].Split(':')[1] + ":"
                            + lstsizes[i].Split(':')[2] + ":"
                            + lstsizes[i].Split(':')[3];

                        ComponentItem found = listsizes.Where(item => item.ItemString.ToLower() == assemble.ToLower()).FirstOrDefault();
                        ComponentItem newItem = new ComponentItem()
                        {
                            Dimension = splitdim0 + "x" + splitdim1,//0
                            Alignment = lstsizes[i].Split(':')[1],//1
                            DrawMode = lstsizes[i].Split(':')[2],//2 ex 4x5:position:2d
                            Beskrivning = lstsizes[i].Split(':')[3],
                            ItemString = assemble// 4x5:position:2d:desc
                        };
                        if (found == null)
                        {
                            newItem.SequenceNumber = listsizes.Count + 1;
                            listsizes.Add(newItem); 
                        }
                        #endregion
                    }
                }
                if (drawmode.ToLower() == "2d")
                {
                    if (PaletteType.ToLower() == "stege")
                    {
                        GblVal.listsizes2d = listsizes;
                    }
                    else if (PaletteType.ToLower() == "ränna")
                    {
                        GblVal.listsizesranna2d = listsizes;
                       
                    }
                }


            }
            LoadItems();
        }
        /// <summary>
        /// Same as AddItemsLvMod(list, type) with the target list picked from PaletteType.
        /// </summary>
        public void AddItemsLvMod(List<string> lstsizes)
        {
            int count = lstsizes.Count;
            for (int i = 0; i < count; i++)
            {

                string drawmode = lstsizes[i].Split(':')[2];
                List<ComponentItem> listsizes = null;
                if (PaletteType.ToLower() == "stege")
                {
                    listsizes = GblVal.listsizes2d;
                }
                else if (PaletteType.ToLower() == "ränna")
                {
                    listsizes = GblVal.listsizesranna2d;

                }
                if (drawmode.ToLower() == "2d")
                {
                    #region nytt
                    string[] splitdim = lstsizes[i].Split(':')[0].Split('x');
                    //4x5, 10x8
                    string splitdim0 = splitdim[0].Contains(".") ? splitdim[0].Trim().TrimEnd('0').TrimEnd('.') : splitdim[0];
                    string splitdim1 = splitdim[1].Contains(".") ? splitdim[1].Trim().TrimEnd('0').TrimEnd('.') : splitdim[1];
                    string assemble = splitdim0 + "x" + splitdim1 + ":"
                        + lstsizes[i].Split(':')[1] + ":"
                        + lstsizes[i].Split(':')[2] + ":"
                        + lstsizes[i].Split(':')[3];

                    ComponentItem newItem = new ComponentItem()
                    {
                        Dimension = splitdim0 + "x" + splitdim1,//0
                        Alignment = lstsizes[i].Split(':')[1],//1
                        DrawMode = lstsizes[i].Split(':')[2],//2 ex 4x5:position:2d
                        Beskrivning = lstsizes[i].Split(':')[3],
                        ItemString = assemble// 4x5:position:2d:desc
                    };
                    newItem.SequenceNumber = listsizes.Count + 1;
                    listsizes.Add(newItem);
                    #endregion
                }
                if (drawmode.ToLower() == "2d")
                {
                    if (PaletteType.ToLower() == "stege")
                    {
                        GblVal.listsizes2d = listsizes;
                    }
                    else if (PaletteType.ToLower() == "ränna")
                    {
                        GblVal.listsizesranna2d = listsizes;

                    }
                }


            }
            LoadItemsMod();
        }

        /// <summary>
        /// Refills the list view from the stored list in SequenceNumber order; when 3D is chosen
        /// the list is empty.
        /// </summary>
        public void LoadItems()
        {
            listSizes.Visible = true;
            listSizes.Items.Clear();
            List<ComponentItem> x = new List<ComponentItem>();
            if (radioButton2D.Checked)
            {
                if (PaletteType.ToLower() == "stege")
                {
                    x = GblVal.listsizes2d;
                }
                else if (PaletteType.ToLower() == "ränna")
                {
                    x = GblVal.listsizesranna2d;

                }

            }
            int count = x.Count;
            List<ComponentItem> tmplist = x.OrderBy(v => v.SequenceNumber).ToList();
            x = tmplist;
            for (int i = 0; i < count; i++)
            {
                string dim = x[i].ItemString.Split(':')[0];
                // Field 1 of ItemString is the position; the description column is filled only
                // when exactly four fields exist.
                string desc = x[i].ItemString.Split(':')[1]; ;
                string typedesc = string.Empty;
                string beskrivning = string.Empty;
                if (x[i].ItemString.Split(':').Length == 4)
                {
                    beskrivning = x[i].ItemString.Split(':').Last();
                }
                Guid id = x[i].Id;
                ListViewItem li = null;
                if (String.IsNullOrEmpty(typedesc))
                {
                    // The serial column is the running row count, so it always shows 1..n
                    // regardless of SequenceNumber gaps.
                    li = new ListViewItem(new string[] 
					{
						(listSizes.Items.Count + 1).ToString(),
						dim+TypeViewerFormStege.GetNumberOfItems(this.listSizes,dim, desc, beskrivning),
						desc,
                        beskrivning
					}
                    );
                }
                else
                {
                    li=new ListViewItem(new string[] 
					{
						(listSizes.Items.Count + 1).ToString(),
						dim+TypeViewerFormStege.GetNumberOfItems(this.listSizes,dim, desc+"-"+typedesc, beskrivning),
						desc+"-"+typedesc,
                        beskrivning
					}
                    );
                }
                // The item's Guid is kept in Tag; delete, modify, reorder and sort all find the
                // stored item through it.
                li.Tag = id;
                listSizes.Items.Add(li);
            }
        }
        /// <summary>
        /// Same body as LoadItems; both refill the view from the stored list in sequence order.
        /// </summary>
        public void LoadItemsMod()
        {
            listSizes.Visible = true;
            listSizes.Items.Clear();
            List<ComponentItem> x = new List<ComponentItem>();
            if (radioButton2D.Checked)
            {
                if (PaletteType.ToLower() == "stege")
                {
                    x = GblVal.listsizes2d;
                }
                else if (PaletteType.ToLower() == "ränna")
                {
                    x = GblVal.listsizesranna2d;

                }

            }
            int count = x.Count;
            List<ComponentItem> tmplist = x.OrderBy(v => v.SequenceNumber).ToList();
            x = tmplist;
            for (int i = 0; i < count; i++)
            {
                string dim = x[i].ItemString.Split(':')[0];
                string desc = x[i].ItemString.Split(':')[1]; ;
                string typedesc = string.Empty;
                string beskrivning = string.Empty;
                if (x[i].ItemString.Split(':').Length == 4)
                {
                    beskrivning = x[i].ItemString.Split(':').Last();
                }
                Guid id = x[i].Id;
                ListViewItem li = null;
                if (String.IsNullOrEmpty(typedesc))
                {
                    li = new ListViewItem(new string[] 
					{
						(listSizes.Items.Count + 1).ToString(),
						dim+TypeViewerFormStege.GetNumberOfItems(this.listSizes,dim, desc, beskrivning),
						desc,
                        beskrivning
					}
                    );
                }
                else
                {
                    li=new ListViewItem(new string[] 
					{
						(listSizes.Items.Count + 1).ToString(),
						dim+TypeViewerFormStege.GetNumberOfItems(this.listSizes,dim, desc+"-"+typedesc, beskrivning),
						desc+"-"+typedesc,
                        beskrivning
					}
                    );
                }
                li.Tag = id;
                listSizes.Items.Add(li);
            }
        }

        private void ListSizes_ItemActivate(object sender, EventArgs e)
        {
        }

        private void butns_Click(object sender, EventArgs e)
        {
        }

        private void closeButton_Click(object sender, EventArgs e)
        {
        }
        #endregion

        private void radioButton2D_CheckedChanged(object sender, EventArgs e)
        {

            if (this.radioButton2D.Checked)
            {

                pictureBox2D.Visible = true;
                pictureBox3D.Visible = false;
                // Re-adding the list's own strings only brings in entries whose normalised form
                // differs, then the view is rebuilt.
                if (GblVal.listsizesranna2d.Count != 0)
                {
                    AddItemsLv(GblVal.listsizesranna2d.Select(v => v.ItemString).ToList());
                }
                this.LoadItems();
            }
        }

        private void radioButton3D_CheckedChanged(object sender, EventArgs e)
        {

            if (this.radioButton3D.Checked)
            {
                pictureBox3D.Visible = false;
                pictureBox2D.Visible = false;
            }
        }

        private void TypeViewerForm_Load(object sender, EventArgs e)
        {
            TypeViewerForm_Load();
        }
        public void TypeViewerForm_Load()
        {
       
            {
                if (this.radioButton2D.Checked)
                {
                    pictureBox2D.Visible = true;
                    pictureBox3D.Visible = false;
                    if (GblVal.listsizesranna2d.Count != 0)
                    {
                        AddItemsLv(GblVal.listsizesranna2d.Select(v => v.ItemString).ToList());
                    }
                    this.LoadItems();
                    ladderModeGroup.Visible = true;
                    LadderGroupBox.Visible = true;
                }
            }

            // Centres the 2D radio button horizontally over its picture.
            this.radioButton2D.Location = new System.Drawing.Point(pictureBox2D.Location.X + (pictureBox2D.Width - radioButton2D.Width) / 2, this.radioButton2D.Location.Y);

            this.radioButton3D.Visible = false;
        }

        private void toolStripMenuItemDelete_Click(object sender, EventArgs e)
        {
            // Two escape characters cancel whatever command is running in the drawing before the
            // palette acts.
            Application.DocumentManager.MdiActiveDocument.SendStringToExecute("\u001B\u001B", true, false, false);
            if (PaletteType.ToLower() == "stege" || PaletteType.ToLower() == "ränna")
            {
                if (listSizes.CheckedItems.Count == 0)
                {
                    MessageBox.Show("Välj detalj att radera");
                }
                else
                {
                    Systeminstallningen sg = new Systeminstallningen();
                    DialogResult dlgRes = sg.ShowDialog();
                    // Only a Yes answer in the confirmation dialog goes on to delete; No, or
                    // closing the dialog, cancels.
                    if (dlgRes != DialogResult.Yes)
                    {
                        sg.Close();
                    }
                    else
                    {
                        List<ComponentItem> list = new List<ComponentItem>();
                        list = GblVal.listsizesranna2d;
                        foreach (ListViewItem item in listSizes.CheckedItems)
                        {

                            if (radioButton2D.Checked)
                            {
                                string matchingString = item.GetSubItemFirst().ToLower() + ":" + item.SubItems[2].Text.ToLower() + ":2d:" + item.SubItems[3].Text.ToLower();
                                // Checked rows are matched to stored items by the Guid in Tag, so
                                // rows with identical text are still told apart.
                                ComponentItem Item = list.Where(v => v.Id == (Guid)item.Tag).FirstOrDefault();

                                list.Remove(Item);
                            }
                        }
                        GblVal.listsizesranna2d = list;
                        LoadItems();
                    }
                }
            }
        }

        private void executeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Application.DocumentManager.MdiActiveDocument.SendStringToExecute("\u001B\u001B", true, false, false);

            if (sender == null) return;
            execute();
        }

        private void execute()
        {
            Application.DocumentManager.MdiActiveDocument.SendStringToExecute("\u001B\u001B", true, false, false);
            if (listSizes.SelectedItems.Count == 0)
            {
                MessageBox.Show("Välj detalj att utföra");
            }
            else
            {

                if (listSizes.SelectedItems.Count == 0) return;

                // The size column must hold "widthxscale"; a value without 'x' makes the dim[1]
                // read below throw.
                string[] dim = listSizes.SelectedItems[0].GetSubItemFirst().Split('x');
                string position = listSizes.SelectedItems[0].SubItems[2].Text;

                // Backslash is doubled before quotes are escaped; reversing the order would double
                // the backslashes added for the quotes.
                string beskrivning = listSizes.SelectedItems[0].SubItems[3].Text.Replace("\\", "\\\\").Replace("\"", "\\\"");

                string drawmode = radioButton2D.Checked ? "2D" : "3D";
                string sizetype = string.Empty;
                if (drawmode == "3D")
                {
                    sizetype =listSizes.SelectedItems[0].SubItems[2].Text.Split('-')[1];
                }


                var v = dim[0];
                var v2 = dim[1];
                String v3 = string.Empty;
                string v4 = string.Empty;
                if (radioButton3D.Checked)
                {
                    v3 = dim[2];
                    v4 = "\"" + sizetype.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";
                }
                else
                {
                    // In 2D the third dimension is sent as 0 and the type argument as the Lisp
                    // nil.
                    v3 = "0";
                    v4 = "nil";
                }
                string type = string.Empty;

                type = "Ranna";
                // Position text becomes part of a command name, so Swedish letters are folded:
                // "höger" becomes "Hoger", "vänster" becomes "Vanster".
                string positionName = radioButton2D.Checked
                    ? position.ToLower().Replace("höger", "Hoger").Replace("vänster", "Vanster")
                    : position.Split('-')[0].ToLower().Replace("höger", "Hoger").Replace("vänster", "Vanster");
                // Dimensions and position go into the command text unquoted, so they are rejected
                // unless each number parses and the position is free of whitespace, control
                // characters and Lisp delimiters.
                if (!IsNumber(v) || !IsNumber(v2) || !IsNumber(v3) || !IsSymbolPart(positionName))
                {
                    MessageBox.Show("Ogiltig dimension eller position");
                    return;
                }
                // The command is assembled as a Lisp call, so every value spliced in must keep the
                // expression well-formed; the description is escaped for backslash and quote, the
                // numbers and position name are checked just above.
                Application.DocumentManager.MdiActiveDocument.SendStringToExecute("(c:EL_" + type + "_" + positionName + "_arg \"" + drawmode + "\" " + v + " " + v2 + " " + v3 + " " + v4 + " \"" + beskrivning + "\") ", true, false, false);
            }

        }

        /// <summary>
        /// True only for non-blank text that parses as a double under invariant culture, so "2.5"
        /// passes and "2,5" fails regardless of the user's locale.
        /// </summary>
        private static bool IsNumber(string value)
        {
            double d;
            return value != null && value.Trim().Length != 0
                && double.TryParse(value.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out d);
        }

        /// <summary>
        /// Accepts a non-empty name with no whitespace, control character or any of ( ) " ' ; | ` \
        /// so it can sit inside a command symbol.
        /// </summary>
        private static bool IsSymbolPart(string value)
        {
            if (string.IsNullOrEmpty(value)) return false;
            foreach (char c in value)
            {
                if (char.IsWhiteSpace(c) || char.IsControl(c) || "()\"';|`\\".IndexOf(c) >= 0) return false;
            }
            return true;
        }

        private void pictureBox2D_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// OK adds the entered size only if it is new; Retry appends it even when it already
        /// exists.
        /// </summary>
        private void toolStripMenuItemAddManual_Click(object sender, EventArgs e)
        {
            Application.DocumentManager.MdiActiveDocument.SendStringToExecute("\u001B\u001B", true, false, false);
            using (frmAddManual addManual = new frmAddManual())
            {
                addManual.button1.Visible = false;
                addManual.Text = "Ange Ränna Parametrar";
                addManual.lblWidth.Text = "Ränna Bredd";
                addManual.lblScale.Text = "Ränna Skala";
                addManual.lblJustification.Text = "Ränna Position";
                addManual.txtLadderUserText.Text = "Ränna Beskrivning";
                addManual.txtLadderUserText.Text = string.Empty;
                DialogResult dlg = addManual.ShowDialog();
                if (dlg == DialogResult.OK)
                {
                    string ladderWidth = addManual.txtLadderWidth.Text;
                    string ladderScale = addManual.txtLadderScale.Text;
                    string ladderBeskrivning = addManual.txtLadderUserText.Text;
                    string eDrawMode = string.Empty;
                    string eJustification = string.Empty;
                    string eString = string.Empty;
                    eDrawMode = "2D";
                    eJustification = addManual.cmbJustification.Text;

                    // Width and scale get the same trailing-zero trimming as imported sizes so
                    // duplicates are recognised.
                    eString = (ladderWidth.Contains(".") ? ladderWidth.Trim().TrimEnd('0').TrimEnd('.') : ladderWidth) + "x" + (ladderScale.Contains(".") ? ladderScale.Trim().TrimEnd('0').TrimEnd('.') : ladderScale) + ":" + eJustification + ":" + eDrawMode;
                    AddItemsLv(new List<string>() { eString + ":" + ladderBeskrivning });
                }
                else if (dlg == DialogResult.Retry)
                {
                    string ladderWidth = addManual.txtLadderWidth.Text;
                    string ladderScale = addManual.txtLadderScale.Text;
                    string ladderBeskrivning = addManual.txtLadderUserText.Text;
                    string eDrawMode = string.Empty;
                    string eJustification = string.Empty;
                    string eString = string.Empty;
                    eDrawMode = "2D";
                    eJustification = addManual.cmbJustification.Text;

                    eString = (ladderWidth.Contains(".") ? ladderWidth.Trim().TrimEnd('0').TrimEnd('.') : ladderWidth) + "x" + (ladderScale.Contains(".") ? ladderScale.Trim().TrimEnd('0').TrimEnd('.') : ladderScale) + ":" + eJustification + ":" + eDrawMode;
                    AddItemsLvMod(new List<string>() { eString + ":" + ladderBeskrivning });
                

                }
            }
        }

        private void toolStripMenuItemAddFromDrawing_Click(object sender, EventArgs e)
        {
            Application.DocumentManager.MdiActiveDocument.SendStringToExecute("\u001B\u001B", true, false, false);
            // Picking a size from the drawing is done by a Lisp command; the list is filled back
            // through this palette's add methods.
            Application.DocumentManager.MdiActiveDocument.SendStringToExecute("(addsizefromdrawingranna) ", true, false, false);
        }

        private void toolStripMenuItemModify_Click(object sender, EventArgs e)
        {
            Application.DocumentManager.MdiActiveDocument.SendStringToExecute("\u001B\u001B", true, false, false);
            if (listSizes.SelectedItems.Count == 0)
            {
                MessageBox.Show("Välj objekt att redigera");
                return;
            }
            using (frmAddManual addManual = new frmAddManual())
            {
                addManual.Text = "Ange Ränna Parametrar";
                addManual.lblWidth.Text = "Ränna Bredd";
                addManual.lblScale.Text = "Ränna Skala";
                addManual.lblJustification.Text = "Ränna Position";
                addManual.txtLadderUserText.Text = "Ränna Beskrivning";
                ListViewItem item = listSizes.SelectedItems[0];

                addManual.txtLadderWidth.Text = (item.GetSubItemFirst().Split('x')[0]).Trim();
                addManual.txtLadderScale.Text = (item.GetSubItemFirst().Split('x')[1]).Trim();
                if (radioButton2D.Checked)
                {
                    addManual.cmbJustification.Text = (item.SubItems[2].Text).Trim();

                }
                else
                {
                    addManual.cmbJustification.Text = (item.SubItems[2].Text.Split('-')[0]).Trim();

                }
                if (item.SubItems.Count == 4) addManual.txtLadderUserText.Text = item.SubItems[3].Text; else addManual.txtLadderUserText.Text = string.Empty;
                DialogResult dlg = addManual.ShowDialog();
                if (dlg == DialogResult.OK)
                {
                    string ladderWidth = addManual.txtLadderWidth.Text;
                    string ladderScale = addManual.txtLadderScale.Text;
                    string ladderJustification = addManual.cmbJustification.Text;
                    string ladderBeskrivning = addManual.txtLadderUserText.Text;
                    string eDrawMode = string.Empty;
                    string eString = string.Empty;
                    List<ComponentItem> list = new List<ComponentItem>();
                    list = GblVal.listsizesranna2d;
                    eDrawMode = "2D";
                    eString = (ladderWidth.Contains(".") ? ladderWidth.Trim().TrimEnd('0').TrimEnd('.') : ladderWidth) + "x" + (ladderScale.Contains(".") ? ladderScale.Trim().TrimEnd('0').TrimEnd('.') : ladderScale) + ":" + ladderJustification + ":" + eDrawMode;
                    string matchingString = item.GetSubItemFirst().ToLower() + ":" + item.SubItems[2].Text.ToLower() + ":2d:" + item.SubItems[3].Text.ToLower();
                    // The row's Guid locates the stored item and its index so the fields can be
                    // updated in place.
                    var Item = list.Select((v, index) => new { Item = v, Index = index, Id = v.Id }).Where(v1 => v1.Id == (Guid)item.Tag).FirstOrDefault();

                    // The edited item keeps its Id and SequenceNumber, so its place in the list
                    // does not change.
                    list[Item.Index].ItemString = eString + ":" + ladderBeskrivning;
                    list[Item.Index].Dimension = (ladderWidth.Contains(".") ? ladderWidth.Trim().TrimEnd('0').TrimEnd('.') : ladderWidth) + "x" + (ladderScale.Contains(".") ? ladderScale.Trim().TrimEnd('0').TrimEnd('.') : ladderScale);
                    list[Item.Index].Alignment = ladderJustification;
                    list[Item.Index].Beskrivning = ladderBeskrivning;
                    list[Item.Index].DrawMode = eDrawMode;
                    GblVal.listsizesranna2d = list;
                    LoadItems();
                }
                else if (dlg == DialogResult.Retry)
                {
                    string ladderWidth = addManual.txtLadderWidth.Text;
                    string ladderScale = addManual.txtLadderScale.Text;
                    string ladderBeskrivning = addManual.txtLadderUserText.Text;
                    string ladderJustification = string.Empty;
                    string eString = string.Empty;
                    string eDrawMode = "2D";
                    ladderJustification = addManual.cmbJustification.Text;

                    eString = (ladderWidth.Contains(".") ? ladderWidth.Trim().TrimEnd('0').TrimEnd('.') : ladderWidth) + "x" + (ladderScale.Contains(".") ? ladderScale.Trim().TrimEnd('0').TrimEnd('.') : ladderScale) + ":" + ladderJustification + ":" + eDrawMode;
                    AddItemsLvMod(new List<string>() { eString + ":" + ladderBeskrivning });


                }
            }
        }

        private void listSizes_DoubleClick(object sender, EventArgs e)
        {
            execute();
        }

        private void exportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Application.DocumentManager.MdiActiveDocument.SendStringToExecute("\u001B\u001B", true, false, false);
            export();
        }

        private void export()
        {
            // The export dialog is shown if either the stege or the ränna list has entries.
            if (GblVal.listsizes2d.Count == 0 && GblVal.listsizesranna2d.Count == 0)
            {
                MessageBox.Show("Ingen detalj vald för export");
                return;
            }
            else
            {
                using (Form1 f1 = new Form1())
                {
                    if (f1.ShowDialog() == DialogResult.OK)
                    {
                        if (f1.listToExport.CheckedItems.Count == 0)
                        {
                            MessageBox.Show("Ingen detalj vald för export");
                            return;
                        }
                        SaveFileDialog saveFileDialog1 = new SaveFileDialog();
                        saveFileDialog1.Title = "Export sizes";
                        saveFileDialog1.Filter = "*.xml|*.xml";
                        saveFileDialog1.DefaultExt = "xml";
                        string fileToSave = string.Empty;
                        if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                        {
                            fileToSave = saveFileDialog1.FileName;
                        }
                        else
                        {
                            return;
                        }
                        FileInfo info = new FileInfo(fileToSave);
                        List<string> listFileName = new List<string>();
                        for (int i = 0; i < f1.listToExport.Items.Count; i++)
                        {

                            if (f1.listToExport.GetItemChecked(i))
                            {
                                string itemSz = f1.listToExport.GetItemText(f1.listToExport.Items[i]);
                                listFileName.Add(itemSz);
                                if (itemSz.ToLower() == "stege 2d")
                                {
                                    Cursor = Cursors.WaitCursor;
                                    string file2DStege = info.Directory.FullName + "\\" + info.Name.Split('.')[0] + "_stege2d.xml";
                                     try
                                    {

                                        Component3D Comp = new Component3D();
                                        Comp.List = GblVal.listsizes2d.Select(v => v.ItemString).ToList();
                                        Comp.Drawmode = "2d";
                                        Comp.ComponentType = "stege";
                                        Cursor = Cursors.Arrow;
                                    }
                                    catch (Exception e3)
                                    {
                                        Cursor = Cursors.Arrow;
                                        MessageBox.Show("Exportej utförd. " + e3.Message + " " + e3.StackTrace);
                                        continue;
                                    }

                                }

                                else if (itemSz.ToLower() == "ränna 2d")
                                {
                                    Cursor = Cursors.WaitCursor;
                                    string file2DRanna = info.Directory.FullName + "\\" + info.Name.Split('.')[0] + "_ränna2d.xml";
                                    try
                                    {

                                        Component3D Comp = new Component3D();
                                        Comp.List = GblVal.listsizesranna2d.Select(v => v.ItemString).ToList();
                                        Comp.Drawmode = "2d";
                                        Comp.ComponentType = "ranna";
                                        Cursor = Cursors.Arrow;
                                    }
                                    catch (Exception e5)
                                    {
                                        Cursor = Cursors.Arrow;
                                        MessageBox.Show("Exportej utförd. " + e5.Message + " " + e5.StackTrace);
                                        continue;
                                    }

                                }

                            }
                        }
                        // Writing the file is done by GblVal.Export using the chosen file name and
                        // the checked list names.
                        if (listFileName.Count != 0) GblVal.Export(fileToSave, listFileName);
                        MessageBox.Show("Export genomförd");
                    }

                }
            }
        }




        private void importToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Application.DocumentManager.MdiActiveDocument.SendStringToExecute("\u001B\u001B", true, false, false);

            importall();
        }
        private void importall()
        {

            OpenFileDialog saveFileDialog1 = new OpenFileDialog();
            saveFileDialog1.Filter = "*.xml|*.xml";
            saveFileDialog1.DefaultExt = "xml";
            saveFileDialog1.Multiselect = false;
            saveFileDialog1.InitialDirectory = iutility.GblVal.AppPath;
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                string filename = saveFileDialog1.FileName;
                DialogResult dlgResult = DialogResult.None;
                bool isImported = false;
                Cursor = Cursors.WaitCursor;

                List<string> listAdded = new List<string>();
                Component3D Comp = new Component3D();
                Component3DList CompList = new Component3DList();
                string fileToImport = filename;
                    try
                    {
                        string strFileContent = File.ReadAllText(fileToImport);


                        // Only files whose text contains "Component3DList" are deserialised;
                        // anything else is reported as an invalid format.
                        if (strFileContent.Contains("Component3DList"))
                        {
                            CompList = GblVal.DeserialiseObject<Component3DList>(fileToImport);
                            if (CompList == null)
                            {
                                Cursor = Cursors.Arrow;
                                MessageBox.Show("Ej giltigt filformat " + fileToImport);
                                return;
                            }
                        }
                        else
                        {
                            Cursor = Cursors.Arrow;
                            MessageBox.Show("Ej giltigt filformat " + fileToImport);
                            return;
                        }
                    }
                    catch (Exception e1)
                    {
                        Cursor = Cursors.Arrow;
                        MessageBox.Show("Ej giltigt filformat " + e1.Message + " " + e1.StackTrace);
                        return;
                    }
                   
               
                // Yes merges without duplicates; No appends every entry even if already present.
                dlgResult = MessageBox.Show("Vill du ersätta befintlig storlek", "Import", MessageBoxButtons.YesNo);
                try
                {
                    // Comp is never filled from the file, so only the Component3DList branch below
                    // does any import.
                    if (Comp != null && Comp.List != null && Comp.List.Count != 0)
                    {
                        if (Comp.ComponentType == "stege")
                        {
                            if (dlgResult == DialogResult.No)
                            {
                                AddItemsLvMod(Comp.List, "stege");
                                // Stege entries are also pushed into the stege palette so both
                                // palettes show the same data; that palette instance must already
                                // exist.
                                TypeViewerFormStege.getInstance().AddItemsLvMod(Comp.List,"stege");
                            }
                            else
                            {
                                AddItemsLv(Comp.List, "stege");
                                TypeViewerFormStege.getInstance().AddItemsLv(Comp.List,"stege");
                            }
                        }
                        else if (Comp.ComponentType == "ranna")
                        {
                            if (dlgResult == DialogResult.No)AddItemsLvMod(Comp.List, "ränna"); else AddItemsLv(Comp.List, "ränna"); 
                        }
                        else
                        {
                            Cursor = Cursors.Arrow;
                            MessageBox.Show("Ej giltigt filformat " + Comp.ComponentType);
                            return;
                        }
                    }
                    else if (CompList != null && CompList.Components != null && CompList.Components.Count != 0)
                    {
                        foreach (Component3D Comp1 in CompList.Components)
                        {
                            if (Comp1 == null) continue;
                            if (Comp1.ComponentType == "stege")
                            {
                                if (dlgResult == DialogResult.No)
                                {
                                    AddItemsLvMod(Comp1.List, "stege");
                                    TypeViewerFormStege.getInstance().LoadItems();
                                }
                                else
                                {
                                    AddItemsLv(Comp1.List, "stege");
                                    TypeViewerFormStege.getInstance().AddItemsLv(Comp1.List,"stege");
                                }
                            }
                            else if (Comp1.ComponentType == "ranna")
                            {
                                if (dlgResult == DialogResult.No)AddItemsLvMod(Comp1.List, "ränna"); else AddItemsLv(Comp1.List, "ränna"); 
                            }
                            else
                            {
                                Cursor = Cursors.Arrow;
                                MessageBox.Show("Ej giltigt filformat " + Comp1.ComponentType);
                                // An unknown component type stops the import, leaving earlier
                                // components in the file already added.
                                return;
                            }
                        }
                    }
                }
                catch (Exception e2)
                {
                    Cursor = Cursors.Arrow;
                    MessageBox.Show("Import misslyckades " + e2.Message + " " + e2.StackTrace);
                    return;
                }
                    isImported = true;
                if (isImported)
                    MessageBox.Show("Import utförd");
                Cursor = Cursors.Arrow;
            }
        }

        /// <summary>
        /// A right click turns on list actions only when the 2D ränna list has entries; import
        /// stays available.
        /// </summary>
        private void listSizes_MouseDown(object sender, MouseEventArgs e)
        {
            bool listsize = false;
            if (e.Button == MouseButtons.Right)
            {
                if (radioButton2D.Checked)
                {
                    listsize = (GblVal.listsizesranna2d != null && GblVal.listsizesranna2d.Count != 0);
                }
            }
            if (listsize)
            {
                importToolStripMenuItem.Enabled = true;
                exportToolStripMenuItem.Enabled = true;
                executeToolStripMenuItem.Enabled = true;
                toolStripMenuItemDelete.Enabled = true;
                toolStripMenuItemModify.Enabled = true;
            }
            else
            {
                importToolStripMenuItem.Enabled = true;
                exportToolStripMenuItem.Enabled = false;
                executeToolStripMenuItem.Enabled = false;
                toolStripMenuItemDelete.Enabled = false;
                toolStripMenuItemModify.Enabled = false;
            }
        }

        private void listSizesC3D_DoubleClick(object sender, EventArgs e)
        {
            execute();
        }

        private void listComponents_SelectedIndexChanged_1(object sender, EventArgs e)
        {
        }

        private void listSizes_SelectedIndexChanged(object sender, EventArgs e)
        {
        }


        private void listSizesC3DR_DoubleClick(object sender, EventArgs e)
        {
            execute();
        }

        private void radioButton2Ddetaljer_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void radioButton3Ddetaljer_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// On right release the menu follows the state: delete needs a checked row, insert and
        /// modify need exactly one row, and a single checked and selected row turns all three on.
        /// </summary>
        private void listSizes_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                if (listSizes.CheckedItems.Count != 0)
                {
                    toolStripMenuItemDelete.Enabled = true;
                    if (listSizes.CheckedItems.Count > 1)
                    {
                        executeToolStripMenuItem.Enabled = false;
                        toolStripMenuItemModify.Enabled = false;
                    }
                }
                else
                {
                    toolStripMenuItemDelete.Enabled = false;
                    if (listSizes.SelectedItems.Count != 0)
                    {
                        executeToolStripMenuItem.Enabled = true;
                        toolStripMenuItemModify.Enabled = true;
                    }
                    else
                    {
                        executeToolStripMenuItem.Enabled = false;
                        toolStripMenuItemModify.Enabled = false;
                    }
                }
                if (listSizes.CheckedItems.Count == 1 && listSizes.SelectedItems.Count == 1)
                {
                    toolStripMenuItemDelete.Enabled = true;
                    executeToolStripMenuItem.Enabled = true;
                    toolStripMenuItemModify.Enabled = true;
                }

            }
        }

        private void väljAllaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach(ListViewItem item in listSizes.Items)
            {
                item.Checked = true;
            }
        }

        private void väljBortAllaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem item in listSizes.Items)
            {
                item.Checked = false;
            }
        }

        private void väljInverteratToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem item in listSizes.Items)
            {
                item.Checked = !item.Checked;
            }
        }
        /// <summary>
        /// Writes the on-screen order back into SequenceNumber and renumbers the first column;
        /// items are matched by the Guid kept in each row's Tag.
        /// </summary>
        void reorderList(ListView lv,List<ComponentItem> list)
        {
            for (int i = 0; i < list.Count; i++)
            {
                // First park every item above the visible range (Count+1 .. 2*Count) so items not
                // shown in the list sort after the shown ones instead of colliding with their new
                // numbers.
                list[i].SequenceNumber = list.Count + i + 1;

            }
            for (int i = 0; i < lv.Items.Count; i++)
            {
                ListViewItem lvItem = lv.Items[i];
                Guid id = (Guid)lvItem.Tag;
                ComponentItem compItem = list.Where(v => v.Id == id).FirstOrDefault();
                if (compItem != null)
                {
                    // Visible items take 1..n in on-screen order, which is what LoadItems sorts by
                    // later.
                    compItem.SequenceNumber = i + 1;
                }
                lvItem.SubItems[0].Text = (i + 1).ToString();
            }
        }

        /// <summary>
        /// After a drag reorder the new on-screen order is written back to the matching stored
        /// list.
        /// </summary>
        private void listSizes_DragDrop(object sender, DragEventArgs e)
        {
            if (PaletteType.ToLower() == "stege")
            {
                if (radioButton2D.Checked)
                {
                    reorderList(listSizes, GblVal.listsizes2d);
                }
            }
            else if (PaletteType.ToLower() == "ränna")
            {
                if (radioButton2D.Checked)
                {
                    reorderList(listSizes, GblVal.listsizesranna2d);
                }
            }
            
        }
        /// <summary>
        /// Rebuilds the list view sorted on the clicked column by copying rows into a DataTable,
        /// sorting its view and re-adding them; the Guid tags travel with the rows.
        /// </summary>
        public void SortListView(ListView MyListView, int Index)
        { 
           

            DataTable table = new DataTable();

            foreach (ColumnHeader header in MyListView.Columns)
            {
                table.Columns.Add(header.Text);

            }

            // The number of 'x'-separated parts in the first row's size decides how many numeric
            // sort columns exist, so all rows are assumed to share that shape; an empty list would
            // throw here, which ColumnClick guards against.
            string[] ars = MyListView.Items[0].SubItems[1].Text.Split(' ')[0].Split('x');
            if (ars.Length == 1)
            {
                table.Columns.Add("Dim1", typeof(double));
            }
            else if (ars.Length == 2)
            {
                table.Columns.Add("Dim1", typeof(double));
                table.Columns.Add("Dim2", typeof(double));
            }
            else if (ars.Length == 3)
            {
                table.Columns.Add("Dim1", typeof(double));
                table.Columns.Add("Dim2", typeof(double));
                table.Columns.Add("Dim3", typeof(double));
            }
            table.Columns.Add("Id", typeof(Guid));
            foreach (ListViewItem item in MyListView.Items)
            {
                DataRow dr = table.NewRow();
                for (int i = 0; i < MyListView.Columns.Count; i++)
                {
                    if (i == 0)
                    {
                        // Serial number padded to four digits so the text column sorts
                        // numerically, e.g. 7 becomes "0007" and sorts before "0012".
                        dr[i] = Convert.ToInt32(item.Text).ToString("0000");
                    }
                    else
                    {
                        if (MyListView.Columns[i].Text.ToLower() == "position")
                        {
                            // "Överkant" is swapped for "Overkant" while in the table and restored
                            // when rows are rebuilt, so the sort order ignores the Swedish letter.
                            dr[i] = item.SubItems[i].Text.Replace("Överkant", "Overkant");

                        }
                        else
                        {
                            dr[i] = item.SubItems[i].Text;
                        }
                        if (i == 1)
                        {
                            if (ars.Length == 1)
                            {
                                // The size column may carry a suffix after a space, so only the
                                // part before the first space is parsed.
                                dr["Dim1"] = Convert.ToDouble(item.SubItems[i].Text.Split(' ')[0], CultureInfo.InvariantCulture);

                            }
                            else if (ars.Length == 2)
                            {
                                dr["Dim1"] = Convert.ToDouble(item.SubItems[i].Text.Split(' ')[0].Split('x')[0], CultureInfo.InvariantCulture);
                                dr["Dim2"] = Convert.ToDouble(item.SubItems[i].Text.Split(' ')[0].Split('x')[1], CultureInfo.InvariantCulture);

                            }
                            else if (ars.Length == 3)
                            {
                                dr["Dim1"] = Convert.ToDouble(item.SubItems[i].Text.Split(' ')[0].Split('x')[0], CultureInfo.InvariantCulture);
                                dr["Dim2"] = Convert.ToDouble(item.SubItems[i].Text.Split(' ')[0].Split('x')[1], CultureInfo.InvariantCulture);
                                dr["Dim3"] = Convert.ToDouble(item.SubItems[i].Text.Split(' ')[0].Split('x')[2], CultureInfo.InvariantCulture);

                            }
                        }
                    }
                }
                dr["Id"] = (Guid)item.Tag;
                table.Rows.Add(dr);
            }
            string sortString = string.Empty;
            // Clicking the same column again flips the direction; a new column always starts
            // descending.
            if (LastCol == Index)
            {
                if (LastSort == "ASC" || LastSort == string.Empty || LastSort == null)
                {
                    sortString = "DESC";
                    LastSort = "DESC";
                }
                else
                {
                    sortString = "ASC";
                    LastSort = "ASC";
                }
            }
            else
            {
                sortString = "DESC";
                LastSort = "DESC";
            }
            LastCol = Index;
            MyListView.Items.Clear();
            // The size column sorts on the numeric parts, e.g. 10x8 after 4x5, rather than on text
            // where "10" would come first.
            if (Index == 1)
            {
                if (ars.Length == 1)
                    table.DefaultView.Sort = "Dim1 " + sortString;
                else if (ars.Length == 2)
                    table.DefaultView.Sort = "Dim1 " + sortString + ",Dim2 " + sortString;
                else if (ars.Length == 3)
                    table.DefaultView.Sort = "Dim1 " + sortString + ",Dim2 " + sortString + ",Dim3 " + sortString;
            }
            else
            {
                table.DefaultView.Sort = MyListView.Columns[Index].Text + " " + sortString;
            }
            // ToTable materialises the sorted view, so the rows below come out in sort order.
            table = table.DefaultView.ToTable();
            foreach (DataRow dr in table.Rows)
            {
                ListViewItem Item = new ListViewItem();
                List<string> listStr = new List<string>();
                // Helper numeric columns are dropped before copying back so column indexes line up
                // with the list view again; the last column (Id) is skipped by the loop bound.
                if (table.Columns.Contains("Dim1"))
                {
                    table.Columns.Remove("Dim1");
                }
                if (table.Columns.Contains("Dim2"))
                {
                    table.Columns.Remove("Dim2");
                }
                if (table.Columns.Contains("Dim3"))
                {
                    table.Columns.Remove("Dim3");
                }
                for (int i = 0; i < table.Columns.Count - 1; i++)
                {
                    if (i == 0)
                    {
                        Item.Text = Convert.ToInt32(dr[i].ToString()).ToString();
                    }
                    else
                    {
                        if (i < MyListView.Columns.Count)
                        {
                            if (MyListView.Columns[i].Text.ToLower() == "position")
                            {
                                listStr.Add(dr[i].ToString().Replace("Overkant", "Överkant"));

                            }
                            else
                            {
                                listStr.Add(dr[i].ToString());
                            }
                        }
                        else
                        {
                            listStr.Add(dr[i].ToString());

                        }
                    }
                }
                Item.Tag = dr["Id"];
                Item.SubItems.AddRange(listStr.ToArray());
                MyListView.Items.Add(Item);

            }
        }
        
        private void listSizes_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // Column 0 is the serial number that reorderList rewrites, and SortListView needs at
            // least one row.
            if (e.Column == 0 || listSizes.Items.Count == 0) return;
            
            // Sorting only rearranges the view, so the new order is written back to the stored
            // list right after.
            SortListView(listSizes, e.Column);
            if (PaletteType.ToLower() == "stege")
            {
                reorderList(listSizes, GblVal.listsizes2d);
            }
            else if (PaletteType.ToLower() == "ränna")
            {
                reorderList(listSizes, GblVal.listsizesranna2d);
            }
        }
        #region Dispose the resources
        /// <summary>
        /// Any exception during disposal is swallowed so closing the palette cannot throw.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && (components != null))
                {
                    components.Dispose();
                }
                base.Dispose(disposing);
            }
            catch (Exception)
            {
            }
        }
        #endregion



    }
}
