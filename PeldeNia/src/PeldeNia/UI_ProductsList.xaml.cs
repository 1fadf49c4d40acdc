/*
 * Lets the user pick one entry from a list of CAD installs and an install folder. On load it reads
 * the registry to find an earlier install path and decide whether the folder may be changed,
 * proposes a folder, fills the list from Vars.acadList and re-ticks the indexes kept in
 * Vars.checkedIndex. Picking an entry clears the others, loads the license file, re-decides
 * whether the path is locked, records the checked indexes, and then may end the whole program:
 * either the chosen product's version is below a minimum, or its process is running. Otherwise it
 * enables the main window's Next button. Unloading copies the path and the ticked indexes back
 * into the static Vars, which the other pages share.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using PeldeNia.Class;
using ELdirektUI;
using Microsoft.Win32;
using System.ComponentModel;
using System.Collections;
using System.IO;

namespace PeldeNia
{
    /// <summary>
    /// Interaction logic for UI_AcadList.xaml
    /// </summary>
    /// 
    public partial class UI_AcadList : System.Windows.Controls.UserControl
    {

        /// <summary>
        /// Next button of the main window; enabled only while some entry is checked.
        /// </summary>
        System.Windows.Controls.Button MainWindow_btn_Next;

        #region Normal UserControl Events

        public UI_AcadList(System.Windows.Controls.Button btn_Next)
        {
            InitializeComponent();

           
            MainWindow_btn_Next = btn_Next;
        }

        /// <summary>
        /// Select installation folder
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_Browse_Click(object sender, RoutedEventArgs e)
        {
            // Cancelling the dialog leaves both the path box and Vars.IxdeRopath untouched.
            var dlg = new System.Windows.Forms.FolderBrowserDialog();
            

            dlg.Description = "Select installation Folder";
            
            System.Windows.Forms.DialogResult result = dlg.ShowDialog();

            if (result == System.Windows.Forms.DialogResult.OK)
            {
                Vars.IxdeRopath = dlg.SelectedPath;
                

                // Setting Text raises txt_path_TextChanged, which appends the trailing backslash
                // and stores the result in Vars.IxdeRopath again.
                this.txt_path.Text = Vars.IxdeRopath;
                
            }
        }

        /// <summary>
        /// Form Load Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {

            // The check here ignores case, but the checks in CheckBox_Checked compare with exactly
            // "true".
            Vars.AlreadyRegistered = RFunct.ReadValue(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS, "Registered");

            if (Vars.AlreadyRegistered != null && Vars.AlreadyRegistered.ToLower() == "true")
            {
                // Falls back through the last, second-last and third-last entries of
                // vvsdirektVersionPrevious, in that order, stopping at the first non-empty value.
                // Once the fallbacks are reached, the array must hold at least three entries.
                string ixdero_current_key = RFunct.ReadValue(Registry.CurrentUser, "Software", Vars.vvsdirektVersion);

                if ((ixdero_current_key == null) || ixdero_current_key == string.Empty)
                {
                    ixdero_current_key = RFunct.ReadValue(Registry.CurrentUser, "Software", Vars.vvsdirektVersionPrevious[Vars.vvsdirektVersionPrevious.Length - 1]);

                    if (ixdero_current_key == null || ixdero_current_key == string.Empty)
                    {
                        ixdero_current_key = RFunct.ReadValue(Registry.CurrentUser, "Software", Vars.vvsdirektVersionPrevious[Vars.vvsdirektVersionPrevious.Length - 2]);

                        if (ixdero_current_key == null || ixdero_current_key == string.Empty)
                        {
                            ixdero_current_key = RFunct.ReadValue(Registry.CurrentUser, "Software", Vars.vvsdirektVersionPrevious[Vars.vvsdirektVersionPrevious.Length - 3]);
                        }                                 
                    }
                  
                }

                if (ixdero_current_key != null && ixdero_current_key != string.Empty)
                {
                    // FullName turns the stored value into an absolute path; a relative value is
                    // resolved against the current directory.
                    Vars.UnInstalledIxdeRoPath = new DirectoryInfo(ixdero_current_key).FullName;
                }

            }

            // OpenSubKey returns null when this uninstall key is absent. Unless both this key and
            // the "Install" value exist, the stored path is cleared so that the default folder
            // below is proposed.
            string MyProgramName = "Software\\wow6432node\\microsoft\\windows\\currentversion\\uninstall\\{1D240F54-4ABE-4A72-B6D3-CFDD2F562031}";

            RegistryKey rk = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(MyProgramName);

            string ins = RFunct.ReadValue(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS, "Install");

            if (rk == null || ins == null)
            {
                Vars.IxdeRopath = string.Empty;
            }

            if (Vars.IxdeRopath != "")
            {
                // Folders of the older layouts are mapped to the Ver4 folder, e.g. "C:\x\IxdeRo
                // EL\bin" becomes "C:\x\IxdeRo EL Ver4\bin". The match needs the trailing
                // backslash, so a path ending in "IxdeRo EL" with no trailing separator is left
                // as is.
                txt_path.Text = new DirectoryInfo(Vars.IxdeRopath).FullName.Replace(@"\IxdeRo EL\", @"\IxdeRo EL Ver4\").Replace(@"\IxdeRo EL Ver2\", @"\IxdeRo EL Ver4\");

                // A folder found from an earlier registration takes precedence over the current
                // path, and both the box and the browse button are disabled so it cannot be
                // changed.
                if (Vars.UnInstalledIxdeRoPath != null && Vars.UnInstalledIxdeRoPath != string.Empty)
                {
                    txt_path.Text = new DirectoryInfo(Vars.UnInstalledIxdeRoPath).FullName.Replace(@"\IxdeRo EL\", @"\IxdeRo EL Ver4\").Replace(@"\IxdeRo EL Ver2\", @"\IxdeRo EL Ver4\");
                    btn_Browse.IsEnabled = false;
                    txt_path.IsEnabled = false;
                }
            }
            else
            {
                // " Ver4" is added after FullName, so a caption of "X" yields
                // "<ProgramData>\IxdeRo\X Ver4"; TextChanged then adds the trailing backslash.
                txt_path.Text = new DirectoryInfo(Vars.ProgramData + "\\IxdeRo\\" + Vars.vvscaption).FullName + " Ver4";
            }

            chklbx.Items.Clear();

            if (Vars.acadList != null)
            {
                foreach (string[] ar in Vars.acadList)
                {                
                    
                    ListViewitemClass item = new ListViewitemClass();
                    item.checkedsts = false;
                    // Doubling underscores keeps each one visible where WPF reads a single "_" as
                    // an access-key marker.
                    item.contentText = ar[0].Replace("_", "__");  
                    chklbx.Items.Add(item);                                     
                }
            }

            // Re-ticks the earlier choice; each stored index must still fall within the list,
            // which is rebuilt here from the same Vars.acadList.
            if (Vars.checkedIndex.Count > 0)
            {
                foreach (int checkedindex in Vars.checkedIndex)
                {
                    var lstviewitem = ((ListViewitemClass)chklbx.Items[checkedindex]);
                    lstviewitem.checkedsts = true;
                }
            }

        }

        /// <summary>
        /// Form Dispose Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            // Either branch leaves Vars.IxdeRopath equal to the box's text, empty or not.
            if (txt_path.Text != "")
            {                
                Vars.IxdeRopath = txt_path.Text;
            }
            else
            {
                Vars.IxdeRopath = "";
            }            

            // In Repair mode the stored indexes are left unchanged instead of being rebuilt from
            // the list.
            if (Vars.Mode != InstallMode.Repair) // For Repair Process
            {
                Vars.checkedIndex = new System.Collections.ArrayList();
                for (int i = 0; i < chklbx.Items.Count; i++)
                {
                    var lstviewitem = ((ListViewitemClass)chklbx.Items[i]);
                    if (lstviewitem.checkedsts)
                    {
                        Vars.checkedIndex.Add(i);
                    }
                }
            }
        }

        /// <summary>
        /// Check whether the file name is valid or not
        /// </summary>
        /// <param name="path">File Path</param>
        /// <returns></returns>
        private bool IsValidPath(string path)
        {
            // Accepts a drive letter such as "C:" or a leading backslash, followed by a lone
            // backslash or by segments that each start with a backslash and a non-backslash
            // character. For example, "C:\" and "C:\Temp" match, but "Temp" and "C:" do not.
            System.Text.RegularExpressions.Regex regex =
                 new System.Text.RegularExpressions.Regex(@"^(([a-zA-Z]\:)|(\\))(\\{1}|((\\{1})[^\\]([^/:*?<>""|]*))+)$");
            return regex.IsMatch(path);
        }

        private void CheckBox_Checked(object sender, RoutedEventArgs e)
        {
            // The handler treats its sender as a RadioButton, so only one entry is chosen at a
            // time.
            System.Windows.Controls.RadioButton radBtn = (System.Windows.Controls.RadioButton)sender;

            if (radBtn.IsChecked == true)
            {
                for (int i = 0; i < chklbx.Items.Count; i++)
                {
                    var lstviewitem = ((ListViewitemClass)chklbx.Items[i]);
                    // Unchecks every item whose text differs from the sender's content;
                    // ListViewitemClass raises PropertyChanged, so the bound controls update.
                    if (radBtn.Content != (object)lstviewitem.contentText)
                    {
                        lstviewitem.checkedsts = false;
                    }
                }

                // The license file is read from "<IxdeRopath>\<eldirektfilename>.sys"; a failure
                // only shows the exception in a message box and the handler carries on.
                try
                {
                    RegisterBL registerBL = new RegisterBL();
                    registerBL.DeSerialise(Vars.IxdeRopath + "\\" + Vars.eldirektfilename + ".sys");
                }
                catch (Exception ex)
                {
                    System.Windows.MessageBox.Show("Class.TranferLicBL.DeSerialise " + ex.Message + " " + ex.StackTrace);
                }

                Vars.RegisteredProductName = RFunct.ReadValue(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS, "CADProgram");
                Vars.AlreadyRegistered = RFunct.ReadValue(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS, "Registered");

                // If a product other than the chosen one is registered, the path is made read-only
                // and browsing is turned off.
                if ((string)radBtn.Content != Vars.RegisteredProductName && Vars.AlreadyRegistered == "true")
                {
                    txt_path.IsReadOnly = true;
                    btn_Browse.IsEnabled = false;
                }
                else
                {
                    txt_path.IsReadOnly = false;
                    btn_Browse.IsEnabled = true;
                }

                // When registered with a known earlier folder, the box is disabled outright; when
                // not registered, everything is unlocked.
                if (Vars.AlreadyRegistered != null && Vars.AlreadyRegistered == "true")
                {
                    if (Vars.UnInstalledIxdeRoPath != null && Vars.UnInstalledIxdeRoPath != string.Empty)
                    {
                        btn_Browse.IsEnabled = false;
                        txt_path.IsEnabled = false;
                    }
                }
                else
                {
                    txt_path.IsReadOnly = false;
                    btn_Browse.IsEnabled = true;
                    txt_path.IsEnabled = true;
                }

                string MyProgramName = "Software\\wow6432node\\microsoft\\windows\\currentversion\\uninstall\\{1D240F54-4ABE-4A72-B6D3-CFDD2F562031}";

                RegistryKey rk = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(MyProgramName);

                string ins = RFunct.ReadValue(Registry.CurrentUser, Vars.HKEY_CURRENT_USER_SETTINGS, "Install");

                // Runs last, so a missing uninstall key or a missing "Install" value unlocks the
                // path whatever the steps above decided.
                if (rk == null || ins == null)
                {
                    txt_path.IsReadOnly = false;
                    btn_Browse.IsEnabled = true;
                    txt_path.IsEnabled = true;
                }
            }

            if (Vars.Mode != InstallMode.Repair) // For Repair Process
            {
                Vars.checkedIndex = new System.Collections.ArrayList();
                for (int i = 0; i < chklbx.Items.Count; i++)
                {
                    var lstviewitem = ((ListViewitemClass)chklbx.Items[i]);
                    if (lstviewitem.checkedsts)
                    {
                        Vars.checkedIndex.Add(i);
                    }
                }
            }

            #region Process Enabling
            // Checks whether the selected CAD process is running
            if (Vars.checkedIndex.Count != 0)
            {
                // Only the first checked index is looked at. Each list entry holds the product
                // name at [0], a language tag at [2] and a version string at [3].
                string[] selectedCADName = (string[])Vars.acadList[Convert.ToInt32(Vars.checkedIndex[0])];

                string valprocename = string.Empty;

                if (Convert.ToString(selectedCADName[0]).ToLower().Contains("progecad"))
                {

                    System.Text.StringBuilder sbstr = new System.Text.StringBuilder();

                    sbstr.AppendLine("Installation av IxdeRo EL har avbrutits.");
                    sbstr.AppendLine("");
                    sbstr.AppendLine("Ni har en tidig version av progeCAD 2018 - Eng installerad.");
                    sbstr.AppendLine("");
                    sbstr.AppendLine("IxdeRo EL fungera endast på version 18.0.8.42 eller senare.");
                    sbstr.AppendLine("Vänligen avbryt installation av IxdeRo EL och uppdatera progeCAD.");
                    sbstr.AppendLine("Efter att hela uppdateringen är slutförd samt att ni har startat progeCAD minst en gång statar ni åter installationen av IxdeRo EL.");

                    System.Text.StringBuilder sbstrsve = new System.Text.StringBuilder();

                    sbstrsve.AppendLine("Installation av IxdeRo EL har avbrutits.");
                    sbstrsve.AppendLine("");
                    sbstrsve.AppendLine("Ni har en tidig version av progeCAD 2018 - SVE installerad.");
                    sbstrsve.AppendLine("");
                    sbstrsve.AppendLine("IxdeRo EL fungera endast på version 18.0.8.13 eller senare.");
                    sbstrsve.AppendLine("Vänligen avbryt installation av IxdeRo EL och uppdatera progeCAD.");
                    sbstrsve.AppendLine("Efter att hela uppdateringen är slutförd samt att ni har startat progeCAD minst en gång statar ni åter installationen av IxdeRo EL.");

                    if (Convert.ToString(selectedCADName[0]).ToLower().Contains("2018"))
                    {
                        if (Convert.ToString(selectedCADName[3]) != null)
                        {
                            // The Version constructor throws if the stored string is not in dotted
                            // numeric form.
                            Version lngver = new Version(Convert.ToString(selectedCADName[3]));

                            if (Convert.ToString(selectedCADName[2]).ToUpper().Contains(":ENG"))
                            {
                                Version compareEng = new Version("18.0.8.42");

                                if (lngver < compareEng)
                                {
                                    System.Windows.MessageBox.Show(sbstr.ToString());
                                    Environment.Exit(0);
                                }
                            }
                            else if (Convert.ToString(selectedCADName[2]).ToUpper().Contains(":SVE"))
                            {
                                Version compareSve = new Version("18.0.8.13");

                                if (lngver < compareSve)
                                {
                                    System.Windows.MessageBox.Show(sbstrsve.ToString());
                                    Environment.Exit(0);
                                }
                            }

                        }
                    }


                    // Years not listed here, such as 2023, get "icad" as the process name instead.
                    if (Convert.ToString(selectedCADName[0]).ToLower().Contains("2017") || Convert.ToString(selectedCADName[0]).ToLower().Contains("2018") || Convert.ToString(selectedCADName[0]).ToLower().Contains("2019") || Convert.ToString(selectedCADName[0]).ToLower().Contains("2020") || Convert.ToString(selectedCADName[0]).ToLower().Contains("2021") || Convert.ToString(selectedCADName[0]).ToLower().Contains("2022") || Convert.ToString(selectedCADName[0]).ToLower().Contains("2024"))
                    {
                        valprocename = "pcad";
                    }
                    else
                    {
                        valprocename = "icad";
                    }

                }
                else if (Convert.ToString(selectedCADName[0]).ToLower().Contains("zwcad"))
                {
                    valprocename = "zwcad";
                }
                else if (Convert.ToString(selectedCADName[0]).ToLower().Contains("bricscad"))
                {
                    valprocename = "bricscad";
                }
                else if (Convert.ToString(selectedCADName[0]).ToLower().Contains("autocad"))
                {
                    valprocename = "acad";
                }



                // ProcessName excludes the ".exe" extension and == compares case-sensitively. If
                // no branch above matched, valprocename stays empty.
                System.Diagnostics.Process[] process = System.Diagnostics.Process.GetProcesses().Where(p => p.ProcessName == valprocename).ToArray();


                if (process.Length > 0)
                {
                    // After the message, Environment.Exit ends the whole installer with exit code
                    // 0 instead of going back to the page.
                    System.Windows.Forms.MessageBox.Show("Innan avinstallation av " + Vars.vvscaption + " kan utföras måste " + selectedCADName[0] + " stängas.");


                    Environment.Exit(0);

                }

                // A valid selection with no running CAD process enables Next and takes the current
                // box text as the install path.
                MainWindow_btn_Next.IsEnabled = true;


                Vars.IxdeRopath = txt_path.Text.ToString();

            }
            else
            {
                // With nothing checked, the user cannot move on.
                MainWindow_btn_Next.IsEnabled = false;
            }

            #endregion

        }


        private void txt_path_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Forces exactly one trailing backslash and collapses doubled separators, keeping the
            // caret where it was; an empty box is left empty. Setting Text raises TextChanged
            // again; on that pass the text is already normalised and nothing is set, so the
            // recursion stops. A UNC prefix "\\" is also collapsed to "\".
            string normalised = txt_path.Text.Replace(@"\\", @"\");
            if (normalised != string.Empty && !normalised.EndsWith(@"\"))
            {
                normalised += @"\";
            }
            if (normalised != txt_path.Text)
            {
                int caret = txt_path.CaretIndex;
                txt_path.Text = normalised;
                txt_path.CaretIndex = Math.Min(caret, normalised.Length);
            }
            // Runs on every edit, so Vars.IxdeRopath always holds the normalised text.
            Vars.IxdeRopath = txt_path.Text.ToString();
        }

  
    }

    #endregion

    /// <summary>
    /// Row model for the list. Setting checkedsts raises PropertyChanged so that a bound check box
    /// follows changes made in code. contentText raises nothing, so changing it after binding does
    /// not update the view.
    /// </summary>
    public class ListViewitemClass : INotifyPropertyChanged
    {
        private bool chk;

        public bool checkedsts
        {
            get { return chk; }
            set
            {
                chk = value;
                // The event fires even when the new value equals the old one.
                ReportChange("checkedsts");
            }
        }

        public string contentText { set; get; }

        private void ReportChange(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
