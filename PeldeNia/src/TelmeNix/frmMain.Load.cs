using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Windows.Threading;
using Microsoft.Win32;
using PeldeNia;
using PeldeNia.Class;

namespace TelmeNix
{
    /// <summary>The form's start, its shared fields and the registry helpers its cleanup calls.</summary>
    public partial class frmMain
    {
        /// <summary>Set by the installer that drives this form, so prompts are shown on its thread.</summary>
        public Dispatcher dispatcher;

        private DirectoryInfo ixderodir;
        private List<string> keylist = new List<string>();
        private string keyName = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall";
        private List<string> selecteditems = new List<string>();
        private int previousIndex;

        public frmMain()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Fills the product tables for this product (GblVal.filename = Vars.vvsfilename): its
        /// uninstall GUID, the uninstall key name pattern (version "1.0.0"), its caption and
        /// folder names, the CAD environment variable it sets and its menu group.
        /// </summary>
        public void Form1_Load(object sender, EventArgs e)
        {
            GblVal.filename = Vars.vvsfilename;
            GblVal.Guids = new Hashtable();
            GblVal.Productversion = new Hashtable();
            GblVal.Productcaption = new Hashtable();
            GblVal.ProductCaptionFolder = new Hashtable();
            GblVal.Registryvariable = new Hashtable();
            GblVal.Menugroupname = new Hashtable();

            GblVal.Guids[Vars.vvsfilename] = "{1D240F54-4ABE-4A72-B6D3-CFDD2F562031}";
            GblVal.Productversion[Vars.vvsfilename] = Vars.vvsdirektVersion.Replace(Vars.SetupVersion, "1.0.0");
            GblVal.Productcaption[Vars.vvsfilename] = Vars.vvsdirektVersion.Replace(" " + Vars.SetupVersion, string.Empty);
            GblVal.ProductCaptionFolder[Vars.vvsfilename] = Vars.vvscaption;
            GblVal.Registryvariable[Vars.vvsfilename] = "evalidlicense";
            GblVal.Menugroupname[Vars.vvsfilename] = "ELD";
        }

        /// <summary>Loads the product list for the automatic cleanup.</summary>
        private void Form1_Load_Auto()
        {
            FillProductList();
        }

        private void SetProgressBarValue(System.Windows.Controls.ProgressBar progressBar, double value)
        {
            progressBar.Dispatcher.Invoke(new Action(() => progressBar.Value = value));
        }

        /// <summary>True when the file is missing or can be opened for exclusive use (nobody has it open).</summary>
        private bool ValidateFilesClosed(FileInfo file)
        {
            if (!file.Exists)
                return true;
            try
            {
                using (file.Open(FileMode.Open, FileAccess.ReadWrite, FileShare.None))
                {
                }
                return true;
            }
            catch (IOException)
            {
                return false;
            }
            catch (UnauthorizedAccessException)
            {
                return false;
            }
        }

        private void DeleteSubKeyTree(RegistryKey root, string parent, string sub)
        {
            DeleteSubKeyTreeString(root, parent, sub);
        }

        private bool DeleteSubKeyTreeBool(RegistryKey root, string parent, string sub)
        {
            return DeleteSubKeyTreeString(root, parent, sub) == "found and removed";
        }

        /// <summary>Deletes parent\sub with its subtree: "found and removed", "not found" or "error".</summary>
        private string DeleteSubKeyTreeString(RegistryKey root, string parent, string sub)
        {
            try
            {
                using (RegistryKey key = root.OpenSubKey(parent.TrimEnd('\\') + "\\" + sub))
                {
                    if (key == null)
                        return "not found";
                }
                RFunct.DeleteSubKeyTree(root, parent, sub);
                using (RegistryKey key = root.OpenSubKey(parent.TrimEnd('\\') + "\\" + sub))
                {
                    return key == null ? "found and removed" : "error";
                }
            }
            catch (Exception ex)
            {
                appendlog("DeleteSubKeyTree " + parent + " " + sub + " " + ex.Message);
                return "error";
            }
        }

        /// <summary>Deletes parent\sub in every hive loaded under HKEY_USERS.</summary>
        private void DeleteSubKeyTreeUsers(string parent, string sub)
        {
            foreach (string hive in Registry.Users.GetSubKeyNames())
                DeleteSubKeyTree(Registry.Users, hive + "\\" + parent, sub);
        }
    }
}
