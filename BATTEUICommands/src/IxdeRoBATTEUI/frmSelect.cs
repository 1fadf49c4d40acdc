/*
 * Lets the user uncheck attributes of a picked block before they are handed on. The attributes
 * field must be filled before the form is shown, since Load lists every entry from it, checked,
 * after resetting both GblVal attribute lists. OK then replaces both lists with the checked
 * entries.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace IxdeRoBATTEUI
{
    /// <summary>
    /// Lists the attributes of the block the user picked, all checked. OK puts the checked ones
    /// into GblVal.frmMain_Current_Attributes (and frmMain_Current_Attributesm); Cancel or closing
    /// leaves both empty.
    /// </summary>
    public class frmSelect : Form
    {
        public List<Attribute> attributes = new List<Attribute>();
        public ListView listView1;
        public Button btnOK;
        public Button btnCancel;

        public frmSelect()
        {
            Text = "Select attributes";
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(520, 330);
            listView1 = new ListView
            {
                View = View.Details, CheckBoxes = true, FullRowSelect = true,
                Location = new Point(12, 12), Size = new Size(496, 270),
                Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right
            };
            listView1.Columns.Add("Tag", 120);
            listView1.Columns.Add("Prompt", 140);
            listView1.Columns.Add("Value", 120);
            listView1.Columns.Add("Block", 100);
            btnOK = new Button { Text = "OK", Location = new Point(352, 292), Size = new Size(75, 25), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            btnCancel = new Button { Text = "Cancel", Location = new Point(433, 292), Size = new Size(75, 25), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            btnOK.Click += btnOK_Click;
            btnCancel.Click += (s, e) => Close();
            Controls.Add(listView1);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            Load += frmSelect_Load;
        }

        private void frmSelect_Load(object sender, EventArgs e)
        {
            // Resetting here rather than on Cancel covers every way the form can close without OK.
            GblVal.frmMain_Current_Attributes = new List<Attribute>();
            GblVal.frmMain_Current_Attributesm = new List<Attribute>();
            foreach (var att in attributes)
            {
                var item = new ListViewItem(new[] { att.attribute_tag, att.attribute_prompt, att.attribute_value, att.attribute_block_name }) { Tag = att, Checked = true };
                listView1.Items.Add(item);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Each Tag holds the original Attribute, so the chosen entries are the same objects
            // that were passed in.
            var chosen = listView1.Items.Cast<ListViewItem>().Where(i => i.Checked).Select(i => (Attribute)i.Tag).ToList();
            GblVal.frmMain_Current_Attributes = chosen;
            // ToList gives a second list object, so adding to or removing from one list leaves the
            // other unchanged.
            GblVal.frmMain_Current_Attributesm = chosen.ToList();
            // DialogResult is set to OK before Close, so the code that showed this form can tell
            // an OK from a Cancel.
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
