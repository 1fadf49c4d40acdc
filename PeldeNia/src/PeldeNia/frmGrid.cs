/*
 * Lists the values of an HKCU settings key, the add entries of a config file and the public fields
 * of a registration object as rows in one grid, then writes each source back on save. The caller
 * sets regKey, configfile and sysfile and calls frmGridLoad before showing the form. Save relies
 * on the XmlDocument and the GblVal.IxdeRoReg object that loading left behind. Each row's first
 * cell names its source, and Save routes the row back by that cell.
 */
using ELdirektUI;
using Microsoft.Win32;
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;

namespace PeldeNia
{
    /// <summary>
    /// Support editor: the values of the settings key (regKey), of the config file (configfile)
    /// and of the .sys registration file (sysfile) in one grid. OK saves them and ends the program,
    /// Ignore returns to the window, Retry starts the repair, Cancel ends without saving.
    /// </summary>
    public class frmGrid : Form
    {
        /// <summary>
        /// Must be set before frmGridLoad. The key is opened under HKEY_CURRENT_USER, or created
        /// there when absent.
        /// </summary>
        public string regKey;
        public string configfile;
        public string sysfile;

        private readonly DataGridView grid;
        private XmlDocument config;

        public frmGrid()
        {
            Text = Vars.vvsdirektVersion + " Support";
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(700, 500);
            grid = new DataGridView
            {
                Dock = DockStyle.Fill,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
            };
            grid.Columns.Add("source", "Källa");
            grid.Columns.Add("name", "Namn");
            grid.Columns.Add("value", "Värde");
            // Source and name stay read-only because Save finds each value's target through them,
            // so only the value column is edited.
            grid.Columns[0].ReadOnly = true;
            grid.Columns[1].ReadOnly = true;
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            Button ok = new Button { Text = "Spara och avsluta", Width = 130 };
            // Save runs before DialogResult is set, and setting DialogResult closes the modal form
            // with OK.
            ok.Click += (s, e) => { Save(); DialogResult = DialogResult.OK; };
            buttons.Controls.Add(ok);
            buttons.Controls.Add(new Button { Text = "Avbryt", DialogResult = DialogResult.Cancel });
            buttons.Controls.Add(new Button { Text = "Reparera", DialogResult = DialogResult.Retry });
            buttons.Controls.Add(new Button { Text = "Tillbaka", DialogResult = DialogResult.Ignore });
            // The Fill grid is added before the Bottom panel, so the panel docks first and the
            // grid takes the space that remains.
            Controls.Add(grid);
            Controls.Add(buttons);
        }

        public void frmGridLoad()
        {
            grid.Rows.Clear();
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(regKey))
            {
                foreach (string name in key.GetValueNames())
                    grid.Rows.Add("Registry", name, Convert.ToString(key.GetValue(name)));
            }
            config = new XmlDocument();
            // With no resolver, the load fetches no external DTDs or entities.
            config.XmlResolver = null;
            config.Load(configfile);
            foreach (XmlNode node in config.GetElementsByTagName("add"))
                grid.Rows.Add("Config", node.Attributes["key"].Value, node.Attributes["value"].Value);
            // Sys rows are added only when GblVal.IxdeRoReg is non-null after this call, with one
            // row per public field and its value shown as text.
            new RegisterBL().DeSerialise1(sysfile);
            if (GblVal.IxdeRoReg != null)
            {
                foreach (FieldInfo field in typeof(IxdeRoRegistry).GetFields())
                    grid.Rows.Add("Sys", field.Name, Convert.ToString(field.GetValue(GblVal.IxdeRoReg)));
            }
        }

        private void Save()
        {
            // Commits a cell that is still in edit mode, so the text typed into it is saved.
            grid.EndEdit();
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(regKey))
            {
                foreach (DataGridViewRow row in grid.Rows.Cast<DataGridViewRow>().Where(r => (string)r.Cells[0].Value == "Registry"))
                {
                    string name = (string)row.Cells[1].Value;
                    string value = Convert.ToString(row.Cells[2].Value);
                    // A value that was a DWORD is parsed back to an int, so the text "1" becomes
                    // DWORD 1. Every other value is written as a string.
                    if (key.GetValueKind(name) == RegistryValueKind.DWord)
                        key.SetValue(name, Convert.ToInt32(value), RegistryValueKind.DWord);
                    else
                        key.SetValue(name, value);
                }
            }
            XmlNode[] nodes = config.GetElementsByTagName("add").Cast<XmlNode>().ToArray();
            foreach (DataGridViewRow row in grid.Rows.Cast<DataGridViewRow>().Where(r => (string)r.Cells[0].Value == "Config"))
            {
                // The first add element whose key matches the row's name gets the new value. Rows
                // with no matching element are skipped.
                XmlNode node = nodes.FirstOrDefault(n => n.Attributes["key"].Value == (string)row.Cells[1].Value);
                if (node != null) node.Attributes["value"].Value = Convert.ToString(row.Cells[2].Value);
            }
            config.Save(configfile);
            if (GblVal.IxdeRoReg != null)
            {
                foreach (DataGridViewRow row in grid.Rows.Cast<DataGridViewRow>().Where(r => (string)r.Cells[0].Value == "Sys"))
                    typeof(IxdeRoRegistry).GetField((string)row.Cells[1].Value).SetValue(GblVal.IxdeRoReg, Convert.ToString(row.Cells[2].Value));
                new RegisterBL().Serialise(sysfile, GblVal.IxdeRoReg);
            }
        }
    }
}
