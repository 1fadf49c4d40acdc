/*
 * Shows a palette of 2D sizes (width x scale, position, description) held in shared static lists:
 * GblVal.listsizes2d when PaletteType is "stege" and GblVal.listsizesranna2d when it is "ränna".
 * Each entry begins as a string "dims:position:drawmode:text". The AddItemsLv methods parse it
 * into a ComponentItem and append it to the chosen list, then LoadItems rebuilds the ListView
 * ordered by SequenceNumber and tags each row with the item's Id Guid. Context-menu handlers add,
 * modify, delete, import and export entries, and execute sends a LISP call built from the selected
 * row to the active IntelliCAD document. Column sorting and drag-drop write the row order back
 * into SequenceNumber, and a static field keeps the last constructed instance for getInstance.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using IntelliCAD.ApplicationServices;

using iutility;
using IntelliCAD.DatabaseServices;
using Application = IntelliCAD.ApplicationServices.Core.Application;

namespace DalbeLor
{
    /// <summary>
    /// Type viewer form.
    /// </summary>
    public class TypeViewerFormStege : UserControl
    {

        /// <summary>
        /// Builds the controls and registers this instance for getInstance, but leaves PaletteType
        /// null. PaletteType must be set before LoadItems or the AddItemsLv and AddItemsLvMod
        /// overloads without a type are called, because they call PaletteType.ToLower().
        /// </summary>
        public TypeViewerFormStege()
        {
            InitializeComponent();
            _view = this;

        }

        /// <summary>
        /// Compared case-insensitively with "stege" and "ränna" to pick the global list that is
        /// read and written. Any other value selects no list: LoadItems then shows an empty view,
        /// and the add methods have no list to add to.
        /// </summary>
        public string PaletteType { get; set; }

        /// <summary>
        /// Takes the palette type from the caption. Only GblVal.listsizes2d is created if missing,
        /// because the Load and radio handlers read its Count directly.
        /// </summary>
        public TypeViewerFormStege(string caption)
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();

            _view = this;
            PaletteType = caption;

            if (GblVal.listsizes2d == null)
            {
                GblVal.listsizes2d = new List<ComponentItem>();
            }

            // Both group boxes are made visible here, and the radio texts replace the designer's
            // "Ladder - 2D/3D" captions.
            LadderGroupBox.Visible = true;
            ladderModeGroup.Visible = true;
            radioButton2D.Checked = true;
            radioButton2D.Text = "Stege - 2D";
            radioButton3D.Text = "Stege - 3D";

        }

        public void SetObjectText(string text)
        {
        }

        /// <summary>
        /// Add an entry for each 2D size in lstsizes that is not yet in the list of the given type
        /// </summary>
        /// <param name="lstsizes"></param>
        /// <param name="type"></param>
        public void AddItemsLv(List<string> lstsizes, string type)
        {
            // Each input string must have at least four colon-separated parts,
            // "WxS:position:drawmode:text". Index 2 is read for every entry and index 3 for every
            // 2D entry, so a shorter string throws IndexOutOfRangeException.
            int noOfItems = lstsizes.Count;

            for (int i = 0; i < noOfItems; i++)
            {

                // Only entries whose third field is "2d" in any letter case are processed. Entries
                // with any other draw mode are skipped without notice.
                string drawmode = lstsizes[i].Split(':')[2];

                List<ComponentItem> lstComponentItems = null;
                // lstComponentItems is the global list itself, not a copy, so the Add below
                // changes GblVal directly.
                if (type.ToLower() == "stege")
                {
                    lstComponentItems = GblVal.listsizes2d;

                }
                else if (type.ToLower() == "ränna")
                {
                    lstComponentItems = GblVal.listsizesranna2d;
                }


                if (drawmode.ToLower() == "2d")
                {
                    // First duplicate test: a case-insensitive match of the raw input string
                    // against the stored ItemStrings, made before the numbers are normalised.
                    ComponentItem objWidth = lstComponentItems.Where(v => v.ItemString.ToLower() == lstsizes[i].ToLower()).FirstOrDefault();

                    if (objWidth == null)
                    {
                        string[] dims = lstsizes[i].Split(':')[0].Split('x');
                        // Numbers that contain a dot are trimmed, then trailing zeros and then a
                        // trailing dot are removed. For example "300.50" becomes "300.5" and
                        // "300.0" becomes "300". A value without a dot is kept exactly as given,
                        // including surrounding spaces.
                        string width = dims[0].Contains(".") ? dims[0].Trim().TrimEnd('0').TrimEnd('.') : dims[0];
                        string scale = dims[1].Contains(".") ? dims[1].Trim().TrimEnd('0').TrimEnd('.') : dims[1];

                        string assemble = width + "x" + scale + ":" + lstsizes[i].Split(':')[1] + ":" + lstsizes[i].Split(':')[2] + ":" + lstsizes[i].Split(':')[3];

                        // Second duplicate test, on the normalised key. An input of
                        // "300.0x1:Höger:2d:A" therefore matches a stored "300x1:Höger:2d:A" and
                        // is not added again.
                        ComponentItem obj = lstComponentItems.Where(item => item.ItemString.ToLower() == assemble.ToLower()).FirstOrDefault();

                        ComponentItem newobj = new ComponentItem()
                        {
                            Dimension = width + "x" + scale,
                            Alignment = lstsizes[i].Split(':')[1],
                            DrawMode = lstsizes[i].Split(':')[2],
                            Beskrivning = lstsizes[i].Split(':')[3],
                            ItemString = assemble
                        };

                        if (obj == null)
                        {
                            // Count + 1 gives the new item a SequenceNumber above the current
                            // count, so LoadItems lists it after the existing items. With 3 items
                            // the new one gets 4.
                            newobj.SequenceNumber = lstComponentItems.Count + 1;
                            lstComponentItems.Add(newobj);
                        }
                    }

                    if (drawmode.ToLower() == "2d")
                    {
                        if (type.ToLower() == "stege")
                        {
                            GblVal.listsizes2d = lstComponentItems;

                        }
                        else if (type.ToLower() == "ränna")
                        {
                            GblVal.listsizesranna2d = lstComponentItems;
                        }
                    }
                }
            }

            // The view is rebuilt once, after all entries have been processed.
            LoadItems();

        }

        /// <summary>
        /// Works like AddItemsLv(lstsizes, type) without either duplicate test, so every 2D entry
        /// is appended. Repeated sizes then appear as separate rows, and LoadItems adds a " (n)"
        /// count to the dimension text. importall uses this when the user answers No.
        /// </summary>
        public void AddItemsLvMod(List<string> lstsizes, string type)
        {

            int noOfItems = lstsizes.Count;

            for (int i = 0; i < noOfItems; i++)
            {

                string drawmode = lstsizes[i].Split(':')[2];

                List<ComponentItem> lstComponentItems = null;
                if (type.ToLower() == "stege")
                {
                    lstComponentItems = GblVal.listsizes2d;

                }
                else if (type.ToLower() == "ränna")
                {
                    lstComponentItems = GblVal.listsizesranna2d;
                }


                if (drawmode.ToLower() == "2d")
                {
                    string[] dims = lstsizes[i].Split(':')[0].Split('x');
                    string width = dims[0].Contains(".") ? dims[0].Trim().TrimEnd('0').TrimEnd('.') : dims[0];
                    string scale = dims[1].Contains(".") ? dims[1].Trim().TrimEnd('0').TrimEnd('.') : dims[1];

                    string assemble = width + "x" + scale + ":" + lstsizes[i].Split(':')[1] + ":" + lstsizes[i].Split(':')[2] + ":" + lstsizes[i].Split(':')[3];

                    ComponentItem newobj = new ComponentItem()
                    {
                        Dimension = width + "x" + scale,
                        Alignment = lstsizes[i].Split(':')[1],
                        DrawMode = lstsizes[i].Split(':')[2],
                        Beskrivning = lstsizes[i].Split(':')[3],
                        ItemString = assemble
                    };

                    // Each appended item takes Count + 1 at the moment it is added, so items from
                    // one call get consecutive numbers in input order.
                    newobj.SequenceNumber = lstComponentItems.Count + 1;
                    lstComponentItems.Add(newobj);
                }


                if (drawmode.ToLower() == "2d")
                {
                    if (type.ToLower() == "stege")
                    {
                        GblVal.listsizes2d = lstComponentItems;

                    }
                    else if (type.ToLower() == "ränna")
                    {
                        GblVal.listsizesranna2d = lstComponentItems;
                    }
                }

            }

            LoadItems();

        }

        /// <summary>
        /// Same as the typed AddItemsLvMod but takes the list from PaletteType. The manual-add and
        /// modify dialogs call it when they return Retry.
        /// </summary>
        public void AddItemsLvMod(List<string> lstsizes)
        {

            int noOfItems = lstsizes.Count;

            for (int i = 0; i < noOfItems; i++)
            {

                string drawmode = lstsizes[i].Split(':')[2];

                List<ComponentItem> lstComponentItems = null;
                if (this.PaletteType.ToLower() == "stege")
                {
                    lstComponentItems = GblVal.listsizes2d;

                }
                else if (this.PaletteType.ToLower() == "ränna")
                {
                    lstComponentItems = GblVal.listsizesranna2d;
                }


                if (drawmode.ToLower() == "2d")
                {
                    string[] dims = lstsizes[i].Split(':')[0].Split('x');
                    string width = dims[0].Contains(".") ? dims[0].Trim().TrimEnd('0').TrimEnd('.') : dims[0];
                    string scale = dims[1].Contains(".") ? dims[1].Trim().TrimEnd('0').TrimEnd('.') : dims[1];

                    string assemble = width + "x" + scale + ":" + lstsizes[i].Split(':')[1] + ":" + lstsizes[i].Split(':')[2] + ":" + lstsizes[i].Split(':')[3];

                    ComponentItem newobj = new ComponentItem()
                    {
                        Dimension = width + "x" + scale,
                        Alignment = lstsizes[i].Split(':')[1],
                        DrawMode = lstsizes[i].Split(':')[2],
                        Beskrivning = lstsizes[i].Split(':')[3],
                        ItemString = assemble
                    };

                    newobj.SequenceNumber = lstComponentItems.Count + 1;
                    lstComponentItems.Add(newobj);
                }


                if (drawmode.ToLower() == "2d")
                {
                    if (this.PaletteType.ToLower() == "stege")
                    {
                        GblVal.listsizes2d = lstComponentItems;

                    }
                    else if (this.PaletteType.ToLower() == "ränna")
                    {
                        GblVal.listsizesranna2d = lstComponentItems;
                    }
                }

            }

            LoadItems();

        }

        /// <summary>
        /// Returns the static _view, which holds whichever instance was constructed last. It is
        /// null until a constructor has run.
        /// </summary>
        public static TypeViewerFormStege getInstance()
        {
            return _view;
        }

        /// <summary>
        /// Add an entry for each 2D size in lstsizes that is not yet in the list of the palette type
        /// </summary>
        /// <param name="lstsizes"></param>
        public void AddItemsLv(List<string> lstsizes)
        {

            // Same rules as AddItemsLv(lstsizes, type), with the list chosen by PaletteType. When
            // the Load and radio handlers pass in the ItemStrings of a "stege" palette's own list,
            // every string matches itself in the first test, so nothing is added and the call only
            // reloads the view.
            int noOfItems = lstsizes.Count;


            for (int i = 0; i < noOfItems; i++)
            {

                string drawmode = lstsizes[i].Split(':')[2];

                List<ComponentItem> lstComponentItems = null;
                if (this.PaletteType.ToLower() == "stege")
                {
                    lstComponentItems = GblVal.listsizes2d;
                }
                else if (this.PaletteType.ToLower() == "ränna")
                {
                    lstComponentItems = GblVal.listsizesranna2d;
                }


                if (drawmode.ToLower() == "2d")
                {

                    ComponentItem objWidth = lstComponentItems.Where(v => v.ItemString.ToLower() == lstsizes[i].ToLower()).FirstOrDefault();

                    if (objWidth == null)
                    {
                        string[] dims = lstsizes[i].Split(':')[0].Split('x');

                        string width = dims[0].Contains(".") ? dims[0].Trim().TrimEnd('0').TrimEnd('.') : dims[0];
                        string scale = dims[1].Contains(".") ? dims[1].Trim().TrimEnd('0').TrimEnd('.') : dims[1];


                        string assemble = width + "x" + scale + ":" + lstsizes[i].Split(':')[1] + ":" + lstsizes[i].Split(':')[2] + ":" + lstsizes[i].Split(':')[3];

                        ComponentItem obj = lstComponentItems.Where(item => item.ItemString.ToLower() == assemble.ToLower()).FirstOrDefault();

                        ComponentItem newobj = new ComponentItem()
                        {
                            Dimension = width + "x" + scale,
                            Alignment = lstsizes[i].Split(':')[1],
                            DrawMode = lstsizes[i].Split(':')[2],
                            Beskrivning = lstsizes[i].Split(':')[3],
                            ItemString = assemble
                        };

                        if (obj == null)
                        {
                            newobj.SequenceNumber = lstComponentItems.Count + 1;
                            lstComponentItems.Add(newobj);

                        }
                    }

                    if (drawmode.ToLower() == "2d")
                    {
                        if (this.PaletteType.ToLower() == "stege")
                        {
                            GblVal.listsizes2d = lstComponentItems;

                        }
                        else if (this.PaletteType.ToLower() == "ränna")
                        {
                            GblVal.listsizesranna2d = lstComponentItems;
                        }
                    }

                }

            }

            LoadItems();

        }




        public static string GetNumberOfItems(ListView lv, string itemstring, string justification, string usertext)
        {
            // Counts the rows already in lv that match the given values and returns "" when there
            // are none or " (n)" otherwise. For example, with two matching rows already present it
            // returns " (2)", and the next row is shown as "300x1 (2)".
            int count = 0;

            for (int i = 0; i < lv.Items.Count; i++)
            {
                // With a justification, a row must match the value from GetSubItemFirst, column 2
                // and column 3, all compared case-insensitively.
                if (!String.IsNullOrEmpty(justification))
                {
                    if (lv.Items[i].GetSubItemFirst().ToLower() == itemstring.ToLower() && lv.Items[i].SubItems[2].Text.ToLower() == justification.ToLower() && lv.Items[i].SubItems[3].Text.ToLower() == usertext.ToLower())
                    {
                        count = count + 1;
                    }
                }
                else
                {
                    // Without a justification, the description is taken from column 3 when a row
                    // has four subitems and from column 2 when it has fewer.
                    if (lv.Items[i].SubItems.Count == 4)
                    {
                        if (lv.Items[i].GetSubItemFirst().ToLower() == itemstring.ToLower() && lv.Items[i].SubItems[3].Text.ToLower() == usertext.ToLower())
                        {
                            count = count + 1;
                        }
                    }
                    else
                    {
                        if (lv.Items[i].GetSubItemFirst().ToLower() == itemstring.ToLower() && lv.Items[i].SubItems[2].Text.ToLower() == usertext.ToLower())
                        {
                            count = count + 1;
                        }
                    }
                }
            }

            return (count == 0) ? string.Empty : (" (" + count.ToString() + ")");
        }


        public static string GetNumberOfItems(ListView lv, string itemstring)
        {
            // Matches on the value from GetSubItemFirst alone and returns the same " (n)" form.
            int count = 0;

            for (int i = 0; i < lv.Items.Count; i++)
            {
                if (lv.Items[i].GetSubItemFirst().ToLower() == itemstring.ToLower())
                {
                    count = count + 1;
                }

            }

            return (count == 0) ? string.Empty : (" (" + count.ToString() + ")");
        }



        public void LoadItems()
        {
            // Clears and refills the whole view. Rows are built again from the global list, so any
            // order set only in the view is lost unless reorderList has saved it into
            // SequenceNumber first.
            listSizes.Visible = true;
            listSizes.Items.Clear();

            List<ComponentItem> lstComponentItems = new List<ComponentItem>();

            // Only the 2D mode reads a global list. Otherwise the new empty list is kept and the
            // view stays empty.
            if (radioButton2D.Checked)
            {
                if (this.PaletteType.ToLower() == "stege")
                {
                    lstComponentItems = GblVal.listsizes2d;
                }
                else if (this.PaletteType.ToLower() == "ränna")
                {
                    lstComponentItems = GblVal.listsizesranna2d;
                }
            }


            int noOfItems = lstComponentItems.Count;

            // OrderBy is stable, so items with equal SequenceNumber keep their list order. Only
            // this copy is sorted; the global list's own order does not change.
            List<ComponentItem> lstSorted = lstComponentItems.OrderBy(v => v.SequenceNumber).ToList();

            lstComponentItems = lstSorted;

            for (int i = 0; i < noOfItems; i++)
            {
                string itemdim = lstComponentItems[i].ItemString.Split(':')[0];
                string itemdrop = lstComponentItems[i].ItemString.Split(':')[1];
                string drawmode = lstComponentItems[i].ItemString.Split(':')[2];
                string mode = string.Empty;
                string usertext = string.Empty;

                // The description is read only when ItemString splits into exactly four parts. A
                // colon inside the description produces more parts and leaves usertext empty.
                if (lstComponentItems[i].ItemString.Split(':').Length == 4)
                {
                    usertext = lstComponentItems[i].ItemString.Split(':').Last();
                }

                // The Id Guid is stored in the row's Tag. Delete, modify, reorderList and
                // SortListView use it to find the ComponentItem behind a row.
                Guid id = lstComponentItems[i].Id;


                bool itemExits = false;
                for (int j = 0; j < listSizes.Items.Count; j++)
                {
                    if (drawmode.ToUpper().Contains("3D"))
                    {
                        if (listSizes.Items[j].GetSubItemFirst().ToLower() == itemdim.ToLower() && listSizes.Items[j].SubItems[2].Text.ToLower() == itemdrop.ToLower() + "-" + mode.ToLower() && listSizes.Items[j].SubItems[3].Text.ToLower() == usertext.ToLower())
                        {
                            itemExits = true;
                            break;
                        }
                    }
                    else
                    {
                        if (listSizes.Items[j].GetSubItemFirst().ToLower() == itemdim.ToLower() && listSizes.Items[j].SubItems[2].Text.ToLower() == itemdrop.ToLower() && listSizes.Items[j].SubItems[3].Text.ToLower() == usertext.ToLower())
                        {
                            itemExits = true;
                            break;
                        }

                    }
                }

                if (!itemExits)
                {
                    ListViewItem lvi = null;

                    if (string.IsNullOrEmpty(mode))
                    {
                        // Row layout: column 0 is the row position (Count + 1), column 1 the
                        // dimension plus any " (n)" count, column 2 the position and column 3 the
                        // description. The second item in the view gets "2" in column 0, whatever
                        // its SequenceNumber is.
                        lvi = new ListViewItem(new string[] { (listSizes.Items.Count + 1).ToString(), itemdim + GetNumberOfItems(listSizes, itemdim, itemdrop, usertext), itemdrop, usertext }, -1);
                    }
                    else
                    {
                        lvi = new ListViewItem(new string[] { (listSizes.Items.Count + 1).ToString(), itemdim + GetNumberOfItems(listSizes, itemdim, itemdrop + "-" + mode, usertext), itemdrop + "-" + mode, usertext }, -1);
                    }

                    lvi.Tag = id;

                    listSizes.Items.Add(lvi);
                }
                else
                {
                    ListViewItem lvi = null;

                    if (string.IsNullOrEmpty(mode))
                    {
                        lvi = new ListViewItem(new string[] { (listSizes.Items.Count + 1).ToString(), itemdim + GetNumberOfItems(listSizes, itemdim, itemdrop, usertext), itemdrop, usertext }, -1);
                    }
                    else
                    {
                        lvi = new ListViewItem(new string[] { (listSizes.Items.Count + 1).ToString(), itemdim + GetNumberOfItems(listSizes, itemdim, itemdrop + "-" + mode, usertext), itemdrop + "-" + mode, usertext }, -1);
                    }

                    lvi.Tag = id;

                    listSizes.Items.Add(lvi);
                }
            }
        }





        public void LoadItemsMod()
        {
            // Rebuilds the view the same way as LoadItems and adds one row for every item in
            // SequenceNumber order.
            listSizes.Visible = true;
            listSizes.Items.Clear();

            List<ComponentItem> lstComponentItems = new List<ComponentItem>();
            if (radioButton2D.Checked)
            {

                if (this.PaletteType.ToLower() == "stege")
                {
                    lstComponentItems = GblVal.listsizes2d;

                }
                else if (this.PaletteType.ToLower() == "ränna")
                {
                    lstComponentItems = GblVal.listsizesranna2d;
                }
            }


            int noOfItems = lstComponentItems.Count;

            List<ComponentItem> lstSorted = lstComponentItems.OrderBy(v => v.SequenceNumber).ToList();

            lstComponentItems = lstSorted;

            for (int i = 0; i < noOfItems; i++)
            {
                string itemdim = lstComponentItems[i].ItemString.Split(':')[0];
                string itemdrop = lstComponentItems[i].ItemString.Split(':')[1];
                string drawmode = lstComponentItems[i].ItemString.Split(':')[2];
                string mode = string.Empty;
                string usertext = string.Empty;

                if (lstComponentItems[i].ItemString.Split(':').Length == 4)
                {
                    usertext = lstComponentItems[i].ItemString.Split(':').Last();
                }

                Guid id = lstComponentItems[i].Id;


                bool itemExits = false;
                for (int j = 0; j < listSizes.Items.Count; j++)
                {
                    if (drawmode.ToUpper().Contains("3D"))
                    {
                        if (listSizes.Items[j].GetSubItemFirst().ToLower() == itemdim.ToLower() && listSizes.Items[j].SubItems[2].Text.ToLower() == itemdrop.ToLower() + "-" + mode.ToLower() && listSizes.Items[j].SubItems[3].Text.ToLower() == usertext.ToLower())
                        {
                            itemExits = true;
                            break;
                        }
                    }
                    else
                    {
                        if (listSizes.Items[j].GetSubItemFirst().ToLower() == itemdim.ToLower() && listSizes.Items[j].SubItems[2].Text.ToLower() == itemdrop.ToLower() && listSizes.Items[j].SubItems[3].Text.ToLower() == usertext.ToLower())
                        {
                            itemExits = true;
                            break;
                        }

                    }
                }

                ListViewItem lvi = null;

                if (string.IsNullOrEmpty(mode))
                {
                    lvi = new ListViewItem(new string[] { (listSizes.Items.Count + 1).ToString(), itemdim + GetNumberOfItems(listSizes, itemdim, itemdrop, usertext), itemdrop, usertext }, -1);
                }
                else
                {
                    lvi = new ListViewItem(new string[] { (listSizes.Items.Count + 1).ToString(), itemdim + GetNumberOfItems(listSizes, itemdim, itemdrop + "-" + mode, usertext), itemdrop + "-" + mode, usertext }, -1);
                }

                lvi.Tag = id;

                listSizes.Items.Add(lvi);

            }
        }

        #region Events

        private void ListSizes_ItemActivate(object sender, EventArgs e)
        {

        }

        private void butns_Click(object sender, EventArgs e)
        {

        }

        private void closeButton_Click(object sender, EventArgs e)
        {

        }



        private void radioButton2D_CheckedChanged(object sender, EventArgs e)
        {
            // Shows the 2D picture, then refreshes the list through AddItemsLv with the list's own
            // strings and LoadItems. Reading Count here requires GblVal.listsizes2d to be
            // non-null.
            if (radioButton2D.Checked)
            {
                pictureBox2D.Visible = true;
                pictureBox3D.Visible = false;
                if (GblVal.listsizes2d.Count != 0)
                {
                    AddItemsLv(GblVal.listsizes2d.Select(v => v.ItemString).ToList());
                }
                LoadItems();
            }
        }

        private void radioButton3D_CheckedChanged(object sender, EventArgs e)
        {
            // Hides both pictures and does not reload the list, so the rows shown for 2D remain.
            if (radioButton3D.Checked)
            {
                pictureBox3D.Visible = false;
                pictureBox2D.Visible = false;
            }
        }

        private void TypeViewerForm_Load(object sender, EventArgs e)
        {
            // Forwards to the public overload so the same setup can be run again outside the Load
            // event.
            TypeViewerForm_Load();
        }

        public void TypeViewerForm_Load()
        {
            // Runs the same refresh as the 2D radio handler and also shows both group boxes.
            if (radioButton2D.Checked)
            {
                pictureBox2D.Visible = true;
                pictureBox3D.Visible = false;

                if (GblVal.listsizes2d.Count != 0)
                {
                    AddItemsLv(GblVal.listsizes2d.Select(v => v.ItemString).ToList());
                }

                LoadItems();
                ladderModeGroup.Visible = true;
                LadderGroupBox.Visible = true;



            }

            // Centres the 2D radio button over the 2D picture: X = picture X + (picture width -
            // button width) / 2, using integer division. With the designer sizes this is 68 + (143
            // - 81) / 2 = 99.
            radioButton2D.Location = new System.Drawing.Point(pictureBox2D.Location.X + (pictureBox2D.Width - radioButton2D.Width) / 2, radioButton2D.Location.Y);
            // Hides the 3D option, so the palette works in 2D mode only.
            radioButton3D.Visible = false;



        }




        private void toolStripMenuItemDelete_Click(object sender, EventArgs e)
        {
            // Sends two Escape characters to the active document so that any command in progress
            // is cancelled before the list is edited. The other menu handlers start the same way.
            Application.DocumentManager.MdiActiveDocument.SendStringToExecute('\u001B'.ToString() + '\u001B'.ToString(), true, false, false);

            // Delete works on checked rows, not on the selected row. With no checked rows it only
            // shows a message.
            if (listSizes.CheckedItems.Count == 0)
            {
                MessageBox.Show("Välj detalj att radera");
            }
            else
            {
                Systeminstallningen frmSave = new Systeminstallningen();
                DialogResult dialogResult = frmSave.ShowDialog();

                // Only Yes goes ahead with the delete; No, or closing the dialog, keeps the rows.
                if (dialogResult != DialogResult.Yes)
                {
                    frmSave.Close();
                }
                else
                {
                    List<ComponentItem> items = new List<ComponentItem>();

                    // Always edits GblVal.listsizes2d, whatever PaletteType is.
                    items = GblVal.listsizes2d;
                   
                    foreach (ListViewItem item in listSizes.CheckedItems)
                    {
                        if (radioButton2D.Checked)
                        {
                            string itemdim = item.GetSubItemFirst().ToLower() + ":" + item.SubItems[2].Text.ToLower() + ":2d:" + item.SubItems[3].Text.ToLower();

                            // Finds the item whose Id equals the row's Guid Tag. If none matches,
                            // objToRemove is null and List.Remove returns false without changing
                            // the list.
                            ComponentItem objToRemove = items.Where(v => v.Id == (Guid)item.Tag).FirstOrDefault();

                            items.Remove(objToRemove);
                        }
                    }

                   GblVal.listsizes2d = items;
                   

                    // Reloading renumbers the remaining rows from 1.
                    LoadItems();

                }
            }
        }

        private void executeToolStripMenuItem_Click(object sender, EventArgs e)
        {

            Application.DocumentManager.MdiActiveDocument.SendStringToExecute('\u001B'.ToString() + '\u001B'.ToString(), true, false, false);

            // The ListView double-click handlers call execute directly, so this check only applies
            // to the menu route.
            if (sender == null) return;
            execute();

        }

        private void execute()
        {
            Application.DocumentManager.MdiActiveDocument.SendStringToExecute('\u001B'.ToString() + '\u001B'.ToString(), true, false, false);

            // MultiSelect is false on listSizes, so at most one row is selected and execute uses
            // SelectedItems[0].
            if (listSizes.SelectedItems.Count == 0)
            {
                MessageBox.Show("Välj detalj att utföra");
            }
            else
            {
                if (listSizes.SelectedItems.Count == 0) return;

                string[] dims = listSizes.SelectedItems[0].GetSubItemFirst().Split('x');
                string drop = listSizes.SelectedItems[0].SubItems[2].Text;
                string usertext = listSizes.SelectedItems[0].SubItems[3].Text;
                // The command is built from the row's first value split on 'x' (width and scale),
                // column 2 (position) and column 3 (description).
                string mode = (radioButton2D.Checked) ? "2D" : "3D";

                string flowtype = string.Empty;
                if (mode == "3D")
                {
                    flowtype = listSizes.SelectedItems[0].SubItems[2].Text.Split('-')[1];
                }

                string width = dims[0];
                string scale = dims[1];
                string heigth = string.Empty;
                string type = string.Empty;


                if (radioButton3D.Checked)
                {
                    heigth = dims[2];
                    type = "\"" + flowtype.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";
                }
                else
                {
                    // In 2D mode the height is the literal 0 and the type is the LISP symbol nil.
                    heigth = "0";
                    type = "nil";
                }

                string caption = string.Empty;

                // The command prefix is always "Stege", whatever PaletteType is.
                caption = "Stege";

                width = width.Trim();
                scale = scale.Trim();
                heigth = heigth.Trim();

                // These checks make sure the values can be placed unquoted in the LISP expression.
                // Width, scale and height must parse as numbers, and the position may contain only
                // letters, digits, '_' and '-'. An empty position also passes, because All is true
                // for an empty string, and gives the name "c:EL_Stege__arg".
                if (!IsLispNumber(width) || !IsLispNumber(scale) || !IsLispNumber(heigth) || !IsLispSymbolPart(drop))
                {
                    MessageBox.Show("Ej giltiga värden för detalj");
                    return;
                }

                // Backslashes are escaped before quotes so that the backslashes added for quotes
                // are not doubled. For example, the text a"b becomes a\"b inside the LISP string.
                string lispUserText = usertext.Replace("\\", "\\\\").Replace("\"", "\\\"");

                if (radioButton2D.Checked)
                {
                    // The position is lowercased and then "höger" and "vänster" are rewritten, so
                    // "Höger" gives c:EL_Stege_Hoger_arg. A row "300x1", "Höger", "A" sends
                    // (c:EL_Stege_Hoger_arg "2D" 300 1 0 nil "A") followed by a space.
                    Application.DocumentManager.MdiActiveDocument.SendStringToExecute("(c:EL_" + caption + "_" + drop.ToLower().Replace("höger", "Hoger").Replace("vänster", "Vanster") + "_arg \"" + mode + "\" " +
                        width + " " + scale + " " + heigth + " " + type +
                        " \"" + lispUserText + "\") ", true, false, false);
                }
                else
                {
                    Application.DocumentManager.MdiActiveDocument.SendStringToExecute("(c:EL_" + caption + "_" + drop.Split('-')[0].ToLower().Replace("höger", "Hoger").Replace("vänster", "Vanster") + "_arg \"" + mode + "\" " +
                       width + " " + scale + " " + heigth + " " + type +
                       " \"" + lispUserText + "\") ", true, false, false);
                }

            }
        }


        private static bool IsLispNumber(string text)
        {
            // Uses the invariant culture, so "2.5" is accepted and "2,5" is rejected.
            // NumberStyles.Float also allows surrounding whitespace, a sign and an exponent such
            // as "1e3", but no thousands separators.
            double value;
            return !string.IsNullOrEmpty(text) && double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
        }

        private static bool IsLispSymbolPart(string text)
        {
            // char.IsLetterOrDigit accepts any Unicode letter, so positions such as "Överkant"
            // pass. Only "höger" and "vänster" are rewritten later.
            return text.All(c => char.IsLetterOrDigit(c) || c == '_' || c == '-');
        }

        private void pictureBox2D_Click(object sender, EventArgs e)
        {

        }

        private void toolStripMenuItemAddManual_Click(object sender, EventArgs e)
        {
            // Opens the add dialog with the Stege labels. OK adds through AddItemsLv, which skips
            // duplicates, and Retry adds through AddItemsLvMod, which always appends. Other
            // results change nothing.
            Application.DocumentManager.MdiActiveDocument.SendStringToExecute('\u001B'.ToString() + '\u001B'.ToString(), true, false, false);


            using (IxdeRoELCsBrxMgd.frmAddManual objAdd = new IxdeRoELCsBrxMgd.frmAddManual())
            {
                objAdd.button1.Visible = false;
                objAdd.Text = "Ange Stege Parametrar";
                objAdd.lblWidth.Text = "Stege Bredd";
                objAdd.lblScale.Text = "Stege Skala";
                objAdd.lblJustification.Text = "Stege Position";
                objAdd.txtLadderUserText.Text = "Stege Beskrivning";
                objAdd.txtLadderUserText.Text = String.Empty;

                DialogResult objResult = objAdd.ShowDialog();

                if (objResult == DialogResult.OK)
                {
                    string width = objAdd.txtLadderWidth.Text;
                    string scale = objAdd.txtLadderScale.Text;

                    string userText = objAdd.txtLadderUserText.Text;
                    string drop = string.Empty;
                    string mode = string.Empty;
                    string assemble = string.Empty;
                    mode = "2D";
                    drop = objAdd.cmbJustification.Text;

                    // Applies the same number normalisation as AddItemsLv and always sets the mode
                    // to 2D. Width "250.0", scale "1.50" and position "Höger" give
                    // "250x1.5:Höger:2D"; the description is appended as the fourth part. A colon
                    // typed into any field shifts the parts.
                    assemble = ((width.Contains(".") ? width.Trim().TrimEnd('0').TrimEnd('.') : width) + "x" + ((scale.Contains(".") ? scale.Trim().TrimEnd('0').TrimEnd('.') : scale))) + ":" + drop + ":" + mode;

                    AddItemsLv(new List<string>() { assemble + ":" + userText });

                }
                else if (objResult == DialogResult.Retry)
                {
                    string width = objAdd.txtLadderWidth.Text;
                    string scale = objAdd.txtLadderScale.Text;

                    string userText = objAdd.txtLadderUserText.Text;
                    string drop = string.Empty;
                    string mode = string.Empty;
                    string assemble = string.Empty;
                    mode = "2D";
                    drop = objAdd.cmbJustification.Text;

                    assemble = ((width.Contains(".") ? width.Trim().TrimEnd('0').TrimEnd('.') : width) + "x" + ((scale.Contains(".") ? scale.Trim().TrimEnd('0').TrimEnd('.') : scale))) + ":" + drop + ":" + mode;

                    AddItemsLvMod(new List<string>() { assemble + ":" + userText });
                }
            }
        }

        private void toolStripMenuItemAddFromDrawing_Click(object sender, EventArgs e)
        {
            Application.DocumentManager.MdiActiveDocument.SendStringToExecute('\u001B'.ToString() + '\u001B'.ToString(), true, false, false);



            // Only starts the addsizefromdrawing LISP function in the document. This method does
            // not change any list itself.
            Application.DocumentManager.MdiActiveDocument.SendStringToExecute("(addsizefromdrawing) ", true, false, false);

        }

        private void toolStripMenuItemModify_Click(object sender, EventArgs e)
        {
            Application.DocumentManager.MdiActiveDocument.SendStringToExecute('\u001B'.ToString() + '\u001B'.ToString(), true, false, false);

            // Modify works on the selected row, not on checked rows.
            if (listSizes.SelectedItems.Count == 0)
            {
                MessageBox.Show("Välj objekt att redigera");
            }
            else
            {
                using (IxdeRoELCsBrxMgd.frmAddManual objAdd = new IxdeRoELCsBrxMgd.frmAddManual())
                {
                    objAdd.Text = "Ange Stege Parametrar";
                    objAdd.lblWidth.Text = "Stege Bredd";
                    objAdd.lblScale.Text = "Stege Skala";
                    objAdd.lblJustification.Text = "Stege Position";
                    objAdd.txtLadderUserText.Text = "Stege Beskrivning";

                    ListViewItem lvi = listSizes.SelectedItems[0];

                    // Fills the dialog from the row: width and scale come from splitting the first
                    // value on 'x', and the position from column 2.
                    objAdd.txtLadderWidth.Text = lvi.GetSubItemFirst().Split('x')[0].Trim();
                    objAdd.txtLadderScale.Text = lvi.GetSubItemFirst().Split('x')[1].Trim();

                    if (radioButton2D.Checked)
                    {
                        objAdd.cmbJustification.Text = lvi.SubItems[2].Text.Trim();

                    }
                    else
                    {
                        objAdd.cmbJustification.Text = lvi.SubItems[2].Text.Split('-')[0].Trim();
                    }

                    // Rows built by LoadItems always have four subitems, so the description comes
                    // from column 3.
                    if (lvi.SubItems.Count == 4)
                        objAdd.txtLadderUserText.Text = lvi.SubItems[3].Text;
                    else
                        objAdd.txtLadderUserText.Text = string.Empty;


                    DialogResult objResult = objAdd.ShowDialog();

                    if (objResult == DialogResult.OK)
                    {
                        string width = objAdd.txtLadderWidth.Text;
                        string scale = objAdd.txtLadderScale.Text;
                        string alignment = objAdd.cmbJustification.Text;
                        string userText = objAdd.txtLadderUserText.Text;

                        string mode = string.Empty;
                        string assemble = string.Empty;

                        List<ComponentItem> items = new List<ComponentItem>();

                        // Like delete, this edits GblVal.listsizes2d whatever PaletteType is, and
                        // the selected row's Guid Tag must match an item in that list.
                        items = GblVal.listsizes2d;


                        mode = "2D";
                        assemble = ((width.Contains(".") ? width.Trim().TrimEnd('0').TrimEnd('.') : width) + "x" + ((scale.Contains(".") ? scale.Trim().TrimEnd('0').TrimEnd('.') : scale))) + ":" + alignment + ":" + mode;

                        string itemths = lvi.GetSubItemFirst().ToLower() + ":" + lvi.SubItems[2].Text.ToLower() + ":2d:" + lvi.SubItems[3].Text.ToLower();

                        // Pairs each item with its index so the matching item can be changed in
                        // place, which keeps its Id and SequenceNumber and therefore its row
                        // position.
                        var itemToChange = items.Select((v, index) => new { Value = v, Index = index, Id = v.Id }).Where(v1 => v1.Id == (Guid)lvi.Tag).FirstOrDefault();

                        // ItemString is rebuilt from the dialog values, and Dimension, Alignment,
                        // Beskrivning and DrawMode are set to match, so all five fields stay
                        // consistent.
                        items[itemToChange.Index].ItemString = assemble + ":" + userText;
                        items[itemToChange.Index].Dimension = (((width.Contains(".") ? width.Trim().TrimEnd('0').TrimEnd('.') : width) + "x" + ((scale.Contains(".") ? scale.Trim().TrimEnd('0').TrimEnd('.') : scale))));
                        items[itemToChange.Index].Alignment = alignment;
                        items[itemToChange.Index].Beskrivning = userText;
                        items[itemToChange.Index].DrawMode = mode;

                        GblVal.listsizes2d = items;
                        LoadItems();
                    }
                    else if (objResult == DialogResult.Retry)
                    {
                        string width = objAdd.txtLadderWidth.Text;
                        string scale = objAdd.txtLadderScale.Text;

                        string userText = objAdd.txtLadderUserText.Text;
                        string drop = string.Empty;
                        string mode = string.Empty;
                        string assemble = string.Empty;
                        mode = "2D";
                        drop = objAdd.cmbJustification.Text;

                        assemble = ((width.Contains(".") ? width.Trim().TrimEnd('0').TrimEnd('.') : width) + "x" + ((scale.Contains(".") ? scale.Trim().TrimEnd('0').TrimEnd('.') : scale))) + ":" + drop + ":" + mode;

                        AddItemsLvMod(new List<string>() { assemble + ":" + userText });
                    }
                }
            }
        }

        private void listSizes_DoubleClick(object sender, EventArgs e)
        {
            execute();
        }

        private void exportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Application.DocumentManager.MdiActiveDocument.SendStringToExecute('\u001B'.ToString() + '\u001B'.ToString(), true, false, false);
            export();
        }

        private void export()
        {
            // Both global lists must be non-null here. The export dialog opens only when at least
            // one of them has entries.
            if (GblVal.listsizes2d.Count == 0 && GblVal.listsizesranna2d.Count == 0)
            {
                MessageBox.Show("Ingen detalj vald för export");
            }
            else
            {
                    using (Form1 objExport = new Form1())
                    {
                        if (objExport.ShowDialog() == DialogResult.OK)
                        {
                            // Leaving the export dialog with nothing checked ends the export with
                            // a message.
                            if (objExport.listToExport.CheckedItems.Count == 0)
                            {
                                MessageBox.Show("Ingen detalj vald för export");

                                return;
                            }

                            SaveFileDialog saveFileDialog = new SaveFileDialog();


                            saveFileDialog.Title = "Export sizes";
                            saveFileDialog.Filter = "*.xml|*.xml";
                            saveFileDialog.DefaultExt = "xml";

                            string filename = string.Empty;

                            // Cancelling the save dialog ends the export silently.
                            if (saveFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                            {
                                filename = saveFileDialog.FileName;
                            }
                            else
                            {
                                return;
                            }

                            System.IO.FileInfo originalFile = new System.IO.FileInfo(filename);

                            var lst = new List<string>();


                            // The texts of the checked entries in the export dialog are collected
                            // in order, and all of them, whatever their text, are passed to
                            // GblVal.Export with the chosen file name. For example, checking only
                            // "Stege 2D" passes the list {"Stege 2D"}.
                            for (int i = 0; i < objExport.listToExport.Items.Count; i++)
                            {
                                if (objExport.listToExport.GetItemChecked(i))
                                {
                                    string item = objExport.listToExport.GetItemText(objExport.listToExport.Items[i]);

                                    lst.Add(item);

                                    // Entry texts are compared case-insensitively with "stege 2d"
                                    // and "ränna 2d".
                                    if (item.ToLower() == "stege 2d")
                                    {
                                        Cursor = Cursors.WaitCursor;

                                        var exportFileName = originalFile.Directory.FullName + "\\" + originalFile.Name.Split('.')[0] + "_stege2d.xml";

                                        // Stege 2D

                                        try
                                        {
                                            Component3D objNewComponent = new Component3D();

                                            objNewComponent.List = GblVal.listsizes2d.Select(v => v.ItemString).ToList();
                                            objNewComponent.Drawmode = "2d";
                                            objNewComponent.ComponentType = "stege";


                                            Cursor = Cursors.Arrow;
                                        }
                                        catch (Exception esa)
                                        {
                                            Cursor = Cursors.Arrow;
                                            MessageBox.Show("Exportej utförd. " + esa.Message + " " + esa.StackTrace);
                                        }
                                    }
                                    else if (item.ToLower() == "ränna 2d")
                                    {
                                        Cursor = Cursors.WaitCursor;

                                        var exportFileName = originalFile.Directory.FullName + "\\" + originalFile.Name.Split('.')[0] + "_ränna2d.xml";

                                        // Ränna 2D

                                        try
                                        {
                                            Component3D objNewComponent = new Component3D();

                                            objNewComponent.List = GblVal.listsizesranna2d.Select(v => v.ItemString).ToList();
                                            objNewComponent.Drawmode = "2d";
                                            objNewComponent.ComponentType = "ranna";


                                            Cursor = Cursors.Arrow;
                                        }
                                        catch (Exception esa)
                                        {
                                            Cursor = Cursors.Arrow;
                                            MessageBox.Show("Exportej utförd. " + esa.Message + " " + esa.StackTrace);
                                        }

                                    }

                                }
                            }

                            if (lst.Count != 0)
                                GblVal.Export(filename, lst);


                            MessageBox.Show("Export genomförd");
                        }
                    }
            }
        }

        private void importToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Application.DocumentManager.MdiActiveDocument.SendStringToExecute('\u001B'.ToString() + '\u001B'.ToString(), true, false, false);
            importall();
        }

        private void importall()
        {

            // Only one .xml file can be picked, and the dialog starts in GblVal.AppPath.
            OpenFileDialog objOpenLadderFile = new OpenFileDialog();
            objOpenLadderFile.Filter = "*.xml|*.xml";
            objOpenLadderFile.DefaultExt = "xml";
            objOpenLadderFile.Multiselect = false;

            objOpenLadderFile.InitialDirectory = iutility.GblVal.AppPath;


            if (objOpenLadderFile.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                string filename = objOpenLadderFile.FileName;

                DialogResult dialogresult = DialogResult.None;

                bool gotItems = false;

                Cursor = Cursors.WaitCursor;

                List<string> items = new List<string>();



                Component3D obj = new Component3D();
                Component3DList lstobj = new Component3DList();

                string importfromXML = filename;

                try
                {
                    string xmlData = System.IO.File.ReadAllText(importfromXML);

                    // The raw file text must contain "Component3DList" and must deserialise into a
                    // Component3DList. Otherwise a message is shown and nothing is imported. Read
                    // or parse errors are caught and reported the same way.
                    if (xmlData.Contains("Component3DList"))
                    {
                        lstobj = GblVal.DeserialiseObject<Component3DList>(importfromXML);

                        if (lstobj == null)
                        {
                            Cursor = Cursors.Arrow;
                            MessageBox.Show("Ej giltigt filformat " + importfromXML);
                            return;
                        }

                    }
                    else
                    {
                        Cursor = Cursors.Arrow;
                        MessageBox.Show("Ej giltigt filformat " + importfromXML);
                        return;
                    }

                }
                catch (Exception ex)
                {
                    Cursor = Cursors.Arrow;
                    MessageBox.Show("Ej giltigt filformat " + ex.Message + " " + ex.StackTrace);
                    return;
                }


                // The question is asked once, after the file has been validated, and its answer
                // applies to every component in the file. No appends everything through
                // AddItemsLvMod; Yes skips duplicates through AddItemsLv.
                dialogresult = MessageBox.Show("Vill du ersätta befintlig storlek", "Import", MessageBoxButtons.YesNo);

                try
                {

                    if (obj != null && obj.List != null && obj.List.Count != 0)
                    {
                        if (obj.ComponentType == "stege")
                        {
                            if (dialogresult == System.Windows.Forms.DialogResult.No)
                                AddItemsLvMod(obj.List, "stege");
                            else
                                AddItemsLv(obj.List, "stege");
                        }
                        else if (obj.ComponentType == "ranna")
                        {
                            if (dialogresult == System.Windows.Forms.DialogResult.No)
                            {
                                AddItemsLvMod(obj.List, "ränna");
                                TypeViewerFormRanna.getInstance().AddItemsLvMod(obj.List, "ränna");
                            }
                            else
                            {
                                AddItemsLv(obj.List, "ränna");
                                TypeViewerFormRanna.getInstance().AddItemsLv(obj.List, "ränna");
                            }
                        }
                        else
                        {
                            Cursor = Cursors.Arrow;
                            MessageBox.Show("Ej giltigt filformat " + obj.ComponentType);
                            return;
                        }

                    }
                    else if (lstobj != null && lstobj.Components != null && lstobj.Components.Count != 0)
                    {
                        // Components are handled in file order and null entries are skipped.
                        // "stege" entries go to GblVal.listsizes2d and "ranna" entries to
                        // GblVal.listsizesranna2d through the type "ränna".
                        foreach (Component3D itemtoAdd in lstobj.Components)
                        {
                            if (itemtoAdd == null)
                                continue;
                            else
                            {
                                if (itemtoAdd.ComponentType == "stege")
                                {
                                    if (dialogresult == System.Windows.Forms.DialogResult.No)
                                        AddItemsLvMod(itemtoAdd.List, "stege");
                                    else
                                        AddItemsLv(itemtoAdd.List, "stege");
                                }
                                else if (itemtoAdd.ComponentType == "ranna")
                                {
                                    if (dialogresult == System.Windows.Forms.DialogResult.No)
                                    {
                                        AddItemsLvMod(itemtoAdd.List, "ränna");
                                        // AddItemsLvMod has already appended to the shared ränna
                                        // list, so the ränna palette only needs a reload. On Yes,
                                        // its AddItemsLv finds every entry already present and
                                        // just reloads. Both branches require
                                        // TypeViewerFormRanna.getInstance() to return an instance.
                                        TypeViewerFormRanna.getInstance().LoadItems();
                                    }
                                    else
                                    {
                                        AddItemsLv(itemtoAdd.List, "ränna");
                                        TypeViewerFormRanna.getInstance().AddItemsLv(itemtoAdd.List, "ränna");

                                    }
                                }
                                else
                                {
                                    // An unknown ComponentType stops the import at that component.
                                    // Components handled before it stay in the lists.
                                    Cursor = Cursors.Arrow;
                                    MessageBox.Show("Ej giltigt filformat " + itemtoAdd.ComponentType);
                                    return;
                                }
                            }
                        }
                    }
                }
                catch (Exception esa)
                {
                    Cursor = Cursors.Arrow;
                    MessageBox.Show("Import misslyckades " + esa.Message + " " + esa.StackTrace);
                    return;
                }

                gotItems = true;

                if (gotItems)
                    MessageBox.Show("Import utförd");

                Cursor = Cursors.Arrow;


            }



        }

        private void listSizes_MouseDown(object sender, MouseEventArgs e)
        {
            bool enable = false;

            // On a right-button press, the item actions are enabled only in 2D mode with a
            // non-empty GblVal.listsizes2d, and import is always enabled. Any other press disables
            // everything except import. MouseUp then refines these states.
            if (e.Button == MouseButtons.Right)
            {


                if (radioButton2D.Checked)
                {
                    enable = (GblVal.listsizes2d != null && GblVal.listsizes2d.Count != 0) ? true : false;
                }

            }


            if (enable == true)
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



            if (enable == true)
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


        private void listSizes_MouseUp(object sender, MouseEventArgs e)
        {
            // Applies the rules that depend on checked and selected rows after MouseDown has set
            // the base state. For example, with two rows checked and one selected, Delete is on
            // and execute and modify are off. With exactly one checked and one selected, all three
            // are on.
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

                    // With no rows checked, execute and modify depend only on whether a row is
                    // selected.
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


                # region IF BOTH SELECTED AND CHECKED SET STUFF

                if (listSizes.CheckedItems.Count == 1 && listSizes.SelectedItems.Count == 1)
                {
                    toolStripMenuItemDelete.Enabled = true;
                    executeToolStripMenuItem.Enabled = true;
                    toolStripMenuItemModify.Enabled = true;
                }

                #endregion
            }
        }

        private void väljAllaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // These three handlers change only the check boxes. Delete acts on checked rows, while
            // execute and modify act on the selected row.
            foreach (ListViewItem lvi in listSizes.Items)
            {
                lvi.Checked = true;
            }
        }

        private void väljBortAllaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem lvi in listSizes.Items)
            {
                lvi.Checked = false;
            }
        }

        private void väljInverteratToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem lvi in listSizes.Items)
            {
                lvi.Checked = !lvi.Checked;
            }
        }

        private void reorderList(ListView lv, List<ComponentItem> list)
        {
            // First gives every item a number above the list's count, so items that have no row in
            // the view sort after all the shown ones and keep their order among themselves.
            for (int i = 0; i < list.Count; i++)
            {
                list[i].SequenceNumber = list.Count + i + 1;
            }


            //ReOrder
            for (int i = 0; i < lv.Items.Count; i++)
            {
                ListViewItem lvi = lv.Items[i];

                Guid id = (Guid)lvi.Tag;

                ComponentItem obj = list.Where(v => v.Id == id).FirstOrDefault();

                if (obj != null)
                {
                    obj.SequenceNumber = i + 1;
                }

                lvi.SubItems[0].Text = (i + 1).ToString();
            }
        }

        private void listSizes_DragDrop(object sender, DragEventArgs e)
        {
            // Copies the view's row order, as it stands when this handler runs, into the
            // SequenceNumber of the current palette's list, so the next LoadItems shows the same
            // order.
            if (this.PaletteType.ToLower() == "stege")
            {
                if (radioButton2D.Checked)
                {
                    reorderList(listSizes, GblVal.listsizes2d);
                }
            }
            else if (this.PaletteType.ToLower() == "ränna")
            {

                if (radioButton2D.Checked)
                {
                    reorderList(listSizes, GblVal.listsizesranna2d);
                }
            }
        }

        public void SortListView(ListView MyListView, int Index)
        {
            //Create the DataTable and cloumns to bind to the ListView.
            DataTable MyTable = new DataTable();

            foreach (ColumnHeader ch in MyListView.Columns)
            {
                MyTable.Columns.Add(ch.Text);
            }

            // The first row alone decides how many numeric Dim columns there are. Its dimension
            // text is cut at the first space and split on 'x', so "300x1.5 (2)" gives two. Later
            // rows must have at least that many parts, and the view must have at least one row.
            string[] d = MyListView.Items[0].SubItems[1].Text.Split(' ')[0].Split('x');

            if (d.Length == 1)
            {
                MyTable.Columns.Add("Dim1", typeof(double));
            }
            else if (d.Length == 2)
            {
                MyTable.Columns.Add("Dim1", typeof(double));
                MyTable.Columns.Add("Dim2", typeof(double));
            }
            else if (d.Length == 3)
            {
                MyTable.Columns.Add("Dim1", typeof(double));
                MyTable.Columns.Add("Dim2", typeof(double));
                MyTable.Columns.Add("Dim3", typeof(double));
            }

            MyTable.Columns.Add("Id", typeof(Guid));

            foreach (ListViewItem lvi in MyListView.Items)
            {
                DataRow dr = MyTable.NewRow();
                for (int i = 0; i < MyListView.Columns.Count; i++)
                {
                    if (i == 0) // Serial No
                    {
                        // The index is stored zero-padded to four digits so that text sorting
                        // follows numeric order, for example "0002" before "0010". The row text
                        // must parse as an integer.
                        dr[i] = Convert.ToInt32(lvi.Text).ToString("0000");
                    }
                    else
                    {
                        if (MyListView.Columns[i].Text.ToLower() == "position")
                        {
                            // In the "Position" column, "Överkant" is stored as "Overkant" for
                            // sorting and changed back when the rows are rebuilt, so the text
                            // shown is unchanged.
                            dr[i] = lvi.SubItems[i].Text.Replace("Överkant", "Overkant");
                        }
                        else
                        {
                            dr[i] = lvi.SubItems[i].Text;
                        }

                        if (i == 1)
                        {
                            if (d.Length == 1)
                            {
                                // The numbers are parsed with the invariant culture after the text
                                // is cut at the first space, so a count suffix is ignored.
                                // "300x1.5 (2)" gives Dim1 = 300 and Dim2 = 1.5.
                                dr["Dim1"] = Convert.ToDouble(lvi.SubItems[i].Text.Split(' ')[0], CultureInfo.InvariantCulture);
                            }
                            else if (d.Length == 2)
                            {
                                dr["Dim1"] = Convert.ToDouble(lvi.SubItems[i].Text.Split(' ')[0].Split('x')[0], CultureInfo.InvariantCulture);
                                dr["Dim2"] = Convert.ToDouble(lvi.SubItems[i].Text.Split(' ')[0].Split('x')[1], CultureInfo.InvariantCulture);
                            }
                            else if (d.Length == 3)
                            {
                                dr["Dim1"] = Convert.ToDouble(lvi.SubItems[i].Text.Split(' ')[0].Split('x')[0], CultureInfo.InvariantCulture);
                                dr["Dim2"] = Convert.ToDouble(lvi.SubItems[i].Text.Split(' ')[0].Split('x')[1], CultureInfo.InvariantCulture);
                                dr["Dim3"] = Convert.ToDouble(lvi.SubItems[i].Text.Split(' ')[0].Split('x')[2], CultureInfo.InvariantCulture);
                            }
                        }
                    }
                }

                dr["Id"] = (Guid)lvi.Tag;

                MyTable.Rows.Add(dr);
            }

            //Determine whether the column is being sorted for the first time.
            //If so, set the sort direction to descending.

            string sSortDirection = string.Empty;

            // A repeated click on the same column toggles the direction, and a click on a new
            // column starts with DESC. For example, the Position column gives DESC on the first
            // click and ASC on the second, and a following click on Dimension gives DESC.
            if (LastCol == Index)
            {
                if (LastSort == "ASC" || LastSort == string.Empty || LastSort == null)
                {
                    sSortDirection = "DESC";
                    LastSort = "DESC";
                }
                else
                {
                    sSortDirection = "ASC";
                    LastSort = "ASC";
                }
            }
            else
            {
                sSortDirection = "DESC";
                LastSort = "DESC";
            }

            LastCol = Index;

            //Clear out the current items.
            MyListView.Items.Clear();

            //Sort the DataTable.
            if (Index == 1)
            {
                // The Dimension column is sorted numerically by Dim1, then Dim2, then Dim3, all in
                // one direction, so "50x1" comes before "300x1" in ascending order.
                if (d.Length == 1)
                {
                    MyTable.DefaultView.Sort = "Dim1 " + sSortDirection;
                }
                else if (d.Length == 2)
                {
                    MyTable.DefaultView.Sort = "Dim1 " + sSortDirection + ",Dim2 " + sSortDirection;
                }
                else if (d.Length == 3)
                {
                    MyTable.DefaultView.Sort = "Dim1 " + sSortDirection + ",Dim2 " + sSortDirection + ",Dim3 " + sSortDirection;
                }
            }
            else
            {
                // Any other column is sorted as text by the DataTable column named after its
                // header, for example "Position DESC".
                MyTable.DefaultView.Sort = MyListView.Columns[Index].Text + " " + sSortDirection;
            }

            // ToTable copies the rows in their sorted order so they can be read back in that
            // order.
            MyTable = MyTable.DefaultView.ToTable();


            // Add the items to the data table with proper columns
            foreach (DataRow row in MyTable.Rows)
            {
                //Declare the listviewitem and subitems/

                ListViewItem lvi = new ListViewItem();
                List<string> lstSubItems = new List<string>();

                //assign the data to the list view items and subitems. Content first

                if (MyTable.Columns.Contains("Dim1"))
                {
                    // The Dim columns are removed while the first row is handled, leaving the
                    // header columns followed by Id. For later rows these checks find nothing to
                    // remove.
                    MyTable.Columns.Remove("Dim1");
                }

                if (MyTable.Columns.Contains("Dim2"))
                {
                    MyTable.Columns.Remove("Dim2");
                }

                if (MyTable.Columns.Contains("Dim3"))
                {
                    MyTable.Columns.Remove("Dim3");
                }


                // Count - 1 leaves out the last column, Id. Its value goes to the Tag instead.
                for (int k = 0; k < MyTable.Columns.Count - 1; k++)
                {
                    if (k == 0)
                    {
                        // Removes the zero padding again, so "0004" is shown as "4".
                        lvi.Text = Convert.ToInt32(row[k].ToString()).ToString();
                    }
                    else
                    {
                        if (k < MyListView.Columns.Count)
                        {
                            if (MyListView.Columns[k].Text.ToLower() == "position")
                            {
                                lstSubItems.Add(row[k].ToString().Replace("Overkant", "Överkant"));
                            }
                            else
                            {
                                lstSubItems.Add(row[k].ToString());
                            }
                        }
                        else
                        {
                            lstSubItems.Add(row[k].ToString());
                        }
                    }
                }

                // The Tag gets the original Guid back, so delete, modify and reorderList still
                // find each row's item after sorting.
                lvi.Tag = row["Id"];

                lvi.SubItems.AddRange(lstSubItems.ToArray());
                MyListView.Items.Add(lvi);
            }
        }

        private void listSizes_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // Clicks on the index column or on an empty list are ignored; SortListView needs at
            // least one row.
            if (e.Column == 0 || listSizes.Items.Count == 0)
                return;

            SortListView(listSizes, e.Column);

            // Saves the sorted row order into SequenceNumber and renumbers the index column, so
            // LoadItems shows the same order later.
            if (this.PaletteType.ToLower() == "stege")
            {
                reorderList(listSizes, GblVal.listsizes2d);
            }
            else if (this.PaletteType.ToLower() == "ränna")
            {
                reorderList(listSizes, GblVal.listsizesranna2d);
            }
        }

        #endregion





        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Any exception thrown while disposing the components or the base control is caught
            // and ignored.
            try
            {
                if (disposing)
                {
                    if (components != null)
                    {
                        components.Dispose();
                    }
                }
                base.Dispose(disposing);
            }
            catch (System.Exception)
            {
            }

        }




        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.LadderGroupBox = new System.Windows.Forms.GroupBox();
            this.ladderModeGroup = new System.Windows.Forms.GroupBox();
            this.radioButton3D = new System.Windows.Forms.RadioButton();
            this.radioButton2D = new System.Windows.Forms.RadioButton();
            this.pictureBox2D = new System.Windows.Forms.PictureBox();
            this.pictureBox3D = new System.Windows.Forms.PictureBox();
            this.listSizes = new DalbeLor.NoDoubleClickAutoCheckListview();
            this.SerialNo = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.Sizes = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.Justification = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.UserText = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.executeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemAddManual = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemAddFromDrawing = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemModify = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.exportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.importToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.väljAllaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.väljBortAllaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.väljInverteratToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.LadderGroupBox.SuspendLayout();
            this.ladderModeGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2D)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3D)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // LadderGroupBox
            // 
            this.LadderGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.LadderGroupBox.Controls.Add(this.ladderModeGroup);
            this.LadderGroupBox.Controls.Add(this.listSizes);
            this.LadderGroupBox.Location = new System.Drawing.Point(9, 6);
            this.LadderGroupBox.Name = "LadderGroupBox";
            this.LadderGroupBox.Size = new System.Drawing.Size(302, 396);
            this.LadderGroupBox.TabIndex = 0;
            this.LadderGroupBox.TabStop = false;
            // 
            // ladderModeGroup
            // 
            this.ladderModeGroup.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.ladderModeGroup.Controls.Add(this.radioButton3D);
            this.ladderModeGroup.Controls.Add(this.radioButton2D);
            this.ladderModeGroup.Controls.Add(this.pictureBox3D);
            this.ladderModeGroup.Controls.Add(this.pictureBox2D);
            this.ladderModeGroup.Location = new System.Drawing.Point(8, 19);
            this.ladderModeGroup.Name = "ladderModeGroup";
            this.ladderModeGroup.Size = new System.Drawing.Size(278, 140);
            this.ladderModeGroup.TabIndex = 5;
            this.ladderModeGroup.TabStop = false;
            // 
            // radioButton3D
            // 
            this.radioButton3D.Enabled = false;
            this.radioButton3D.AutoSize = true;
            this.radioButton3D.Location = new System.Drawing.Point(142, 12);
            this.radioButton3D.Name = "radioButton3D";
            this.radioButton3D.Size = new System.Drawing.Size(81, 17);
            this.radioButton3D.TabIndex = 1;
            this.radioButton3D.Text = "Ladder - 3D";
            this.radioButton3D.UseVisualStyleBackColor = true;
            this.radioButton3D.CheckedChanged += new System.EventHandler(this.radioButton3D_CheckedChanged);
            // 
            // radioButton2D
            // 
            this.radioButton2D.AutoSize = true;
            this.radioButton2D.Checked = true;
            this.radioButton2D.Location = new System.Drawing.Point(55, 12);
            this.radioButton2D.Name = "radioButton2D";
            this.radioButton2D.Size = new System.Drawing.Size(81, 17);
            this.radioButton2D.TabIndex = 0;
            this.radioButton2D.TabStop = true;
            this.radioButton2D.Text = "Ladder - 2D";
            this.radioButton2D.UseVisualStyleBackColor = true;
            this.radioButton2D.CheckedChanged += new System.EventHandler(this.radioButton2D_CheckedChanged);
            // 
            // pictureBox2D
            // 
            this.pictureBox2D.Image = global::DalbeLor.Properties1.Resources.ladder2d_white;
            this.pictureBox2D.Location = new System.Drawing.Point(68, 36);
            this.pictureBox2D.Name = "pictureBox2D";
            this.pictureBox2D.Size = new System.Drawing.Size(143, 100);
            this.pictureBox2D.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox2D.TabIndex = 6;
            this.pictureBox2D.TabStop = false;
            this.pictureBox2D.Click += new System.EventHandler(this.pictureBox2D_Click);
            // 
            // pictureBox3D
            // 
            this.pictureBox3D.Image = global::DalbeLor.Properties1.Resources.ladder3d_white;
            this.pictureBox3D.Location = new System.Drawing.Point(68, 36);
            this.pictureBox3D.Name = "pictureBox3D";
            this.pictureBox3D.Size = new System.Drawing.Size(143, 100);
            this.pictureBox3D.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox3D.TabIndex = 8;
            this.pictureBox3D.TabStop = false;
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(177, 6);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.väljAllaToolStripMenuItem,
            this.väljBortAllaToolStripMenuItem,
            this.väljInverteratToolStripMenuItem});
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(180, 22);
            this.toolStripMenuItem1.Text = "Välj";
            // 
            // listSizes
            // 
            this.listSizes.AllowDrop = true;
            this.listSizes.AllowReorder = true;
            this.listSizes.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listSizes.CheckBoxes = true;
            this.listSizes.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.SerialNo,
            this.Sizes,
            this.Justification,
            this.UserText});
            this.listSizes.ContextMenuStrip = this.contextMenuStrip1;
            this.listSizes.FullRowSelect = true;
            this.listSizes.GridLines = true;
            this.listSizes.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Clickable;
            this.listSizes.Location = new System.Drawing.Point(8, 169);
            this.listSizes.MultiSelect = false;
            this.listSizes.Name = "listSizes";
            this.listSizes.Size = new System.Drawing.Size(288, 221);
            this.listSizes.TabIndex = 11;
            this.listSizes.UseCompatibleStateImageBehavior = false;
            this.listSizes.View = System.Windows.Forms.View.Details;
            this.listSizes.SelectedIndexChanged += new System.EventHandler(this.listSizes_SelectedIndexChanged);
            this.listSizes.DoubleClick += new System.EventHandler(this.listSizes_DoubleClick);
            this.listSizes.MouseUp += new System.Windows.Forms.MouseEventHandler(this.listSizes_MouseUp);
            this.listSizes.MouseDown += new System.Windows.Forms.MouseEventHandler(this.listSizes_MouseDown);
            this.listSizes.DragDrop += new System.Windows.Forms.DragEventHandler(this.listSizes_DragDrop);
            this.listSizes.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listSizes_ColumnClick);
            // 
            // SerialNo
            // 
            this.SerialNo.Text = "SNo";
            this.SerialNo.Width = 40;
            // 
            // Sizes
            // 
            this.Sizes.Text = "Dimension";
            this.Sizes.Width = 70;
            // 
            // Justification
            // 
            this.Justification.Text = "Position";
            this.Justification.Width = 85;
            // 
            // UserText
            // 
            this.UserText.Text = "Beskrivning";
            this.UserText.Width = 70;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.executeToolStripMenuItem,
            this.toolStripMenuItemAddManual,
            this.toolStripMenuItemAddFromDrawing,
            this.toolStripMenuItemModify,
            this.toolStripMenuItemDelete,
            this.exportToolStripMenuItem,
            this.importToolStripMenuItem,
            this.toolStripSeparator1,
            this.toolStripMenuItem1});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(181, 158);
            // 
            // executeToolStripMenuItem
            // 
            this.executeToolStripMenuItem.Name = "executeToolStripMenuItem";
            this.executeToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.executeToolStripMenuItem.Text = "Sätt in detalj";
            this.executeToolStripMenuItem.Click += new System.EventHandler(this.executeToolStripMenuItem_Click);
            // 
            // toolStripMenuItemAddManual
            // 
            this.toolStripMenuItemAddManual.Name = "toolStripMenuItemAddManual";
            this.toolStripMenuItemAddManual.Size = new System.Drawing.Size(180, 22);
            this.toolStripMenuItemAddManual.Text = "Lägg till - Manuellt";
            this.toolStripMenuItemAddManual.Click += new System.EventHandler(this.toolStripMenuItemAddManual_Click);
            // 
            // toolStripMenuItemAddFromDrawing
            // 
            this.toolStripMenuItemAddFromDrawing.Name = "toolStripMenuItemAddFromDrawing";
            this.toolStripMenuItemAddFromDrawing.Size = new System.Drawing.Size(180, 22);
            this.toolStripMenuItemAddFromDrawing.Text = "Lägg till från modell";
            this.toolStripMenuItemAddFromDrawing.Click += new System.EventHandler(this.toolStripMenuItemAddFromDrawing_Click);
            // 
            // toolStripMenuItemModify
            // 
            this.toolStripMenuItemModify.Name = "toolStripMenuItemModify";
            this.toolStripMenuItemModify.Size = new System.Drawing.Size(180, 22);
            this.toolStripMenuItemModify.Text = "Modifiera";
            this.toolStripMenuItemModify.Click += new System.EventHandler(this.toolStripMenuItemModify_Click);
            // 
            // toolStripMenuItemDelete
            // 
            this.toolStripMenuItemDelete.Enabled = false;
            this.toolStripMenuItemDelete.Name = "toolStripMenuItemDelete";
            this.toolStripMenuItemDelete.Size = new System.Drawing.Size(180, 22);
            this.toolStripMenuItemDelete.Text = "Radera";
            this.toolStripMenuItemDelete.Click += new System.EventHandler(this.toolStripMenuItemDelete_Click);
            // 
            // exportToolStripMenuItem
            // 
            this.exportToolStripMenuItem.Name = "exportToolStripMenuItem";
            this.exportToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.exportToolStripMenuItem.Text = "Export - detaljlista";
            this.exportToolStripMenuItem.Click += new System.EventHandler(this.exportToolStripMenuItem_Click);
            // 
            // importToolStripMenuItem
            // 
            this.importToolStripMenuItem.Name = "importToolStripMenuItem";
            this.importToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.importToolStripMenuItem.Text = "Import - detaljlista";
            this.importToolStripMenuItem.Click += new System.EventHandler(this.importToolStripMenuItem_Click);
            // 
            // väljAllaToolStripMenuItem
            // 
            this.väljAllaToolStripMenuItem.Name = "väljAllaToolStripMenuItem";
            this.väljAllaToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.väljAllaToolStripMenuItem.Text = "Välj alla";
            this.väljAllaToolStripMenuItem.Click += new System.EventHandler(this.väljAllaToolStripMenuItem_Click);
            // 
            // väljBortAllaToolStripMenuItem
            // 
            this.väljBortAllaToolStripMenuItem.Name = "väljBortAllaToolStripMenuItem";
            this.väljBortAllaToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.väljBortAllaToolStripMenuItem.Text = "Välj bort alla";
            this.väljBortAllaToolStripMenuItem.Click += new System.EventHandler(this.väljBortAllaToolStripMenuItem_Click);
            // 
            // väljInverteratToolStripMenuItem
            // 
            this.väljInverteratToolStripMenuItem.Name = "väljInverteratToolStripMenuItem";
            this.väljInverteratToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.väljInverteratToolStripMenuItem.Text = "Välj Inverterat";
            this.väljInverteratToolStripMenuItem.Click += new System.EventHandler(this.väljInverteratToolStripMenuItem_Click);




            // 
            // TypeViewerForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.LadderGroupBox);
            this.Name = "TypeViewerFormStege";
            this.Size = new System.Drawing.Size(326, 405);
            this.Load += new System.EventHandler(this.TypeViewerForm_Load);
            this.LadderGroupBox.ResumeLayout(false);
            this.ladderModeGroup.ResumeLayout(false);
            this.ladderModeGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2D)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3D)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
        static int brh;
        public Label[] labls = new Label[0];
        /// <summary>
        /// Static and shared by every instance: each constructor overwrites it, and getInstance
        /// returns it.
        /// </summary>
        private static TypeViewerFormStege _view;

        /// <summary>
        /// Keeps the sort state between column clicks. LastCol starts at 0, and column 0 is never
        /// sorted, so the first click on any column sorts descending.
        /// </summary>
        int LastCol;
        string LastSort;
        /// <summary>
        /// Required designer variable
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private GroupBox LadderGroupBox;
        private GroupBox ladderModeGroup;
        private RadioButton radioButton3D;
        private RadioButton radioButton2D;
        private PictureBox pictureBox3D;
        private PictureBox pictureBox2D;
        private ContextMenuStrip contextMenuStrip1;
        /// <summary>
        /// Has four columns: SNo, Dimension, Position and Beskrivning. SortListView uses the header
        /// texts as DataTable column names and checks for "Position" to swap "Överkant", so
        /// renaming a header changes how sorting works.
        /// </summary>
        private NoDoubleClickAutoCheckListview listSizes;
        private ColumnHeader SerialNo;
        private ColumnHeader Sizes;
        private ColumnHeader Justification;
        private ColumnHeader UserText;
        private ToolStripMenuItem toolStripMenuItemAddManual;
        private ToolStripMenuItem toolStripMenuItemAddFromDrawing;
        private ToolStripMenuItem toolStripMenuItemDelete;
        private ToolStripMenuItem executeToolStripMenuItem;
        private ToolStripMenuItem toolStripMenuItemModify;
        private ToolStripMenuItem exportToolStripMenuItem;
        private ToolStripMenuItem importToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem toolStripMenuItem1;
        private ToolStripMenuItem väljAllaToolStripMenuItem;
        private ToolStripMenuItem väljBortAllaToolStripMenuItem;
        private ToolStripMenuItem väljInverteratToolStripMenuItem;
    }


}
