/*
 * Drives the CBATTE editor. Load reads the public fields data, blockrefs, alldwgdata,
 * selected_data and the call-back flags, so these must be set before the form is shown. The user's
 * edits build a list of values to write in listView3, keyed by tag and block. Each button that
 * hands work back ends in CloseWith, which stores a BDialogResult in GblVal and closes;
 * CloseWithValues first copies the value list into GblVal. Because Load sets the result to Cancel,
 * a close that skips CloseWith reports Cancel. FormClosing runs on every close path and saves the
 * tab indexes, drawing list and script path, which the constructor and Load read back the next
 * time the editor opens.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace IxdeRoBATTEUI
{
    /// <summary>
    /// The CBATTE editor. "Current drawing" lists the attributes (one row per tag) and blocks it is
    /// given; the user picks a tag and block, types a value and sets it into the list of values to
    /// write, then chooses an action. "Drawings" lists DWG files (attributes read from them, a
    /// script file) and their layouts for batch plotting. The action and what goes with it are put
    /// into GblVal when the form closes; closing it any other way is Cancel.
    /// </summary>
    public class frmMain : Form
    {
        /// <summary>
        /// When set, Load refills the values list from selected_datam if is_call_back_from_selectm
        /// is also set and selected_datam is not null, and otherwise from selected_data.
        /// </summary>
        public bool is_call_back;
        public bool is_call_back_from_select;
        public bool is_call_back_from_selectm;
        /// <summary>
        /// Rows shown in listView1 and used for the block names in Load; btnAllLayouts_Click
        /// replaces this list with a fresh read.
        /// </summary>
        public List<Attribute> data = new List<Attribute>();
        public List<Attribute> selected_data;
        public List<Attribute> selected_datam;
        /// <summary>
        /// Left null, listViewAll stays empty on load; btnReadAttributes_Click rebuilds it from
        /// every listed drawing.
        /// </summary>
        public List<Attribute> alldwgdata;
        public List<BlockReference> blockrefs = new List<BlockReference>();

        public TabControl tabControlMain, tabControl1, tabControlm;
        public TabPage tabCurrent, tabDrawings, tabAttributes, tabBlocks, tabFiles, tabPlot;
        // Current drawing: attributes, value editing, blocks.
        public ListView listView1, listView3, listViewBlocks;
        public ComboBox cmbTag, cmbBlock;
        public TextBox txtValue;
        public Button btnSet, btnRemoveValue, btnAllLayouts, btnPick, btnUpdate, btnUpdateCoords, btnUpdatePick, btnZoom, btnZoomPrev;
        // Drawings: files, their attributes, script, plot.
        public ListView listView2, listViewAll, listViewPlot;
        public TextBox txtScript;
        public Button btnAddFiles, btnRemoveFiles, btnReadAttributes, btnScript, btnPickm, btnWeb, btnWebm, btnRunScript, btnReadLayouts, btnPlot;
        public Button btnClose;

        /// <summary>
        /// Starts empty and is filled only by Read layouts, so Batch plot before reading finds
        /// nothing checked and shows its message.
        /// </summary>
        private List<PlotSettingsDto.PlotSetting> plotSettings = new List<PlotSettingsDto.PlotSetting>();

        public frmMain()
        {
            Text = "CBATTE - Global attribute editor";
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(760, 520);
            MinimumSize = new Size(640, 460);

            tabControlMain = new TabControl { Dock = DockStyle.Fill };
            tabCurrent = new TabPage("Current drawing");
            tabDrawings = new TabPage("Drawings");
            // The order of pages fixes the indexes saved in FormClosing and restored in Load: on
            // tabControlMain, 0 is Current drawing and 1 is Drawings, and likewise for the two
            // inner tab controls.
            tabControlMain.TabPages.AddRange(new[] { tabCurrent, tabDrawings });

            tabControl1 = new TabControl { Dock = DockStyle.Fill };
            tabAttributes = new TabPage("Attributes");
            tabBlocks = new TabPage("Blocks");
            tabControl1.TabPages.AddRange(new[] { tabAttributes, tabBlocks });
            tabCurrent.Controls.Add(tabControl1);

            tabControlm = new TabControl { Dock = DockStyle.Fill };
            tabFiles = new TabPage("Drawings and script");
            tabPlot = new TabPage("Batch plot");
            tabControlm.TabPages.AddRange(new[] { tabFiles, tabPlot });
            tabDrawings.Controls.Add(tabControlm);

            // Attributes page
            listView1 = NewList(new Point(6, 6), new Size(500, 220), "Tag", "Value", "Block", "Layout", "Prompt");
            listView1.SelectedIndexChanged += listView1_SelectedIndexChanged;
            tabAttributes.Controls.Add(listView1);
            tabAttributes.Controls.Add(new Label { Text = "&Tag", Location = new Point(6, 236), AutoSize = true });
            cmbTag = new ComboBox { Name = "cmbTag", DropDownStyle = ComboBoxStyle.DropDown, Location = new Point(6, 254), Size = new Size(150, 21) };
            cmbTag.SelectedIndexChanged += cmbTag_SelectedIndexChanged;
            tabAttributes.Controls.Add(cmbTag);
            tabAttributes.Controls.Add(new Label { Text = "Bloc&k", Location = new Point(162, 236), AutoSize = true });
            // DropDownList allows only a listed block name to be chosen, while cmbTag above is
            // DropDown so a tag that is not listed can be typed.
            cmbBlock = new ComboBox { Name = "cmbBlock", DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(162, 254), Size = new Size(150, 21) };
            tabAttributes.Controls.Add(cmbBlock);
            tabAttributes.Controls.Add(new Label { Text = "&New value", Location = new Point(318, 236), AutoSize = true });
            txtValue = new TextBox { Name = "txtValue", Location = new Point(318, 254), Size = new Size(188, 21) };
            tabAttributes.Controls.Add(txtValue);
            btnSet = NewButton(tabAttributes, "&Set value", new Point(512, 252), btnSet_Click);
            tabAttributes.Controls.Add(new Label { Text = "Values to write", Location = new Point(6, 284), AutoSize = true });
            listView3 = NewList(new Point(6, 302), new Size(500, 130), "Tag", "Block", "New value");
            tabAttributes.Controls.Add(listView3);
            btnRemoveValue = NewButton(tabAttributes, "Remove", new Point(512, 302), (s, e) => { foreach (ListViewItem i in listView3.SelectedItems) listView3.Items.Remove(i); });
            btnAllLayouts = NewButton(tabAttributes, "&All layouts", new Point(512, 6), btnAllLayouts_Click);
            // Picking closes without copying the values list, unlike the Update buttons below,
            // which go through CloseWithValues.
            btnPick = NewButton(tabAttributes, "&Pick block...", new Point(512, 36), (s, e) => CloseWith(BDialogResult.Update));
            btnUpdate = NewButton(tabAttributes, "&Update all", new Point(512, 66), (s, e) => CloseWithValues(BDialogResult.UpdateDoNotMove));
            btnUpdateCoords = NewButton(tabAttributes, "Update all (&coords)", new Point(512, 96), (s, e) => CloseWithValues(BDialogResult.UpdateCoords));
            btnUpdatePick = NewButton(tabAttributes, "Update p&icked...", new Point(512, 126), (s, e) => CloseWithValues(BDialogResult.UpdatePick));
            btnZoom = NewButton(tabAttributes, "&Zoom to tag", new Point(512, 156), btnZoom_Click);
            btnZoomPrev = NewButton(tabAttributes, "Zoom pre&vious", new Point(512, 186), (s, e) => CloseWith(BDialogResult.zoomprev));

            // Blocks page
            listViewBlocks = NewList(new Point(6, 6), new Size(500, 420), "Block", "Handle");
            tabBlocks.Controls.Add(listViewBlocks);

            // Drawings and script page
            listView2 = NewList(new Point(6, 6), new Size(500, 150), "Drawing", "Folder");
            tabFiles.Controls.Add(listView2);
            btnAddFiles = NewButton(tabFiles, "Add &drawings...", new Point(512, 6), btnAddFiles_Click);
            btnRemoveFiles = NewButton(tabFiles, "Remove", new Point(512, 36), (s, e) => { foreach (ListViewItem i in listView2.SelectedItems) listView2.Items.Remove(i); });
            btnReadAttributes = NewButton(tabFiles, "R&ead attributes", new Point(512, 66), btnReadAttributes_Click);
            listViewAll = NewList(new Point(6, 162), new Size(500, 200), "Drawing", "Layout", "Block", "Tag", "Value");
            tabFiles.Controls.Add(listViewAll);
            // Every button that hands drawings back first requires at least one listed file
            // through NeedFiles.
            btnPickm = NewButton(tabFiles, "Pick bl&ock in first...", new Point(512, 162), (s, e) => { if (NeedFiles()) CloseWith(BDialogResult.Updatem); });
            btnWeb = NewButton(tabFiles, "Process dra&wings", new Point(512, 192), (s, e) => { if (NeedFiles()) CloseWithValues(BDialogResult.Web); });
            btnWebm = NewButton(tabFiles, "Process (&m)", new Point(512, 222), (s, e) => { if (NeedFiles()) CloseWithValues(BDialogResult.Webm); });
            tabFiles.Controls.Add(new Label { Text = "Script file", Location = new Point(6, 372), AutoSize = true });
            txtScript = new TextBox { Name = "txtScript", Location = new Point(6, 390), Size = new Size(420, 21) };
            tabFiles.Controls.Add(txtScript);
            btnScript = NewButton(tabFiles, "...", new Point(432, 388), btnScript_Click);
            btnScript.Width = 74;
            btnRunScript = NewButton(tabFiles, "&Run script", new Point(512, 388), btnRunScript_Click);

            // Batch plot page
            listViewPlot = NewList(new Point(6, 6), new Size(500, 420), "Drawing", "Layout", "Paper", "Plot style", "Area", "Orientation");
            // The check boxes mark the layouts to plot; btnPlot_Click copies each item's state
            // back into its PlotSetting before handing the list over.
            listViewPlot.CheckBoxes = true;
            listViewPlot.Name = "listViewPlot";
            tabPlot.Controls.Add(listViewPlot);
            btnReadLayouts = NewButton(tabPlot, "Read &layouts", new Point(512, 6), btnReadLayouts_Click);
            btnPlot = NewButton(tabPlot, "&Batch plot", new Point(512, 36), btnPlot_Click);

            btnClose = new Button { Text = "Close", Dock = DockStyle.Bottom, Height = 28 };
            btnClose.Click += (s, e) => Close();
            Controls.Add(tabControlMain);
            Controls.Add(btnClose);
            // Escape then closes the form the same way as the Close button, which reports Cancel
            // because Load set that result.
            CancelButton = btnClose;

            // The drawings and the script chosen before stay listed when the editor reopens.
            AddFiles((GblVal.Filelist ?? new List<FileInfo>()).Select(f => f.FullName));
            txtScript.Text = GblVal.current_script_file;
            // Load runs when the form is first shown, after the caller has had the chance to set
            // the public fields that it reads.
            Load += frmMain_Load;
            FormClosing += frmMain_FormClosing;
        }

        private static ListView NewList(Point location, Size size, params string[] columns)
        {
            var lv = new ListView { View = View.Details, FullRowSelect = true, HideSelection = false, Location = location, Size = size };
            // Columns share the list width evenly by integer division: 500 wide with five columns
            // gives 500 / 5 - 2 = 98 pixels each.
            foreach (var c in columns) lv.Columns.Add(c, size.Width / columns.Length - 2);
            return lv;
        }

        private static Button NewButton(Control parent, string text, Point location, EventHandler click)
        {
            var b = new Button { Text = text, Location = location, Size = new Size(130, 25) };
            b.Click += click;
            parent.Controls.Add(b);
            return b;
        }

        private void frmMain_Load(object sender, EventArgs e)
        {
            // Set first, so that closing without an action leaves Cancel rather than the initial
            // Done.
            GblVal.frmMain_ixdero_done_dialog = BDialogResult.Cancel;
            ShowAttributes(data);
            foreach (var b in blockrefs ?? new List<BlockReference>())
                listViewBlocks.Items.Add(new ListViewItem(new[] { b.block_name, b.block_handle }) { Tag = b });
            // Block names come from both the block list and the attribute rows. Empty names are
            // dropped, and names that differ only in case are kept once, in the first spelling
            // met.
            cmbBlock.Items.AddRange((blockrefs ?? new List<BlockReference>()).Select(b => b.block_name)
                .Concat((data ?? new List<Attribute>()).Select(a => a.attribute_block_name))
                .Where(n => !String.IsNullOrEmpty(n)).Distinct(StringComparer.OrdinalIgnoreCase).Cast<object>().ToArray());
            if (is_call_back)
            {
                var values = is_call_back_from_selectm ? selected_datam ?? selected_data : selected_data;
                foreach (var a in values ?? new List<Attribute>())
                    AddValue(a);
            }
            if (alldwgdata != null)
                ShowDrawingAttributes(alldwgdata);
            // SelectTab ignores an index outside the tab range, such as -1 saved when no tab was
            // selected, so the control keeps its first tab.
            SelectTab(tabControlMain, GblVal.tab_index_to_restoreMain);
            SelectTab(tabControl1, GblVal.tab_index_to_restore);
            SelectTab(tabControlm, GblVal.tab_index_to_restorem);
        }

        private static void SelectTab(TabControl tc, int index)
        {
            if (index >= 0 && index < tc.TabCount) tc.SelectedIndex = index;
        }

        private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Each index is stored in both the restore copy that Load reads and the matching
            // selected_tab_index field.
            GblVal.selected_tab_indexMain = GblVal.tab_index_to_restoreMain = tabControlMain.SelectedIndex;
            GblVal.selected_tab_index = GblVal.tab_index_to_restore = tabControl1.SelectedIndex;
            GblVal.selected_tab_indexm = GblVal.tab_index_to_restorem = tabControlm.SelectedIndex;
            // Rebuilt from the item Tags, which AddFiles sets to full paths, so the constructor
            // can list the same drawings again.
            GblVal.Filelist = listView2.Items.Cast<ListViewItem>().Select(i => new FileInfo(Convert.ToString(i.Tag))).ToList();
            GblVal.current_script_file = txtScript.Text;
        }

        private void ShowAttributes(List<Attribute> rows)
        {
            listView1.Items.Clear();
            cmbTag.Items.Clear();
            foreach (var a in rows ?? new List<Attribute>())
            {
                // Tag keeps the Attribute itself, so CurrentRow and the selection handler can map
                // an item back to its row.
                listView1.Items.Add(new ListViewItem(new[] { a.attribute_tag, a.attribute_value, a.attribute_block_name, a.attribute_layout_name, a.attribute_prompt }) { Tag = a });
                // Contains compares strings exactly, so tags differing only in case get separate
                // entries.
                if (!cmbTag.Items.Contains(a.attribute_tag)) cmbTag.Items.Add(a.attribute_tag);
            }
        }

        private void ShowDrawingAttributes(List<Attribute> rows)
        {
            listViewAll.Items.Clear();
            foreach (var a in rows)
                listViewAll.Items.Add(new ListViewItem(new[] { a.attribute_file_name, a.attribute_layout_name, a.attribute_block_name, a.attribute_tag, a.attribute_value }) { Tag = a });
        }

        /// <summary>The tag chosen or typed in cmbTag.</summary>
        private string CurrentTag()
        {
            return cmbTag.Text.Trim();
        }

        /// <summary>The listed attribute row with the tag in cmbTag (ignoring case), or null.</summary>
        private Attribute CurrentRow()
        {
            // The first match wins: if a tag is listed in several blocks or layouts, the earliest
            // row supplies the block, value and location.
            return listView1.Items.Cast<ListViewItem>().Select(i => (Attribute)i.Tag).FirstOrDefault(a => String.Equals(a.attribute_tag, CurrentTag(), StringComparison.OrdinalIgnoreCase));
        }

        private void listView1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (listView1.SelectedItems.Count == 0) return;
            // Setting SelectedItem raises cmbTag_SelectedIndexChanged, which then fills in the
            // block and the current value.
            cmbTag.SelectedItem = ((Attribute)listView1.SelectedItems[0].Tag).attribute_tag;
        }

        private void cmbTag_SelectedIndexChanged(object sender, EventArgs e)
        {
            var row = CurrentRow();
            if (row == null) return;
            // The block is looked up case-insensitively among the listed names; when none matches,
            // null is set and no block stays chosen.
            cmbBlock.SelectedItem = cmbBlock.Items.Cast<string>().FirstOrDefault(n => String.Equals(n, row.attribute_block_name, StringComparison.OrdinalIgnoreCase));
            txtValue.Text = row.attribute_value;
        }

        private void btnSet_Click(object sender, EventArgs e)
        {
            // A tag that is not listed (e.g. one only in other layouts) may be typed in.
            var row = CurrentRow() ?? new Attribute { attribute_tag = CurrentTag() };
            // Falls back to the row's own block when none is chosen, so a listed tag TITLE in
            // block A can be set without touching cmbBlock, but a typed, unlisted tag needs a
            // block picked.
            var block = (cmbBlock.SelectedItem as string) ?? row.attribute_block_name;
            if (CurrentTag().Length == 0 || String.IsNullOrEmpty(block))
            {
                MessageBox.Show("Choose a tag and a block first.");
                return;
            }
            // A new Attribute is built so the listed row keeps its old value; only the value comes
            // from txtValue, and the block may differ from the row's.
            AddValue(new Attribute
            {
                attribute_tag = row.attribute_tag,
                attribute_block_name = block,
                attribute_block_handle = row.attribute_block_handle,
                attribute_layout_name = row.attribute_layout_name,
                attribute_file_name = row.attribute_file_name,
                attribute_prompt = row.attribute_prompt,
                attribute_block_is_in_model = row.attribute_block_is_in_model,
                attribute_value = txtValue.Text
            });
        }

        /// <summary>Puts a value into the list to write, replacing the one for the same tag and block.</summary>
        private void AddValue(Attribute a)
        {
            // Tag and block together form the key, compared ignoring case: setting TITLE on block
            // A twice keeps only the second value, while TITLE on block B adds a second row.
            var same = listView3.Items.Cast<ListViewItem>().FirstOrDefault(i =>
                String.Equals(((Attribute)i.Tag).attribute_tag, a.attribute_tag, StringComparison.OrdinalIgnoreCase) &&
                String.Equals(((Attribute)i.Tag).attribute_block_name, a.attribute_block_name, StringComparison.OrdinalIgnoreCase));
            if (same != null) listView3.Items.Remove(same);
            listView3.Items.Add(new ListViewItem(new[] { a.attribute_tag, a.attribute_block_name, a.attribute_value }) { Tag = a });
        }

        private List<Attribute> Values()
        {
            return listView3.Items.Cast<ListViewItem>().Select(i => (Attribute)i.Tag).ToList();
        }

        private void btnAllLayouts_Click(object sender, EventArgs e)
        {
            if (GblVal.GetAttributesDBdelobjactive == null) return;
            // Empty file name, handle and block name are passed to the reader for the active
            // drawing; the result replaces the rows and tag list but leaves the values to write
            // untouched.
            data = GblVal.GetAttributesDBdelobjactive(string.Empty, string.Empty, string.Empty);
            ShowAttributes(data);
        }

        private void btnZoom_Click(object sender, EventArgs e)
        {
            if (CurrentTag().Length == 0)
            {
                MessageBox.Show("Choose a tag first.");
                return;
            }
            // A typed tag that is not listed is handed on with only its tag filled in.
            GblVal.frmMain_Current_Attribute = CurrentRow() ?? new Attribute { attribute_tag = CurrentTag() };
            CloseWithValues(BDialogResult.zoomatt);
        }

        private bool NeedFiles()
        {
            if (listView2.Items.Count != 0) return true;
            MessageBox.Show("Add drawings first.");
            return false;
        }

        /// <summary>Adds DWG files to the drawing list, each once; the item's Tag is the full path.</summary>
        public void AddFiles(IEnumerable<string> paths)
        {
            foreach (var p in paths)
            {
                var fi = new FileInfo(p);
                // Duplicates are judged by full path ignoring case; FileInfo turns each given path
                // into a full one before the check.
                if (listView2.Items.Cast<ListViewItem>().Any(i => String.Equals(Convert.ToString(i.Tag), fi.FullName, StringComparison.OrdinalIgnoreCase))) continue;
                listView2.Items.Add(new ListViewItem(new[] { fi.Name, fi.DirectoryName }) { Tag = fi.FullName });
            }
        }

        private void btnAddFiles_Click(object sender, EventArgs e)
        {
            using (var ofd = new OpenFileDialog { Multiselect = true, Filter = "Drawings (*.dwg)|*.dwg|All files (*.*)|*.*", InitialDirectory = GblVal.selected_directory })
            {
                if (ofd.ShowDialog(this) != DialogResult.OK) return;
                AddFiles(ofd.FileNames);
                // The folder of the first chosen file becomes the starting folder of the next Add
                // drawings dialog.
                GblVal.selected_directory = Path.GetDirectoryName(ofd.FileNames[0]);
            }
        }

        private void btnReadAttributes_Click(object sender, EventArgs e)
        {
            if (!NeedFiles() || GblVal.GetAttributesDBdelobj == null) return;
            // Rebuilt from scratch on every read; a reader returning null for a drawing counts as
            // no rows.
            alldwgdata = new List<Attribute>();
            foreach (ListViewItem i in listView2.Items)
                alldwgdata.AddRange(GblVal.GetAttributesDBdelobj(Convert.ToString(i.Tag), string.Empty, string.Empty) ?? new List<Attribute>());
            ShowDrawingAttributes(alldwgdata);
        }

        private void btnScript_Click(object sender, EventArgs e)
        {
            using (var ofd = new OpenFileDialog { Filter = "Scripts (*.scr)|*.scr|All files (*.*)|*.*" })
            {
                if (ofd.ShowDialog(this) == DialogResult.OK) txtScript.Text = ofd.FileName;
            }
        }

        private void btnRunScript_Click(object sender, EventArgs e)
        {
            if (!NeedFiles()) return;
            // File.Exists is false for an empty box, so a blank script path stops here; the path
            // itself is saved by FormClosing.
            if (!File.Exists(txtScript.Text))
            {
                MessageBox.Show("Choose a script file first.");
                return;
            }
            CloseWith(BDialogResult.Updatescript);
        }

        private void btnReadLayouts_Click(object sender, EventArgs e)
        {
            if (!NeedFiles() || GblVal.GetPlotSettingsdelobj == null) return;
            // Both the settings and the list view are cleared, so reading again shows only the
            // drawings listed now.
            plotSettings = new List<PlotSettingsDto.PlotSetting>();
            listViewPlot.Items.Clear();
            foreach (ListViewItem i in listView2.Items)
                plotSettings.AddRange(GblVal.GetPlotSettingsdelobj(Convert.ToString(i.Tag)) ?? new List<PlotSettingsDto.PlotSetting>());
            foreach (var ps in plotSettings)
                listViewPlot.Items.Add(new ListViewItem(new[] { ps.file_name, ps.layout_name, ps.paper_size, ps.plot_style, ps.plot_area, ps.orientation }) { Tag = ps, Checked = ps.ischecked });
        }

        private void btnPlot_Click(object sender, EventArgs e)
        {
            // Copies each check box back into the PlotSetting stored in the item's Tag, so
            // unchecking in the list takes effect.
            foreach (ListViewItem i in listViewPlot.Items)
                ((PlotSettingsDto.PlotSetting)i.Tag).ischecked = i.Checked;
            if (!plotSettings.Any(p => p.ischecked))
            {
                MessageBox.Show("Read the layouts and check the ones to plot first.");
                return;
            }
            // The same list object is handed over, including unchecked entries; ischecked marks
            // which layouts are meant.
            GblVal.plot_settings_list = plotSettings;
            CloseWith(BDialogResult.batchplot);
        }

        private void CloseWithValues(BDialogResult action)
        {
            // Two separate lists are built from the values list at close time, each holding the
            // same Attribute objects.
            GblVal.frmMain_Current_Attributes = Values();
            GblVal.frmMain_Current_Attributesm = Values();
            CloseWith(action);
        }

        private void CloseWith(BDialogResult action)
        {
            // The result is stored before Close, whose FormClosing handler saves tabs, files and
            // script but does not change this value.
            GblVal.frmMain_ixdero_done_dialog = action;
            Close();
        }
    }
}
