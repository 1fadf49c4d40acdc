/*
 * Connects a running IntelliCAD drawing session with the IxdeRoBATTEUI forms, so block attributes
 * can be read and edited, drawings batch plotted and scripts run over a list of drawings. The
 * c:cbatte LISP function is the hub. It hands GblVal delegates that read attributes and plot
 * settings, restores tab state from a settings file beside the assembly, then loops over modal
 * frmMain dialogs whose stored result picks the next action. The readers walk model space and
 * layout blocks inside a transaction and pair each attribute reference with the prompt on its
 * block definition. The writers match entries by tag and block name. Shared state lives in GblVal,
 * and Initialize sets GblVal.baseDirectory, which the LISP loader and the settings path depend on.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using IxdeRoBATTEUI;
using IntelliCAD.ApplicationServices;
using IntelliCAD.EditorInput;
using Teigha.DatabaseServices;
using Teigha.Geometry;
using Teigha.Runtime;
using Application = IntelliCAD.ApplicationServices.Core.Application;
using DatabaseServices = Teigha.DatabaseServices;
using AcApp = IntelliCAD.ApplicationServices.Core.Application;
using XREF_AutomationPlot;
using XREF_AutomationPlot.RAP;
using BlockReference = Teigha.DatabaseServices.BlockReference;
using Exception = System.Exception;
using MessageBox = System.Windows.MessageBox;

namespace BATTEUICommands
{
    // This class defines a .NET application 
    public class ExtApp : Teigha.Runtime.IExtensionApplication
    {
        /// <summary>
        /// Returns the font file name of the first text style whose name equals stylename, ignoring
        /// case, from the working database. Returns an empty string when no style matches. Example:
        /// styles Standard (txt.shx) and Title (arial.ttf) with stylename "TITLE" give "arial.ttf".
        /// Both sides are lowercased before comparing, so a null stylename throws once the first
        /// named style is reached.
        /// </summary>
        public string GetTextStyleFont(string stylename)
        {
            var result = string.Empty;

            var fontsFolderPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Windows), "System32");
            // The parent of System32 is the Windows folder, so the path built from it below ends
            // in the system Fonts folder.
            var parentFolder = new DirectoryInfo(fontsFolderPath).Parent;
            // HostApplicationServices.WorkingDatabase is read instead of the active document, so
            // the lookup follows whichever database is current at the time of the call.
            var db = Teigha.DatabaseServices.HostApplicationServices.WorkingDatabase;
            using (var tr = db.TransactionManager.StartTransaction())
            {
                var recTable = (SymbolTable)tr.GetObject(db.TextStyleTableId, OpenMode.ForRead);
                // Styles are scanned in table order and the loop stops at the first match, so a
                // later style with the same name in another case is never reached.
                foreach (var recordId in recTable)
                {
                    var rec = (TextStyleTableRecord)tr.GetObject(recordId, OpenMode.ForRead);

                    if (rec.Name != null && rec.Name != string.Empty)
                    {
                        if (!File.Exists(parentFolder.FullName + "\\Fonts\\" + rec.FileName) && !File.Exists(System.Windows.Forms.Application.StartupPath + "\\Fonts\\" + rec.FileName))
                        {
                        }
                    }
                    // Name is checked for null and empty before ToLower is called, so unnamed
                    // records are passed over instead of throwing.
                    if (rec.Name != null && rec.Name != string.Empty && rec.Name.ToLower() == stylename.ToLower())
                    {
                        result = rec.FileName;
                        break;
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Entry point for the LISP function. It wires the callbacks into GblVal, restores the
        /// saved tab indexes, and then runs a loop of modal dialogs. Each action the user picks
        /// sets frmMain_ixdero_done_dialog. Most actions reopen a fresh frmMain, but Web, Webm,
        /// Updatescript, batchplot, a found zoomatt and zoomprev leave the loop with break.
        /// </summary>
        [LispFunction("c:cbatte")]
        public ResultBuffer ixdero_start_dialog(ResultBuffer rbfArgs)
        {
            // res collects what goes back to the LISP caller. Branches that hand over drawings add
            // their full paths here, and after the loop an integer 0 is appended for every result
            // except Web.
            ResultBuffer res = new ResultBuffer();
            try
            {
                #region Full integration of the application
                GetTextStyleFont("222");
                // These delegates let code in the UI library call this class's readers for
                // attribute and plot data. They are assigned before any frmMain is created, so a
                // form can use them while it is open.
                IxdeRoBATTEUI.GblVal.GetAttributesDBdelobj = GetAttributesDB;
                IxdeRoBATTEUI.GblVal.GetPlotSettingsdelobj = GetPlotSettingsDB;
                IxdeRoBATTEUI.GblVal.GetAttributesDBdelobjactive = GetAttributesDBActive;
                frmMain frm = new frmMain();
                // Done is stored before the first dialog, so a result left in the shared field
                // from an earlier run of the command cannot steer the loop below.
                IxdeRoBATTEUI.GblVal.frmMain_ixdero_done_dialog = BDialogResult.Done;
                frm.is_call_back = false;
                frm.is_call_back_from_select = false;
                try
                {
                    // The form's first data set is every attribute visible in the current space of
                    // the active drawing. An empty handle turns off the handle filter in
                    // GetAttributes.
                    frm.data = GetAttributes(String.Empty);

                    // The block list is kept both in GblVal and on the form. Later branches reuse
                    // this same list when they rebuild the dialog, so it reflects the drawing as
                    // it was when the command started.
                    List<IxdeRoBATTEUI.BlockReference> blockRefereces = GetBlockReferences();

                    IxdeRoBATTEUI.GblVal.blockReferences = blockRefereces;
                    frm.blockrefs = blockRefereces;

                    TypedValue[] cParams = new TypedValue[0];

                    // rbfArgs is null when the LISP caller passes nothing. Any argument at all
                    // switches to the callback path further down.
                    if (rbfArgs != null)
                    {
                        cParams = rbfArgs.AsArray();
                    }
                    string[] selectedvalues = new string[0];
                    // The settings file holds four KEY:value lines, written at the end of this
                    // method in this order: main tab index, m tab index, main-fix tab index,
                    // selected directory. A missing file leaves all indexes at 0 and the directory
                    // empty.
                    if (File.Exists(IxdeRoBATTEUI.GblVal.baseDirectory + "\\setings"))
                    {
                        selectedvalues = File.ReadAllLines(IxdeRoBATTEUI.GblVal.baseDirectory + "\\setings");
                        
                    }
                    string tab_main = string.Empty;
                    string tab_m = string.Empty;
                    string tabfix = string.Empty; 
                    IxdeRoBATTEUI.GblVal.selected_directory = string.Empty;
                    if (selectedvalues.Length > 0)
                    {
                        // Each value is the text after the first colon. Example:
                        // "CBATTE_TAB_INDEX:2" splits into ["CBATTE_TAB_INDEX", "2"] and yields
                        // "2". A file with one to three lines makes a later index throw, which
                        // lands in the catch that shows a message box.
                        tab_main = selectedvalues[0].Split(':')[1];
                        tab_m = selectedvalues[1].Split(':')[1];
                        tabfix = selectedvalues[2].Split(':')[1];
                        // The directory line is split into at most two parts because the path
                        // itself contains a colon. Example: "CBATTE_SELECTED_DIR:C:\dwg" gives
                        // "C:\dwg", while an unlimited split would give only "C".
                        IxdeRoBATTEUI.GblVal.selected_directory = selectedvalues[3].Split(new[] { ':' }, 2)[1];
                    }
                    // Only the first value decides whether all three indexes are restored. If it
                    // is present but a later value is empty, Convert.ToInt32 on the empty string
                    // throws a FormatException.
                    if (!String.IsNullOrEmpty(tab_main))
                    {
                        IxdeRoBATTEUI.GblVal.tab_index_to_restore = Convert.ToInt32(tab_main);
                        IxdeRoBATTEUI.GblVal.tab_index_to_restorem = Convert.ToInt32(tab_m);
                        IxdeRoBATTEUI.GblVal.tab_index_to_restoreMain = Convert.ToInt32(tabfix);
                    }
                    else
                    {
                        IxdeRoBATTEUI.GblVal.tab_index_to_restore = 0;
                        IxdeRoBATTEUI.GblVal.tab_index_to_restorem = 0;
                        IxdeRoBATTEUI.GblVal.tab_index_to_restoreMain = 0;
                    }
                    // With no arguments, the form built above is shown as it is. With arguments, a
                    // fresh form is shown in callback mode, seeded with whatever
                    // GblVal.frmMain_Current_Attributes holds at this moment.
                    if (cParams.Length == 0)
                    {
                        frm.ShowDialog();
                    }
                    else
                    {
                        frm = new frmMain();
                        frm.is_call_back = true;
                        frm.is_call_back_from_select = false;
                        frm.data = GetAttributes(String.Empty);
                        frm.selected_data = IxdeRoBATTEUI.GblVal.frmMain_Current_Attributes;
                        frm.blockrefs = blockRefereces;
                        frm.ShowDialog();
                    }

                    // ShowDialog blocks until the form closes, and the loop then dispatches on the
                    // result stored in GblVal. Branches that reopen frmMain come back here with
                    // the next result. The loop ends on Cancel or on any branch that breaks.
                    while (!(IxdeRoBATTEUI.GblVal.frmMain_ixdero_done_dialog == BDialogResult.Cancel))
                    {
                        if (IxdeRoBATTEUI.GblVal.frmMain_ixdero_done_dialog == BDialogResult.Update)
                        {
                            var p_selected_block = String.Empty;
                            // The user picks one attributed block in the active drawing, and
                            // p_selected_block receives its name. The picked block's attributes
                            // are shown in frmSelect before the dialog is rebuilt.
                            select_block_reference(ref p_selected_block);

                            // A cancelled pick can leave the shared list null. An empty list is
                            // put in its place so the form and the Count check below can read it.
                            if (IxdeRoBATTEUI.GblVal.frmMain_Current_Attributes == null)
                            {
                                IxdeRoBATTEUI.GblVal.frmMain_Current_Attributes = new List<IxdeRoBATTEUI.Attribute>();
                            }
                            frm = new frmMain();
                            frm.is_call_back = true;
                            frm.is_call_back_from_select = true;
                            frm.is_call_back_from_selectm = false;
                            frm.selected_data = IxdeRoBATTEUI.GblVal.frmMain_Current_Attributes;
                            frm.data = GetAttributes(String.Empty);

                            // When attributes were chosen, the block list shrinks to the single
                            // block that owns the first of them, so the form offers only that
                            // block. Example: a first attribute from block TITLE with handle 2A5
                            // gives one entry, TITLE/2A5.
                            if (IxdeRoBATTEUI.GblVal.frmMain_Current_Attributes.Count != 0)
                            {
                                frm.blockrefs = new List<IxdeRoBATTEUI.BlockReference>()
                                {
                                    new  IxdeRoBATTEUI.BlockReference()
                                    {
                                        block_name= IxdeRoBATTEUI.GblVal.frmMain_Current_Attributes[0].attribute_block_name,
                                        block_handle = IxdeRoBATTEUI.GblVal.frmMain_Current_Attributes[0].attribute_block_handle
                                    }
                                };
                            }
                            frm.ShowDialog();
                        }
                        else if (IxdeRoBATTEUI.GblVal.frmMain_ixdero_done_dialog == BDialogResult.Updatem)
                        {
                            // frm still refers to the dialog that just closed, so its listView2 is
                            // read after ShowDialog has returned. The Tag of item 0 holds the path
                            // of the first listed drawing, which is opened as a document. An empty
                            // list makes Items[0] throw into the outer handler.
                            FileInfo fInfon = new FileInfo(Convert.ToString(frm.listView2.Items[0].Tag));
                            var doc = OpenDrawing(fInfon.FullName);

                            var p_selected_block = String.Empty;
                            // The pick runs in the newly opened document. The picked block's name
                            // then filters the attributes of every listed drawing below.
                            select_block_reference(ref p_selected_block, doc);


                            if (IxdeRoBATTEUI.GblVal.frmMain_Current_Attributes == null)
                            {
                                IxdeRoBATTEUI.GblVal.frmMain_Current_Attributes = new List<IxdeRoBATTEUI.Attribute>();
                            }
                            if (IxdeRoBATTEUI.GblVal.frmMain_Current_Attributesm == null)
                            {
                                IxdeRoBATTEUI.GblVal.frmMain_Current_Attributesm = new List<IxdeRoBATTEUI.Attribute>();
                            }
                            frm = new frmMain();
                            frm.is_call_back = true;
                            frm.is_call_back_from_select = true;
                            frm.is_call_back_from_selectm = true;
                            frm.selected_data = IxdeRoBATTEUI.GblVal.frmMain_Current_Attributes;
                            frm.selected_datam = IxdeRoBATTEUI.GblVal.frmMain_Current_Attributesm;
                            // Reads the active document, which is the drawing just opened, across
                            // model space and every layout, narrowed to the picked block name.
                            frm.data = GetAttributesAllLayout(String.Empty, p_selected_block);
                            // alldwgdata starts with the open drawing's attributes and gains those
                            // of each remaining listed file, read into a side database without
                            // opening it in the editor. Example: with three listed files, item 0
                            // goes through the open document and items 1 and 2 go through
                            // GetAttributesDB.
                            frm.alldwgdata = new List<IxdeRoBATTEUI.Attribute>();
                            frm.alldwgdata.AddRange(frm.data);
                            for (int li = 1; li < frm.listView2.Items.Count; li++)
                            {
                                FileInfo fInf = new FileInfo(Convert.ToString(frm.listView2.Items[li].Tag));
                                List<IxdeRoBATTEUI.Attribute> gottenattributes = GetAttributesDB(fInf.FullName, String.Empty, p_selected_block);
                                // A file that cannot be read yields an empty list and adds
                                // nothing, so one unreadable drawing does not stop the others.
                                if (gottenattributes != null && gottenattributes.Count != 0)
                                {
                                    frm.alldwgdata.AddRange(gottenattributes);
                                }
                            }
                            if (IxdeRoBATTEUI.GblVal.frmMain_Current_Attributes.Count != 0)
                            {
                                frm.blockrefs = new List<IxdeRoBATTEUI.BlockReference>()
                                {
                                    new  IxdeRoBATTEUI.BlockReference()
                                    {
                                        block_name= IxdeRoBATTEUI.GblVal.frmMain_Current_Attributes[0].attribute_block_name,
                                        block_handle = IxdeRoBATTEUI.GblVal.frmMain_Current_Attributes[0].attribute_block_handle
                                    }
                                };
                            }
                            frm.ShowDialog();
                        }
                        else if (IxdeRoBATTEUI.GblVal.frmMain_ixdero_done_dialog == BDialogResult.UpdateDoNotMove)
                        {
                            // UpdateDoNotMove and UpdateCoords both write the chosen values into
                            // every matching attribute in model space and all layouts of the
                            // active drawing. They differ only in the isMultiple flag: true here,
                            // false in the next branch.
                            UpdateAttributes(String.Empty, IxdeRoBATTEUI.GblVal.frmMain_Current_Attributes, true);
                            MessageBox.Show("Attributes in current drawing udpated successfully");
                            // After the write, the form is rebuilt from a fresh read so it shows
                            // the values now in the drawing. blockrefs keeps the list gathered at
                            // the start.
                            frm = new frmMain();
                            frm.is_call_back = true;
                            frm.is_call_back_from_select = false;
                            frm.data = GetAttributes(String.Empty);
                            frm.selected_data = IxdeRoBATTEUI.GblVal.frmMain_Current_Attributes;
                            frm.blockrefs = blockRefereces;
                            frm.ShowDialog();
                        }
                        else if (IxdeRoBATTEUI.GblVal.frmMain_ixdero_done_dialog == BDialogResult.UpdateCoords)
                        {
                            UpdateAttributes(String.Empty, IxdeRoBATTEUI.GblVal.frmMain_Current_Attributes, false);
                            MessageBox.Show("Attributes in current drawing udpated successfully");
                            frm = new frmMain();
                            frm.is_call_back = true;
                            frm.is_call_back_from_select = false;
                            frm.data = GetAttributes(String.Empty);
                            frm.selected_data = IxdeRoBATTEUI.GblVal.frmMain_Current_Attributes;
                            frm.blockrefs = blockRefereces;
                            frm.ShowDialog();
                        }
                        else if (IxdeRoBATTEUI.GblVal.frmMain_ixdero_done_dialog == BDialogResult.UpdatePick)
                        {
                            // In this branch the user selects which blocks to change, and only the
                            // selected blocks receive the values, matched by tag and block name.
                            update_selected_block_reference(IxdeRoBATTEUI.GblVal.frmMain_Current_Attributes);
                            MessageBox.Show("Attributes in selected block has been udpated successfully");
                            frm = new frmMain();
                            frm.is_call_back = true;
                            frm.is_call_back_from_select = false;
                            frm.data = GetAttributes(String.Empty);
                            frm.selected_data = IxdeRoBATTEUI.GblVal.frmMain_Current_Attributes;
                            frm.blockrefs = blockRefereces;
                            frm.ShowDialog();
                        }
                        else if (IxdeRoBATTEUI.GblVal.frmMain_ixdero_done_dialog == BDialogResult.Web)
                        {
                            // The paths go back to the LISP caller through res and are also built
                            // into the expression below, where run_scripts is called by name on
                            // the LISP side.
                            foreach (var f in IxdeRoBATTEUI.GblVal.Filelist)
                            {
                                res.Add(new TypedValue((int)LispDataType.Text, f.FullName));
                            }
                            // Each path is quoted and its backslashes are turned into slashes,
                            // because a backslash starts an escape inside a LISP string. Example:
                            // base folder C:\t with files C:\a.dwg and C:\b.dwg gives (run_scripts
                            // "C:/t/" (list "C:/a.dwg" "C:/b.dwg")).
                            string[] paths = IxdeRoBATTEUI.GblVal.Filelist.Select(f1 => "\"" + f1.FullName.Replace("\\", "/") + "\"").ToArray();
                            var args = "(run_scripts \"" +
                                       IxdeRoBATTEUI.GblVal.baseDirectory.Replace("\\", "/") +
                                       "/\" (list " + String.Join(" ", paths) + ")) ";

                            // SendStringToExecute queues the expression on the command line, and
                            // it runs after this LISP function returns. The loop ends here so that
                            // control can return.
                            Application.DocumentManager.MdiActiveDocument.SendStringToExecute(args, true, false, false);

                            break;
                        }
                        else if (IxdeRoBATTEUI.GblVal.frmMain_ixdero_done_dialog == BDialogResult.Webm)
                        {
                            foreach (var f in IxdeRoBATTEUI.GblVal.Filelist)
                            {
                                res.Add(new TypedValue((int)LispDataType.Text, f.FullName));
                            }
                            // Built the same way as the Web expression but calling run_scriptm.
                            // Unlike Web, this result also gets the trailing 0 after the loop.
                            string[] paths = IxdeRoBATTEUI.GblVal.Filelist.Select(f1 => "\"" + f1.FullName.Replace("\\", "/") + "\"").ToArray();
                            var args = "(run_scriptm \"" +
                                       IxdeRoBATTEUI.GblVal.baseDirectory.Replace("\\", "/") +
                                       "/\" (list " + String.Join(" ", paths) + ")) ";

                            Application.DocumentManager.MdiActiveDocument.SendStringToExecute(args, true, false, false);

                            break;
                        }
                        else if (IxdeRoBATTEUI.GblVal.frmMain_ixdero_done_dialog == BDialogResult.Updatescript)
                        {
                            // This application name is passed to the script runner together with
                            // the list of file paths and the script file chosen in the form.
                            string apppath = "ICAD.Application";
                            XREF_AutomationScript.frmRunScript frmRS = new XREF_AutomationScript.frmRunScript();
                            IxdeRoTELEUI.frmSliderN frm1 = new IxdeRoTELEUI.frmSliderN("Applying script for the selected drawings...");
                            IxdeRoBATTEUI.GblVal.sliderN = frm1;
                            IxdeRoBATTEUI.GblVal.SliderCompleted = false;
                            // The progress form runs on its own thread, whose Application.Run
                            // gives it a message loop. It keeps painting while RunScript_Click
                            // blocks the current thread.
                            IxdeRoBATTEUI.GblVal.sliderThread = new Thread(delegate()
                            {
                                IxdeRoBATTEUI.GblVal.sliderN.Show();
                                System.Windows.Forms.Application.Run();
                                System.Windows.Forms.Application.EnableVisualStyles();
                            });
                            IxdeRoBATTEUI.GblVal.sliderThread.Start();
                            // RunScript_Click runs synchronously. SliderCompleted is set only
                            // after it returns, as the shared signal that the work has finished.
                            frmRS.RunScript_Click(
                                IxdeRoBATTEUI.GblVal.Filelist.Select(f => f.FullName).ToList(),
                                IxdeRoBATTEUI.GblVal.current_script_file, apppath);
                            IxdeRoBATTEUI.GblVal.SliderCompleted = true;
                            MessageBox.Show("Script Compeleted Successfully...");
                            foreach (var f in IxdeRoBATTEUI.GblVal.Filelist)
                            {
                                res.Add(new TypedValue((int)LispDataType.Text, f.FullName));
                            }
                            break;
                        }
                        else if (IxdeRoBATTEUI.GblVal.frmMain_ixdero_done_dialog == BDialogResult.batchplot)
                        {
                            #region Batch plot
                            try
                            {
                                // StartSlider and StopSlider are passed as callbacks, so the plot
                                // utility can show the cancellable progress form and stop a run.
                                // The rows to plot come from GblVal.plot_settings_list.
                                XREF_AutomationPlot.frmPlotUtility FrmManageDWG = new frmPlotUtility(string.Empty, string.Empty, StartSlider, StopSlider);
                                FrmManageDWG.OnPlot_Click(IxdeRoBATTEUI.GblVal.plot_settings_list);
                                IxdeRoBATTEUI.GblVal.SliderCompleted = true;
                                // GblVal.dialogResult equal to Cancel means the run was stopped.
                                // Otherwise Explorer opens the output folder named in PlotPath. On
                                // either outcome, and after an exception, the loop ends after this
                                // branch.
                                if (IxdeRoBATTEUI.GblVal.dialogResult == System.Windows.Forms.DialogResult.Cancel)
                                {

                                    System.Windows.MessageBox.Show("Batch Plot Cancelled by User...");
                                }
                                else
                                {
                                    Process.Start("explorer.exe", FrmManageDWG.PlotPath.Text);
                                    System.Windows.MessageBox.Show("Batch Plot Compeleted Successfully...");
                                }

                            }
                            catch (Exception ex)
                            {
                                System.Windows.MessageBox.Show("Error plotting " + ex.Message+" "+ex.StackTrace);
                            }
                            break;
                            #endregion
                        }
                        else if (IxdeRoBATTEUI.GblVal.frmMain_ixdero_done_dialog == BDialogResult.zoomatt)
                        {
                            // Returns the handle of the first attribute reference in the drawing
                            // whose tag matches the chosen attribute's tag, ignoring case. Returns
                            // an empty string when nothing matches, and the branch then reopens
                            // the dialog.
                            var p_ = getAttributeObject(IxdeRoBATTEUI.GblVal.frmMain_Current_Attribute);

                            if (String.IsNullOrEmpty(p_))
                            {
                                MessageBox.Show("Attribute not found to zoom");

                                frm = new frmMain();
                                frm.is_call_back = true;
                                frm.is_call_back_from_select = false;
                                frm.data = GetAttributes(String.Empty);
                                frm.selected_data = IxdeRoBATTEUI.GblVal.frmMain_Current_Attributes;
                                frm.blockrefs = blockRefereces;
                                frm.ShowDialog();
                            }
                            else
                            {
                                // The box is the attribute's extents in the current UCS, grown by
                                // 2 units on X and Y. Example: min (1,2,0) and max (5,3,0) become
                                // (-1,0,0) and (7,5,0), sent as (zwin (list -1.0000 0.0000 0.0000)
                                // (list 7.0000 5.0000 0.0000)).
                                var pp = GetEntityExtents(p_);
                                // The "0.0000" format uses the invariant culture, so the LISP list
                                // always gets a period as the decimal separator.
                                var minpt = "(list " + pp.MinPoint.X.ToString("0.0000", System.Globalization.CultureInfo.InvariantCulture) + " " + pp.MinPoint.Y.ToString("0.0000", System.Globalization.CultureInfo.InvariantCulture) + " " + pp.MinPoint.Z.ToString("0.0000", System.Globalization.CultureInfo.InvariantCulture) + ")";
                                var maxpt = "(list " + pp.MaxPoint.X.ToString("0.0000", System.Globalization.CultureInfo.InvariantCulture) + " " + pp.MaxPoint.Y.ToString("0.0000", System.Globalization.CultureInfo.InvariantCulture) + " " + pp.MaxPoint.Z.ToString("0.0000", System.Globalization.CultureInfo.InvariantCulture) + ")";
                                var strb = "(zwin " + minpt + " " + maxpt + ") ";
                                // The zwin expression is queued and runs after this LISP function
                                // returns, once the dialogs are closed, so the loop ends here.
                                Application.DocumentManager.MdiActiveDocument.SendStringToExecute(strb, true, false, false);
                                break;
                            }
                        }
                        else if (IxdeRoBATTEUI.GblVal.frmMain_ixdero_done_dialog == BDialogResult.zoomprev)
                        {
                            // zoomprev is queued on the command line the same way, and the loop
                            // ends so the queued expression can run.
                            Application.DocumentManager.MdiActiveDocument.SendStringToExecute("(zoomprev) ", true, false, false);
                            break;
                        }
                    }

                
                }
                catch (Exception ex1)
                {
                    System.Windows.Forms.MessageBox.Show(ex1.Message + "  " + ex1.StackTrace);
                }
                // A Web result returns only the file paths. Every other outcome, including Cancel
                // and errors caught by the inner handler, appends integer 0, so Webm and
                // Updatescript return their paths followed by 0.
                if (IxdeRoBATTEUI.GblVal.frmMain_ixdero_done_dialog == BDialogResult.Web)
                {
                    
                }
                else
                {
                    res.Add(new TypedValue((int)LispDataType.Int32, 0));
                }
                #endregion
            }
            catch (Exception ex)
            {

                System.Windows.Forms.MessageBox.Show(ex.Message + " " + ex.StackTrace);
            }
            try
            {
                // The settings are rewritten on every exit, even after an error, in the four-line
                // order read at the start. WriteAllText replaces the old file, and lines are
                // joined with "\n", which ReadAllLines splits again. Example: indexes 1, 0, 2 and
                // folder C:\dwg give CBATTE_TAB_INDEX:1, CBATTE_TAB_INDEXM:0,
                // CBATTE_TAB_INDEXMAIN:2, CBATTE_SELECTED_DIR:C:\dwg.
                System.IO.File.WriteAllText(IxdeRoBATTEUI.GblVal.baseDirectory + "\\setings", "CBATTE_TAB_INDEX:" + IxdeRoBATTEUI.GblVal.selected_tab_index.ToString());
                System.IO.File.AppendAllText(IxdeRoBATTEUI.GblVal.baseDirectory + "\\setings", "\n" + "CBATTE_TAB_INDEXM:" + IxdeRoBATTEUI.GblVal.selected_tab_indexm.ToString());
                System.IO.File.AppendAllText(IxdeRoBATTEUI.GblVal.baseDirectory + "\\setings", "\n" + "CBATTE_TAB_INDEXMAIN:" + IxdeRoBATTEUI.GblVal.selected_tab_indexMain.ToString());
                System.IO.File.AppendAllText(IxdeRoBATTEUI.GblVal.baseDirectory + "\\setings", "\n" + "CBATTE_SELECTED_DIR:" + IxdeRoBATTEUI.GblVal.selected_directory);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message+" "+ex.StackTrace);
            }
            return res;
        }


        /// <summary>
        /// The cancel callback of the plot progress form. It marks the slider finished and sets the
        /// plotting module's stop flag, which StartSlider clears at the start of each run. Errors
        /// are shown in a box instead of being thrown, so a cancel click does not raise an
        /// exception inside the form.
        /// </summary>
        public void StopSlider()
        {
            try
            {
                IxdeRoBATTEUI.GblVal.SliderCompleted = true;
                XREF_AutomationPlot.RAP.PublicModule.g_StopPlotting = true;
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show("Error StopSlider " + ex.Message + " " + ex.StackTrace);
            }
        }
        /// <summary>
        /// Called through the delegate given to frmPlotUtility. It first clears the stop flag so a
        /// cancel from an earlier batch does not stop this one. It then creates the progress form
        /// with its cancel button shown and wired to StopSlider.
        /// </summary>
        public void StartSlider()
        {
            XREF_AutomationPlot.RAP.PublicModule.g_StopPlotting = false;
            IxdeRoTELEUI.frmSliderN frm1 = new IxdeRoTELEUI.frmSliderN("Batch Plotting the selected drawings...");
            frm1.objStopSlider = StopSlider;
            frm1.btnCancel.Visible = true;
            IxdeRoBATTEUI.GblVal.sliderN = frm1;
            IxdeRoBATTEUI.GblVal.SliderCompleted = false;
            // As in the script branch, the form gets its own thread and message loop, so it stays
            // responsive while plotting occupies the calling thread.
            IxdeRoBATTEUI.GblVal.sliderThread = new Thread(delegate ()
            {
                IxdeRoBATTEUI.GblVal.sliderN.Show();
                System.Windows.Forms.Application.Run();
                System.Windows.Forms.Application.EnableVisualStyles();
            });
            IxdeRoBATTEUI.GblVal.sliderThread.Start();
        }

        /// <summary>
        /// Opens the file as a new document through DocumentCollectionExtension.Open and returns
        /// it. The Updatem branch then picks a block in that document.
        /// </summary>
        private Document OpenDrawing(string fullName)
        {
            var doll = DocumentCollectionExtension.Open(Application.DocumentManager, fullName);
            return doll;
        }

        /// <summary>
        /// TileMode is true while the Model tab is current and false on a paper layout. IsInLayout
        /// is its negation, so for the active drawing exactly one of the two holds.
        /// </summary>
        public static bool IsInModel()
        {
            Document acDocActive = Application.DocumentManager.MdiActiveDocument;
            if (acDocActive.Database.TileMode) return true;
            return false;
        }

        public static bool IsInLayout()
        {
            return !IsInModel();
        }

        /// <summary>
        /// Finds an entity in the active drawing by its hexadecimal handle and returns its extents
        /// in the current UCS, padded on X and Y. Example: handle "2A5" parses to 677.
        /// Convert.ToInt64 throws for text that is not hexadecimal, and the exception reaches the
        /// caller.
        /// </summary>
        public static Extents3d GetEntityExtents(string handle)
        {
            var doc = IntelliCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            var db = doc.Database;
            var ed = doc.Editor;

            Extents3d extents;

            using (var tr = db.TransactionManager.StartTransaction())
            {
                var myht = Convert.ToInt64(handle, 16);
                var myhe = new Handle(myht);
                // createIfNotFound is false, so an unknown handle does not create a new object id.
                var id = db.GetObjectId(false, myhe, 0);
                var ent = (Entity)tr.GetObject(id, OpenMode.ForRead);

                extents = ent.GeometricExtents;
                tr.Commit();
            }

            // GeometricExtents are in world coordinates. Transforming by the inverse of the
            // current UCS matrix expresses them in the user's coordinate system, which is the form
            // of point the queued zoom expression receives.
            extents.TransformBy(ed.CurrentUserCoordinateSystem.Inverse());

            // Add 2 units to either side
            extents.ExpandBy(new Vector3d(2, 2, 0));
            extents.ExpandBy(new Vector3d(-2, -2, 0));
            return extents;
        }
        /// <summary>
        /// Same lookup and padding as GetEntityExtents, but the resulting view is applied directly
        /// through the editor instead of returning the box for a queued command.
        /// </summary>
        public static void ZoomToEntity(string handle)
        {
            var doc = IntelliCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            var db = doc.Database;
            var ed = doc.Editor;

            Extents3d extents;

            using (var tr = db.TransactionManager.StartTransaction())
            {
                var myht = Convert.ToInt64(handle, 16);
                var myhe = new Handle(myht);
                var id = db.GetObjectId(false, myhe, 0);
                var ent = (Entity)tr.GetObject(id, OpenMode.ForRead);

                extents = ent.GeometricExtents;
                tr.Commit();
            }

            extents.TransformBy(ed.CurrentUserCoordinateSystem.Inverse());

            // Add 2 units to either side
            extents.ExpandBy(new Vector3d(2, 2, 0));
            extents.ExpandBy(new Vector3d(-2, -2, 0));

            ZoomWin(ed, extents.MinPoint, extents.MaxPoint);
        }


        /// <summary>
        /// Builds a view centered on the rectangle with its exact width and height and makes it
        /// current. Example: min (0,0) and max (10,4) give center (5,2), width 10 and height 4. Z
        /// values are dropped, and every other view property keeps the default of a new
        /// ViewTableRecord.
        /// </summary>
        private static void ZoomWin(Editor ed, Point3d min, Point3d max)
        {
            var c1 = new Point2d(min.X, min.Y);
            var c2 = new Point2d(max.X, max.Y);
            var viewTableRecord = new ViewTableRecord();
            viewTableRecord.CenterPoint = c1 + ((c2 - c1) / 2.0);
            viewTableRecord.Height = c2.Y - c1.Y;
            viewTableRecord.Width = c2.X - c1.X;
            ed.SetCurrentView(viewTableRecord);
        }

        /// <summary>
        /// Lists the name and handle of each attributed block in the current kind of space: model
        /// space when the Model tab is current, otherwise every paper layout. Blocks without
        /// attribute references are skipped. On an error, a message is shown and whatever was
        /// gathered so far is returned.
        /// </summary>
        public List<IxdeRoBATTEUI.BlockReference> GetBlockReferences()
        {
            List<IxdeRoBATTEUI.BlockReference> block_list = new List<IxdeRoBATTEUI.BlockReference>();
            try
            {
                var acCurDb = Application.DocumentManager.MdiActiveDocument.Database;
                var acTrans = acCurDb.TransactionManager;
                using (Transaction acTrx = acTrans.StartTransaction())
                {
                    var isSearch = false;

                    if (!IsInLayout())
                    {
                        using (
                            BlockTable acBlkTbl =
                                (BlockTable)acTrans.GetObject(acCurDb.BlockTableId, OpenMode.ForRead))
                        {
                            using (BlockTableRecord acBlkTblRec = (BlockTableRecord)acTrans.GetObject(acBlkTbl[BlockTableRecord.ModelSpace], OpenMode.ForRead))
                            {
                                foreach (var acEntId in acBlkTblRec)
                                {
                                    // The last argument forces the open even for entities on
                                    // locked layers, and erased entities are not opened.
                                    using (Entity acEnt = (Entity)acTrans.GetObject(acEntId, OpenMode.ForRead, false, true))
                                    {
                                        /* Attributes */
                                        var attKeyValuePair = new List<KeyValuePair<string, string>>();

                                        // The runtime class name must match exactly, so subclasses
                                        // of BlockReference are not listed here, although the
                                        // layout branch below uses a type test that accepts them.
                                        if (acEnt.GetRXClass().Name == "AcDbBlockReference")
                                        {
                                            BlockReference acBlkRef = acEnt as BlockReference;
                                            AttributeCollection attCol = acBlkRef.AttributeCollection;

                                            if (attCol.Count == 0)
                                            {
                                                continue;
                                            }
                                            // Block Name
                                            var abr = new IxdeRoBATTEUI.BlockReference();
                                            abr.block_name = acBlkRef.Name;
                                            // Handle.ToString gives hexadecimal text, the same
                                            // form other methods compare against or parse with
                                            // base 16.
                                            abr.block_handle = acEnt.Handle.ToString();
                                            block_list.Add(abr);
                                        }
                                    } // usinde acEnt
                                } // using acBlkTblRec
                            } // using acBlkTbl
                        } // Modal Space
                    } // If Tile mode ends
                    if (IsInLayout())
                    {
                        var Layouts =
                            (DBDictionary)acTrans.GetObject(acCurDb.LayoutDictionaryId, OpenMode.ForRead);

                        if (!isSearch)
                        {
                            foreach (DBDictionaryEntry de in Layouts)
                            {
                                DictionaryEntry dictEntry = (DictionaryEntry)de;
                                Layout lo = (Layout)acTrans.GetObject((ObjectId)dictEntry.Value, OpenMode.ForRead, false);
                                BlockTableRecord btrecTemp = (BlockTableRecord)acTrans.GetObject(lo.BlockTableRecordId, OpenMode.ForRead);
                                // Records that are not layouts are skipped, and so is any name
                                // containing *Model_Space, so only paper-space layouts are read.
                                if (!btrecTemp.IsLayout || btrecTemp.Name.Contains("*Model_Space"))
                                {
                                    continue;
                                }

                                BlockTableRecordEnumerator enumerator = btrecTemp.GetEnumerator();

                                // Layouts are visited in dictionary order, so with several paper
                                // layouts the list groups blocks by layout.
                                while (enumerator.MoveNext())
                                {
                                    Entity entity = (Entity)acTrans.GetObject(enumerator.Current, OpenMode.ForRead);

                                    if (entity is BlockReference)
                                    {
                                        BlockReference blk = (BlockReference)entity;

                                        AttributeCollection attCol = blk.AttributeCollection;

                                        if (attCol.Count == 0)
                                        {
                                            continue;
                                        }

                                        // Block Name
                                        var abr = new IxdeRoBATTEUI.BlockReference();
                                        abr.block_name = blk.Name;
                                        abr.block_handle = blk.Handle.ToString();
                                        block_list.Add(abr);
                                    }
                                }
                            }
                        }
                    }
                    acTrx.Commit();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + " " + ex.StackTrace);
            }
            return block_list;
        }
        /// <summary>
        /// Reads attributes of the active document, not of a file: model space first, then every
        /// layout block, keeping one entry per tag for the whole drawing. With an empty
        /// block_handle, every model-space block passes and rblockName has no effect there. With a
        /// handle, a block passes if its handle matches or its name equals rblockName, ignoring
        /// case.
        /// </summary>
        public List<IxdeRoBATTEUI.Attribute> GetAttributesDBActive(string ff, String block_handle, String rblockName)
        {
            List<IxdeRoBATTEUI.Attribute> attrebs = new List<IxdeRoBATTEUI.Attribute>();
            try
            {
                var doll = IntelliCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
                // The database belongs to the open document, which still owns it, so it is not
                // disposed here.
                var db = IntelliCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database;
                {
                    var tm = db.TransactionManager;

                    using (Transaction acTrx = tm.StartTransaction())
                    {
                        var isSearch = false;
                        using (BlockTable acBlkTbl = (BlockTable)tm.GetObject(db.BlockTableId, OpenMode.ForRead))
                        {
                            using (BlockTableRecord acBlkTblRec = (BlockTableRecord)tm.GetObject(acBlkTbl[BlockTableRecord.ModelSpace], OpenMode.ForRead))
                            {
                                foreach (var acEntId in acBlkTblRec)
                                {
                                    // Opened with openErased false and forced open on locked
                                    // layers, so blocks on locked layers still contribute their
                                    // attributes.
                                    using (Entity acEnt = (Entity)tm.GetObject(acEntId, OpenMode.ForRead, false, true))
                                    {
                                        /* Attributes */
                                        var attKeyValuePair = new List<KeyValuePair<string, string>>();
                                        /* Attributes */
                                        var containfunct = false;
                                        if (!String.IsNullOrEmpty(block_handle))
                                        {
                                            if (acEnt.Handle.ToString() == block_handle)
                                            {
                                                containfunct = true;
                                            }
                                        }
                                        var blkck = acEnt as Teigha.DatabaseServices.BlockReference;
                                        if (blkck != null && !String.IsNullOrEmpty(rblockName))
                                        {
                                            if (blkck.Name.ToLower().Equals(rblockName.ToLower()))
                                            {
                                                containfunct = true;
                                            }
                                        }
                                        if (blkck != null && acEnt.GetRXClass().Name == "AcDbBlockReference" && (String.IsNullOrEmpty(block_handle) || containfunct))
                                        {
                                            // Tag-to-prompt pairs come from the attribute
                                            // definitions of the block definition, because an
                                            // attribute reference on the insert carries a tag and
                                            // a value but no prompt.
                                            var blkRecId = blkck.BlockTableRecord;
                                            var blkRec = (BlockTableRecord)tm.GetObject(blkRecId, OpenMode.ForRead);
                                            if (blkRec.HasAttributeDefinitions)
                                            {
                                                foreach (var objId in blkRec)
                                                {
                                                    var dbObj = tm.GetObject(objId, OpenMode.ForRead);
                                                    var attdef = dbObj as Teigha.DatabaseServices.AttributeDefinition;
                                                    if (attdef != null)
                                                    {
                                                        attKeyValuePair.Add(new KeyValuePair<string, string>(attdef.Tag, attdef.Prompt));
                                                    }
                                                }
                                            }
                                            var attCol = blkck.AttributeCollection;
                                            foreach (ObjectId objId in attCol)
                                            {
                                                try
                                                {
                                                    var pAttr =
                                                        (Teigha.DatabaseServices.AttributeReference)
                                                            tm.GetObject(
                                                                objId,
                                                                OpenMode.ForRead);

                                                    var att = new IxdeRoBATTEUI.Attribute();
                                                    // t is the block definition the insert points to,
                                                    // not the space that owns the insert. For an
                                                    // ordinary block definition IsLayout is false, so
                                                    // the layout name recorded is Model.
                                                    var t = (BlockTableRecord)blkck.BlockTableRecord.GetObject(OpenMode.ForRead);
                                                    if (t.IsLayout)
                                                    {
                                                        Layout lay = (Layout)t.LayoutId.GetObject(OpenMode.ForRead);
                                                        att.attribute_layout_name = lay.LayoutName;
                                                    }
                                                    else
                                                    {
                                                        att.attribute_layout_name = "Model";
                                                    }
                                                    att.attribute_file_name = doll.Name;
                                                    att.attribute_block_name = blkck.Name;
                                                    att.attribute_tag = pAttr.Tag;
                                                    att.attribute_value = pAttr.TextString;
                                                    att.attribute_block_is_in_model = false;
                                                    att.attribute_block_handle = blkck.Handle.ToString();
                                                    try
                                                    {
                                                        // When no definition shares the tag, ToArray()[0]
                                                        // throws. The empty catch then drops this attribute,
                                                        // so only attributes backed by a definition of the
                                                        // same tag reach the list.
                                                        var kp = attKeyValuePair.Where(d => d.Key == pAttr.Tag).ToArray()[0];
                                                        if (!kp.Equals(default(KeyValuePair<string, string>)))
                                                        {
                                                            att.attribute_prompt = kp.Value;
                                                        }
                                                        // Tags are compared exactly, including case, and
                                                        // only the first attribute seen for each tag is
                                                        // kept. Example: two title blocks that both carry
                                                        // SHEET give one SHEET entry, taken from whichever
                                                        // block is reached first, model space before
                                                        // layouts.
                                                        if (!attrebs.Any(_att => _att.attribute_tag == att.attribute_tag))
                                                            attrebs.Add(att);
                                                    }
                                                    catch (Exception) { }
                                                }
                                                catch (Exception ex)
                                                {
                                                    MessageBox.Show(ex.Message + " " + ex.StackTrace);
                                                }
                                            }
                                        }
                                    } // usinde acEnt
                                } // using acBlkTblRec
                            } // using acBlkTbl
                        } // Modal Space
                        // The layouts are read in the same transaction after model space, and the
                        // same per-tag check applies, so a tag already found earlier is not added
                        // again.
                        var Layouts =
                            (Teigha.DatabaseServices.DBDictionary)
                                acTrx.GetObject(db.LayoutDictionaryId, OpenMode.ForRead);

                        if (!isSearch)
                        {
                            foreach (var de in Layouts)
                            {
                                var dictEntry = (DictionaryEntry)de;
                                var lo = (Teigha.DatabaseServices.Layout)acTrx.GetObject((ObjectId)dictEntry.Value, OpenMode.ForRead, false);
                                var btrecTemp =
                                    (BlockTableRecord)tm.GetObject(lo.BlockTableRecordId, OpenMode.ForRead);
                                if (!btrecTemp.IsLayout)
                                {
                                    continue;
                                }

                                var enumerator = btrecTemp.GetEnumerator();
                                while (enumerator.MoveNext())
                                {
                                    var entity = (Entity)tm.GetObject(enumerator.Current, OpenMode.ForRead);

                                    var attKeyValuePair = new List<KeyValuePair<string, string>>();
                                    var containfunct = false;
                                    if (!String.IsNullOrEmpty(block_handle))
                                    {
                                        if (entity.Handle.ToString() == block_handle)
                                        {
                                            containfunct = true;
                                        }
                                    }
                                    // Layout entities are filtered by handle only, and the type
                                    // test here accepts any BlockReference subclass.
                                    if (entity is BlockReference && (String.IsNullOrEmpty(block_handle) || containfunct))
                                    {
                                        var blk = (BlockReference)entity;
                                        var blkRecId = blk.BlockTableRecord;
                                        var blkRec = (BlockTableRecord)tm.GetObject(blkRecId, OpenMode.ForRead);
                                        if (blkRec.HasAttributeDefinitions)
                                        {
                                            foreach (var objId in blkRec)
                                            {
                                                var dbObj = tm.GetObject(objId, OpenMode.ForRead);
                                                var attdef = dbObj as Teigha.DatabaseServices.AttributeDefinition;
                                                if (attdef != null)
                                                {
                                                    attKeyValuePair.Add(new KeyValuePair<string, string>(attdef.Tag, attdef.Prompt));
                                                }
                                            }
                                        }
                                        var attCol = blk.AttributeCollection;
                                        foreach (ObjectId objId in attCol)
                                        {
                                            try
                                            {
                                                var pAttr =
                                                    (Teigha.DatabaseServices.AttributeReference)
                                                        tm.GetObject(
                                                            objId,
                                                            OpenMode.ForRead);

                                                var att = new IxdeRoBATTEUI.Attribute();
                                                var t = (BlockTableRecord)blk.BlockTableRecord.GetObject(OpenMode.ForRead);
                                                // Here the layout name is taken from the layout
                                                // being walked rather than from the block
                                                // definition.
                                                att.attribute_layout_name = lo.LayoutName;
                                                att.attribute_file_name = doll.Name;
                                                att.attribute_block_name = blk.Name;
                                                att.attribute_tag = pAttr.Tag;
                                                att.attribute_value = pAttr.TextString;
                                                att.attribute_block_is_in_model = false;
                                                att.attribute_block_handle = blk.Handle.ToString();
                                                try
                                                {
                                                    var kp = attKeyValuePair.Where(d => d.Key == pAttr.Tag).ToArray()[0];
                                                    if (!kp.Equals(default(KeyValuePair<string, string>)))
                                                    {
                                                        att.attribute_prompt = kp.Value;
                                                    }
                                                    if (!attrebs.Any(_att => _att.attribute_tag == att.attribute_tag))
                                                        attrebs.Add(att);
                                                }
                                                catch (Exception) { }
                                            }
                                            catch (Exception ex)
                                            {
                                                MessageBox.Show(ex.Message + " " + ex.StackTrace);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // The transaction only read objects; committing simply ends it.
                        acTrx.Commit();
                    }
                }
            }
            catch (System.Exception exx)
            {
                MessageBox.Show(exx.Message + " "+exx.StackTrace);
            }
            return attrebs;
        }
        /// <summary>
        /// Finds the running application's COM object for the given process among the active
        /// objects registered under "intellicad". A process id of 0 accepts the first application
        /// found. Returns null when the list is missing or no entry matches.
        /// </summary>
        private static IntelliCAD.Application ConnectToComHost(int processId)
        {
            var comObjects = IntellicadDotNetLoader.RunObjectsTable.GetActiveObjectsList("intellicad");
            if ((comObjects == null))
            {
                return null;
            }
            // SelectMany flattens each entry's collection of objects, and OfType keeps only
            // application objects before the process id test.
            return comObjects.SelectMany(pair => pair.Value).OfType<IntelliCAD.Application>().FirstOrDefault(app => CheckProcessId(app, processId));
        }
        private static bool CheckProcessId(IntelliCAD.Application app, int processId)
        {
            return ((processId == 0) || app.ProcessID == processId);
        }


        /// <summary>
        /// Returns the values of the paper dictionary for the fixed plotter configuration.
        /// GetLocalPaperName looks up the same dictionary by canonical media name, so these values
        /// are the names stored against those keys.
        /// </summary>
        public List<string> GetPaperList()
        {
            IntelliCAD.Application app = ConnectToComHost(Process.GetCurrentProcess().Id);
            var paperlist = AutoCADClass.GetPaperList(app, "IxdeRo PDF Writer");
            return paperlist.Values.Cast<string>().ToList();
        }
        /// <summary>
        /// Rebuilds the whole paper dictionary on each call and returns the entry stored under the
        /// given canonical media name as text.
        /// </summary>
        public string GetLocalPaperName(string CanonicalMediaName)
        {
            IntelliCAD.Application app = ConnectToComHost(Process.GetCurrentProcess().Id);
            var paperlist = AutoCADClass.GetPaperList(app, "IxdeRo PDF Writer");
            return paperlist[CanonicalMediaName].ToString();
        }
        /// <summary>
        /// Plot style names for the same fixed plotter configuration, in the order the helper
        /// returns them.
        /// </summary>
        public List<string> GetPlotStyleList()
        {
            IntelliCAD.Application app = ConnectToComHost(Process.GetCurrentProcess().Id);
            string[] plstyleresult = AutoCADClass.GetPlotStyleList(app, "IxdeRo PDF Writer");
            return plstyleresult.ToList();
        }
        /// <summary>
        /// Reads a drawing file into a side database and returns one plot setting row per layout,
        /// with pick lists for paper, plot style, orientation and plot area. A layout with stored
        /// named plot settings gets their values; the others keep the defaults. Rows are numbered
        /// from 1 in layout dictionary order.
        /// </summary>
        public List<PlotSettingsDto.PlotSetting> GetPlotSettingsDB(String FullFileName)
        {
            List<PlotSettingsDto.PlotSetting> plotsett = new List<PlotSettingsDto.PlotSetting>();
            var plstyle = new List<PlotSettingsDto.GridItem>();
            // Ids are taken from the helper's order before the list is sorted by name, so each Id
            // keeps its source position. Example: styles ["b", "a"] get b=1 and a=2, then sort to
            // [a(2), b(1)].
            plstyle = (from psname in GetPlotStyleList() select new { psname }).Select((kp, ind) => new PlotSettingsDto.GridItem { Name = kp.psname, Id = ind + 1 }).OrderBy(kp => kp.Name).ToList();

            var pap = new List<PlotSettingsDto.GridItem>();
            pap = (from papername in GetPaperList() select new { papername }).Select((kp, ind) => new PlotSettingsDto.GridItem { Name = kp.papername, Id = ind + 1 }).OrderBy(kp => kp.Name).ToList();

            try
            {
                var fi = new FileInfo(FullFileName);
                var doc = IntelliCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
                // The side database has no document, so the drawing never appears in the editor,
                // and the using block disposes it afterwards. A read failure prints a message in
                // the active editor and returns the empty list.
                using (var db = new Database(false, true))
                {
                    try
                    {
                        db.ReadDwgFile(FullFileName, FileShare.Read, false, "");
                    }
                    catch (System.Exception)
                    {
                        doc.Editor.WriteMessage("\nUnable to read drawing file.");
                        return plotsett;
                    }
                    var tm = db.TransactionManager;

                    using (var tr = tm.StartTransaction())
                    {
                        var isSearch = false;
                        var Layouts =
                            (DBDictionary)tr.GetObject(db.LayoutDictionaryId, OpenMode.ForRead);

                        if (!isSearch)
                        {
                            foreach (DBDictionaryEntry entry in Layouts)
                            {
                                var dictEntry = (DictionaryEntry)entry;
                                var lo = (Layout)tr.GetObject((ObjectId)dictEntry.Value, OpenMode.ForRead, false);
                                var btrecTemp =
                                    (BlockTableRecord)tr.GetObject(lo.BlockTableRecordId, OpenMode.ForRead);
                                
                                // Stored plot settings are found under an entry whose name equals
                                // the layout's name.
                                var plsettings = tr.GetObject(db.PlotSettingsDictionaryId, OpenMode.ForRead) as DBDictionary;
                                var plotsetting = new PlotSettingsDto.PlotSetting();
                                plotsetting.file_name = (new System.IO.FileInfo(FullFileName)).Name;
                                plotsetting.full_path = (new System.IO.FileInfo(FullFileName)).Directory.FullName;
                                plotsetting.layout_name = lo.LayoutName;
                                // Each row starts checked, with Extents as the plot area. It gets
                                // its own collections holding the same paper and style GridItem
                                // objects.
                                plotsetting.ischecked = true;
                                plotsetting.PaperList = new System.Collections.ObjectModel.ObservableCollection<PlotSettingsDto.GridItem>(pap);
                                plotsetting.PlotStyleList = new System.Collections.ObjectModel.ObservableCollection<PlotSettingsDto.GridItem>(plstyle);
                                plotsetting.OrientatoinList = new System.Collections.ObjectModel.ObservableCollection<PlotSettingsDto.GridItem>()
                                {
                                    new PlotSettingsDto.GridItem()
                                    {
                                        Id = 1,
                                        Name="Landscape",
                                    },
                                    new PlotSettingsDto.GridItem()
                                    {
                                        Id = 2,
                                        Name="Portrait",
                                    }
                                };
                                plotsetting.plot_area_list = new System.Collections.ObjectModel.ObservableCollection<PlotSettingsDto.GridItem>()
                                {
                                    new PlotSettingsDto.GridItem()
                                    {
                                        Id = 1,
                                        Name = "Window",
                                    },
                                    new PlotSettingsDto.GridItem()
                                    {
                                        Id = 2,
                                        Name = "Layout",
                                    },
                                    new PlotSettingsDto.GridItem()
                                    {
                                        Id = 3,
                                        Name = "Extents",
                                    }
                                };
                                plotsetting.plot_area = "Extents";
                                if (plsettings.Contains(lo.LayoutName))
                                {
                                    var plsetid = plsettings.GetAt(lo.LayoutName);
                                    if (!plsetid.IsNull)
                                    {
                                        var ps = tr.GetObject(plsetid, OpenMode.ForRead) as PlotSettings;
                                        plotsetting.center_on_page = ps.PlotCentered;
                                        if (!plotsetting.center_on_page)
                                        {
                                            // A custom offset is written as X,Y with at most two
                                            // decimals. Example: origin (12.5, 0) gives "12.5,0".
                                            // "0.##" follows the current culture here, unlike the
                                            // invariant format used for the zoom points.
                                            plotsetting.plot_offset = ps.PlotOrigin.X.ToString("0.##") + "," + ps.PlotOrigin.Y.ToString("0.##");
                                        }
                                        else
                                        {
                                            plotsetting.plot_offset = string.Empty;
                                        }
                                        plotsetting.plot_style = ps.CurrentStyleSheet;
                                        // Before the paper name is looked up, the active
                                        // document's current layout in the running application is
                                        // set to the fixed plotter and to this layout's canonical
                                        // media name, so this read changes the active drawing's
                                        // layout settings.
                                        IntelliCAD.Application app = ConnectToComHost(Process.GetCurrentProcess().Id);
                                        app.ActiveDocument.ActiveLayout.ConfigName = "IxdeRo PDF Writer";
                                        app.ActiveDocument.ActiveLayout.CanonicalMediaName = ps.CanonicalMediaName;
                                        plotsetting.paper_size = GetLocalPaperName(ps.CanonicalMediaName);
                                        // Each plot type maps to the area name of the same
                                        // meaning. Only Window stores a window, as
                                        // "minX,minY;maxX,maxY", for example "0,0;420,297". Any
                                        // other type keeps the Extents default.
                                        if (ps.PlotType == PlotType.Window)
                                        {
                                            plotsetting.plot_area = "Window";
                                            plotsetting.plot_window = ps.PlotWindowArea.MinPoint.X.ToString("0.##") + "," + ps.PlotWindowArea.MinPoint.Y.ToString("0.##") + ";" + ps.PlotWindowArea.MaxPoint.X.ToString("0.##") + "," + ps.PlotWindowArea.MaxPoint.Y.ToString("0.##");
                                        }
                                        else if (ps.PlotType == PlotType.Extents)
                                        {
                                            plotsetting.plot_area = "Extents";
                                        }
                                        else if (ps.PlotType == PlotType.Layout)
                                        {
                                            plotsetting.plot_area = "Layout";
                                        }
                                        // Scale to fit sets fit_plot, and the scale text stays
                                        // empty in both cases.
                                        if (ps.StdScaleType == StdScaleType.ScaleToFit)
                                        {
                                            plotsetting.fit_plot = true;
                                            plotsetting.scale = "";
                                        }
                                        else
                                        {
                                            plotsetting.scale = "";
                                        }
                                        // Only 0 degrees counts as Landscape; 90, 180 and 270
                                        // degrees all give Portrait.
                                        if (ps.PlotRotation == PlotRotation.Degrees000)
                                            plotsetting.orientation = "Landscape";
                                        else
                                            plotsetting.orientation = "Portrait";
                                    }
                                }
                                // Ids run 1, 2, 3 in the order rows are added.
                                plotsetting.Id = plotsett.Count + 1;
                                plotsett.Add(plotsetting);
                            }
                        }
                        tr.Commit();
                    }
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message + " " + e.StackTrace);
            }
            return plotsett;
        }
        /// <summary>
        /// Reads a drawing file into a side database and collects its attributes the way
        /// GetAttributesDBActive does, with two differences. In model space, an empty handle with a
        /// non-empty rblockName passes only blocks of that name. In layouts, entries are kept per
        /// tag and block handle rather than per tag. attribute_file_name holds the file name
        /// without its folder.
        /// </summary>
        public List<IxdeRoBATTEUI.Attribute> GetAttributesDB(String FullFileName, String block_handle, String rblockName)
        {
            List<IxdeRoBATTEUI.Attribute> attrebs = new List<IxdeRoBATTEUI.Attribute>();
            try
            {
                var fi = new FileInfo(FullFileName);
                var doc = IntelliCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
                using (var db = new Database(false, true))
                {
                    try
                    {
                        db.ReadDwgFile(FullFileName, FileShare.Read, false, "");
                    }
                    catch (System.Exception)
                    {
                        // An unreadable file prints a note in the active document's editor and
                        // yields an empty list, which callers treat as no attributes.
                        doc.Editor.WriteMessage("\nUnable to read drawing file.");
                        return attrebs;
                    }
                    var tm = db.TransactionManager;

                    using (var tr = tm.StartTransaction())
                    {
                        var isSearch = false;
                        using (BlockTable acBlkTbl = (BlockTable)tm.GetObject(db.BlockTableId, OpenMode.ForRead))
                        {
                            using (BlockTableRecord acBlkTblRec = (BlockTableRecord)tm.GetObject(acBlkTbl[BlockTableRecord.ModelSpace], OpenMode.ForRead))
                            {
                                foreach (var acEntId in acBlkTblRec)
                                {
                                    using (Entity acEnt = (Entity)tm.GetObject(acEntId, OpenMode.ForRead, false, true))
                                    {
                                        /* Attributes */
                                        var attKeyValuePair = new List<KeyValuePair<string, string>>();
                                        /* Attributes */
                                        var containfunct = false;
                                        if (!String.IsNullOrEmpty(block_handle))
                                        {
                                            if (acEnt.Handle.ToString() == block_handle)
                                            {
                                                containfunct = true;
                                            }
                                        }
                                        var blkck = acEnt as Teigha.DatabaseServices.BlockReference;
                                        if (blkck != null && !String.IsNullOrEmpty(rblockName))
                                        {
                                            if (blkck.Name.ToLower().Equals(rblockName.ToLower()))
                                            {
                                                containfunct = true;
                                            }
                                        }
                                        // Both filters must be empty for every block to pass.
                                        // Otherwise a block needs a matching handle or name.
                                        // Example: handle "" with rblockName "title" passes TITLE
                                        // and Title and rejects BORDER.
                                        if (blkck != null && acEnt.GetRXClass().Name == "AcDbBlockReference" && ((String.IsNullOrEmpty(block_handle) && String.IsNullOrEmpty(rblockName)) || containfunct))
                                        {
                                            var blkRecId = blkck.BlockTableRecord;
                                            var blkRec = (BlockTableRecord)tm.GetObject(blkRecId, OpenMode.ForRead);
                                            if (blkRec.HasAttributeDefinitions)
                                            {
                                                foreach (var objId in blkRec)
                                                {
                                                    var dbObj = tm.GetObject(objId, OpenMode.ForRead);
                                                    var attdef = dbObj as Teigha.DatabaseServices.AttributeDefinition;
                                                    if (attdef != null)
                                                    {
                                                        attKeyValuePair.Add(new KeyValuePair<string, string>(attdef.Tag, attdef.Prompt));
                                                    }
                                                }
                                            }
                                            var attCol = blkck.AttributeCollection;
                                            foreach (ObjectId objId in attCol)
                                            {
                                                try
                                                {
                                                    var pAttr =
                                                        (Teigha.DatabaseServices.AttributeReference)
                                                            tm.GetObject(
                                                                objId,
                                                                OpenMode.ForRead);

                                                    var att = new IxdeRoBATTEUI.Attribute();
                                                    // As in the other readers, t is the referenced block
                                                    // definition, so ordinary blocks are labelled Model.
                                                    var t = (BlockTableRecord)blkck.BlockTableRecord.GetObject(OpenMode.ForRead);
                                                    if (t.IsLayout)
                                                    {
                                                        Layout lay = (Layout)t.LayoutId.GetObject(OpenMode.ForRead);
                                                        att.attribute_layout_name = lay.LayoutName;
                                                    }
                                                    else
                                                    {
                                                        att.attribute_layout_name = "Model";
                                                    }
                                                    att.attribute_file_name = fi.Name;
                                                    att.attribute_block_name = blkck.Name;
                                                    att.attribute_tag = pAttr.Tag;
                                                    att.attribute_value = pAttr.TextString;
                                                    att.attribute_block_is_in_model = false;
                                                    att.attribute_block_handle = blkck.Handle.ToString();
                                                    try
                                                    {
                                                        var kp = attKeyValuePair.Where(d => d.Key == pAttr.Tag).ToArray()[0];
                                                        if (!kp.Equals(default(KeyValuePair<string, string>)))
                                                        {
                                                            att.attribute_prompt = kp.Value;
                                                        }
                                                        // In model space, the first attribute per tag across
                                                        // the whole file wins, and attributes without a
                                                        // matching definition are dropped when the lookup
                                                        // throws.
                                                        if (!attrebs.Any(_att => _att.attribute_tag == att.attribute_tag))
                                                            attrebs.Add(att);
                                                    }
                                                    catch (Exception) { }
                                                }
                                                catch (Exception ex)
                                                {
                                                    MessageBox.Show(ex.Message + " " + ex.StackTrace);
                                                }
                                            }
                                        }
                                    } // usinde acEnt
                                } // using acBlkTblRec
                            } // using acBlkTbl
                        } // Modal Space
                        var Layouts =
                            (DBDictionary)tr.GetObject(db.LayoutDictionaryId, OpenMode.ForRead);

                        if (!isSearch)
                        {
                            foreach (DBDictionaryEntry entry in Layouts)
                            {
                                var dictEntry = (DictionaryEntry)entry;
                                var lo = (Layout)tr.GetObject((ObjectId)dictEntry.Value, OpenMode.ForRead, false);
                                var btrecTemp =
                                    (BlockTableRecord)tr.GetObject(lo.BlockTableRecordId, OpenMode.ForRead);
                                if (!btrecTemp.IsLayout)
                                {
                                    continue;
                                }

                                var enumerator = btrecTemp.GetEnumerator();
                                while (enumerator.MoveNext())
                                {
                                    var entity = (Entity)tr.GetObject(enumerator.Current, OpenMode.ForRead);
                                    /* Attributes */
                                    var attKeyValuePair = new List<KeyValuePair<string, string>>();
                                    /* Attributes */
                                    var containfunct = false;
                                    if (!String.IsNullOrEmpty(block_handle))
                                    {
                                        if (entity.Handle.ToString() == block_handle)
                                        {
                                            containfunct = true;
                                        }
                                    }
                                    // In layouts, only the handle filters, so with an empty handle
                                    // every layout block is read even when rblockName is set.
                                    if (entity is BlockReference && (String.IsNullOrEmpty(block_handle) || containfunct))
                                    {
                                        var blk = (BlockReference)entity;
                                        var blkRecId = blk.BlockTableRecord;
                                        var blkRec = (BlockTableRecord)tr.GetObject(blkRecId, OpenMode.ForRead);
                                        if (blkRec.HasAttributeDefinitions)
                                        {
                                            foreach (var objId in blkRec)
                                            {
                                                var dbObj = tr.GetObject(objId, OpenMode.ForRead);
                                                var attdef = dbObj as Teigha.DatabaseServices.AttributeDefinition;
                                                if (attdef != null)
                                                {
                                                    attKeyValuePair.Add(new KeyValuePair<string, string>(attdef.Tag, attdef.Prompt));
                                                }
                                            }
                                        }
                                        var attCol = blk.AttributeCollection;
                                        foreach (ObjectId objId in attCol)
                                        {
                                            try
                                            {
                                                var pAttr =
                                                    (Teigha.DatabaseServices.AttributeReference)
                                                        tr.GetObject(
                                                            objId,
                                                            OpenMode.ForRead);

                                                var att = new IxdeRoBATTEUI.Attribute();
                                                var t = (BlockTableRecord)blk.BlockTableRecord.GetObject(OpenMode.ForRead);
                                                att.attribute_layout_name = lo.LayoutName;
                                                att.attribute_file_name = fi.Name;
                                                att.attribute_block_name = blk.Name;
                                                att.attribute_tag = pAttr.Tag;
                                                att.attribute_value = pAttr.TextString;
                                                att.attribute_block_is_in_model = false;
                                                att.attribute_block_handle = blk.Handle.ToString();
                                                try
                                                {
                                                    var kp = attKeyValuePair.Where(d => d.Key == pAttr.Tag).ToArray()[0];
                                                    if (!kp.Equals(default(KeyValuePair<string, string>)))
                                                    {
                                                        att.attribute_prompt = kp.Value;
                                                    }
                                                    // Here the key is tag plus block handle, so two
                                                    // layout blocks that both carry SHEET give two
                                                    // entries, while one block's SHEET is not added
                                                    // twice.
                                                    if (!attrebs.Any(_att => _att.attribute_tag == att.attribute_tag && _att.attribute_block_handle == att.attribute_block_handle))
                                                        attrebs.Add(att);
                                                }
                                                catch (Exception) { }
                                            }
                                            catch (Exception ex)
                                            {
                                                MessageBox.Show(ex.Message + " " + ex.StackTrace);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        tr.Commit();
                    }
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message + " " + e.StackTrace);
            }
            return attrebs;
        }



        /// <summary>
        /// Attributes of the active drawing across model space and all layouts. rblockName only
        /// narrows model space. An empty block_handle with a non-empty rblockName passes only
        /// model-space blocks of that name.
        /// </summary>
        public List<IxdeRoBATTEUI.Attribute> GetAttributesAllLayout(String block_handle, String rblockName)
        {
            var attrebs = new List<IxdeRoBATTEUI.Attribute>();
            try
            {
                // The active document's Name is stored on each entry as the file name, so entries
                // from this method carry the full document name rather than the bare file name.
                var doll = IntelliCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
                var db = IntelliCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database;
                var tm = db.TransactionManager;
                using (Transaction acTrx = tm.StartTransaction())
                {
                    var isSearch = false;
                    using (BlockTable acBlkTbl = (BlockTable)tm.GetObject(db.BlockTableId, OpenMode.ForRead))
                    {
                        using (BlockTableRecord acBlkTblRec = (BlockTableRecord)tm.GetObject(acBlkTbl[BlockTableRecord.ModelSpace], OpenMode.ForRead))
                        {
                            foreach (var acEntId in acBlkTblRec)
                            {
                                using (Entity acEnt = (Entity)tm.GetObject(acEntId, OpenMode.ForRead, false, true))
                                {
                                    /* Attributes */
                                    var attKeyValuePair = new List<KeyValuePair<string, string>>();
                                    /* Attributes */
                                    var containfunct = false;
                                    if (!String.IsNullOrEmpty(block_handle))
                                    {
                                        if (acEnt.Handle.ToString() == block_handle)
                                        {
                                            containfunct = true;
                                        }
                                    }
                                    var blkck = acEnt as Teigha.DatabaseServices.BlockReference;
                                    if (blkck != null && !String.IsNullOrEmpty(rblockName))
                                    {
                                        if (blkck.Name.ToLower().Equals(rblockName.ToLower()))
                                        {
                                            containfunct = true;
                                        }
                                    }
                                    // As in GetAttributesDB, both filters must be empty for every
                                    // model-space block to pass; otherwise the handle or the
                                    // case-insensitive name must match.
                                    if (blkck != null && acEnt.GetRXClass().Name == "AcDbBlockReference" && ((String.IsNullOrEmpty(block_handle) && String.IsNullOrEmpty(rblockName)) || containfunct))
                                    {
                                        var blkRecId = blkck.BlockTableRecord;
                                        var blkRec = (BlockTableRecord)tm.GetObject(blkRecId, OpenMode.ForRead);
                                        if (blkRec.HasAttributeDefinitions)
                                        {
                                            foreach (var objId in blkRec)
                                            {
                                                var dbObj = tm.GetObject(objId, OpenMode.ForRead);
                                                var attdef = dbObj as Teigha.DatabaseServices.AttributeDefinition;
                                                if (attdef != null)
                                                {
                                                    attKeyValuePair.Add(new KeyValuePair<string, string>(attdef.Tag, attdef.Prompt));
                                                }
                                            }
                                        }
                                        var attCol = blkck.AttributeCollection;
                                        foreach (ObjectId objId in attCol)
                                        {
                                            try
                                            {
                                                var pAttr =
                                                    (Teigha.DatabaseServices.AttributeReference)
                                                        tm.GetObject(
                                                            objId,
                                                            OpenMode.ForRead);

                                                var att = new IxdeRoBATTEUI.Attribute();
                                                var t = (BlockTableRecord)blkck.BlockTableRecord.GetObject(OpenMode.ForRead);
                                                if (t.IsLayout)
                                                {
                                                    Layout lay = (Layout)t.LayoutId.GetObject(OpenMode.ForRead);
                                                    att.attribute_layout_name = lay.LayoutName;
                                                }
                                                else
                                                {
                                                    att.attribute_layout_name = "Model";
                                                }
                                                att.attribute_file_name = doll.Name;
                                                att.attribute_block_name = blkck.Name;
                                                att.attribute_tag = pAttr.Tag;
                                                att.attribute_value = pAttr.TextString;
                                                att.attribute_block_is_in_model = false;
                                                att.attribute_block_handle = blkck.Handle.ToString();
                                                try
                                                {
                                                    var kp = attKeyValuePair.Where(d => d.Key == pAttr.Tag).ToArray()[0];
                                                    if (!kp.Equals(default(KeyValuePair<string, string>)))
                                                    {
                                                        att.attribute_prompt = kp.Value;
                                                    }
                                                    // One entry per tag across the whole drawing, model
                                                    // space first, and entries without a matching
                                                    // definition are dropped by the lookup's catch.
                                                    if (!attrebs.Any(_att => _att.attribute_tag == att.attribute_tag))
                                                        attrebs.Add(att);
                                                }
                                                catch (Exception) { }
                                            }
                                            catch (Exception ex)
                                            {
                                                MessageBox.Show(ex.Message + " " + ex.StackTrace);
                                            }
                                        }
                                    }
                                } // usinde acEnt
                            } // using acBlkTblRec
                        } // using acBlkTbl
                    } // Modal Space
                    var Layouts =
                        (Teigha.DatabaseServices.DBDictionary)
                            acTrx.GetObject(db.LayoutDictionaryId, OpenMode.ForRead);

                    if (!isSearch)
                    {
                        foreach (var de in Layouts)
                        {
                            var dictEntry = (DictionaryEntry)de;
                            var lo = (Teigha.DatabaseServices.Layout)acTrx.GetObject((ObjectId)dictEntry.Value, OpenMode.ForRead, false);
                            var btrecTemp =
                                (BlockTableRecord)tm.GetObject(lo.BlockTableRecordId, OpenMode.ForRead);
                            if (!btrecTemp.IsLayout)
                            {
                                continue;
                            }

                            var enumerator = btrecTemp.GetEnumerator();
                            while (enumerator.MoveNext())
                            {
                                var entity = (Entity)tm.GetObject(enumerator.Current, OpenMode.ForRead);
                                /* Attributes */
                                var attKeyValuePair = new List<KeyValuePair<string, string>>();
                                /* Attributes */
                                var containfunct = false;
                                if (!String.IsNullOrEmpty(block_handle))
                                {
                                    if (entity.Handle.ToString() == block_handle)
                                    {
                                        containfunct = true;
                                    }
                                }
                                // Layout blocks pass on the handle filter alone, and their layout
                                // name comes from the layout being walked.
                                if (entity is BlockReference && (String.IsNullOrEmpty(block_handle) || containfunct))
                                {
                                    var blk = (BlockReference)entity;
                                    var blkRecId = blk.BlockTableRecord;
                                    var blkRec = (BlockTableRecord)tm.GetObject(blkRecId, OpenMode.ForRead);
                                    if (blkRec.HasAttributeDefinitions)
                                    {
                                        foreach (var objId in blkRec)
                                        {
                                            var dbObj = tm.GetObject(objId, OpenMode.ForRead);
                                            var attdef = dbObj as Teigha.DatabaseServices.AttributeDefinition;
                                            if (attdef != null)
                                            {
                                                attKeyValuePair.Add(new KeyValuePair<string, string>(attdef.Tag, attdef.Prompt));
                                            }
                                        }
                                    }
                                    var attCol = blk.AttributeCollection;
                                    foreach (ObjectId objId in attCol)
                                    {
                                        try
                                        {
                                            var pAttr =
                                                (Teigha.DatabaseServices.AttributeReference)
                                                    tm.GetObject(
                                                        objId,
                                                        OpenMode.ForRead);

                                            var att = new IxdeRoBATTEUI.Attribute();
                                            var t = (BlockTableRecord)blk.BlockTableRecord.GetObject(OpenMode.ForRead);
                                            att.attribute_layout_name = lo.LayoutName;
                                            att.attribute_file_name = doll.Name;
                                            att.attribute_block_name = blk.Name;
                                            att.attribute_tag = pAttr.Tag;
                                            att.attribute_value = pAttr.TextString;
                                            att.attribute_block_is_in_model = false;
                                            att.attribute_block_handle = blk.Handle.ToString();
                                            try
                                            {
                                                var kp = attKeyValuePair.Where(d => d.Key == pAttr.Tag).ToArray()[0];
                                                if (!kp.Equals(default(KeyValuePair<string, string>)))
                                                {
                                                    att.attribute_prompt = kp.Value;
                                                }
                                                if (!attrebs.Any(_att => _att.attribute_tag == att.attribute_tag))
                                                    attrebs.Add(att);
                                            }
                                            catch (Exception) { }
                                        }
                                        catch (Exception ex)
                                        {
                                            MessageBox.Show(ex.Message + " " + ex.StackTrace);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    acTrx.Commit();
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message + " " + e.StackTrace);
            }
            return attrebs;
        }

        /// <summary>
        /// Collects attributes from the space the user is working in: model space when the Model
        /// tab is current, otherwise only the layout named by CTAB. Keeps one entry per tag. An
        /// empty block_handle accepts every attributed block, and a handle limits the read to that
        /// block.
        /// </summary>
        public List<IxdeRoBATTEUI.Attribute> GetAttributes(String block_handle)
        {
            var attrebs = new List<IxdeRoBATTEUI.Attribute>();
            try
            {
                var doll = IntelliCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
                var db = IntelliCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database;
                var tm = db.TransactionManager;

                using (Transaction acTrx = tm.StartTransaction())
                {
                    var isSearch = false;
                    if (!IsInLayout())
                    {
                        using (BlockTable acBlkTbl = (BlockTable)tm.GetObject(db.BlockTableId, OpenMode.ForRead))
                        {
                            using (BlockTableRecord acBlkTblRec = (BlockTableRecord)tm.GetObject(acBlkTbl[BlockTableRecord.ModelSpace], OpenMode.ForRead))
                            {
                                foreach (var acEntId in acBlkTblRec)
                                {
                                    // Entities on locked layers are forced open, and erased ones
                                    // are not opened.
                                    using (Entity acEnt = (Entity)tm.GetObject(acEntId, OpenMode.ForRead, false, true))
                                    {
                                        /* Attributes */
                                        var attKeyValuePair = new List<KeyValuePair<string, string>>();
                                        /* Attributes */
                                        var containfunct = false;
                                        if (!String.IsNullOrEmpty(block_handle))
                                        {
                                            if (acEnt.Handle.ToString() == block_handle)
                                            {
                                                containfunct = true;
                                            }
                                        }
                                        // Only entities whose runtime class is exactly the block
                                        // reference class pass, and a non-empty handle must equal
                                        // the entity's hexadecimal handle.
                                        if (acEnt.GetRXClass().Name == "AcDbBlockReference" && (String.IsNullOrEmpty(block_handle) || containfunct))
                                        {
                                            BlockReference acBlkRef = acEnt as BlockReference;
                                            var blkRecId = acBlkRef.BlockTableRecord;
                                            var blkRec = (BlockTableRecord)tm.GetObject(blkRecId, OpenMode.ForRead);
                                            if (blkRec.HasAttributeDefinitions)
                                            {
                                                foreach (var objId in blkRec)
                                                {
                                                    var dbObj = tm.GetObject(objId, OpenMode.ForRead);
                                                    var attdef = dbObj as Teigha.DatabaseServices.AttributeDefinition;
                                                    if (attdef != null)
                                                    {
                                                        attKeyValuePair.Add(new KeyValuePair<string, string>(attdef.Tag, attdef.Prompt));
                                                    }
                                                }
                                            }
                                            AttributeCollection attCol = acBlkRef.AttributeCollection;
                                            foreach (ObjectId objId in attCol)
                                            {
                                                try
                                                {
                                                    var pAttr =
                                                        (Teigha.DatabaseServices.AttributeReference)
                                                            tm.GetObject(
                                                                objId,
                                                                OpenMode.ForRead);

                                                    var att = new IxdeRoBATTEUI.Attribute();
                                                    var t = (BlockTableRecord)acBlkRef.BlockTableRecord.GetObject(OpenMode.ForRead);
                                                    if (t.IsLayout)
                                                    {
                                                        Layout lay = (Layout)t.LayoutId.GetObject(OpenMode.ForRead);
                                                        att.attribute_layout_name = lay.LayoutName;
                                                    }
                                                    else
                                                    {
                                                        att.attribute_layout_name = "Model";
                                                    }
                                                    att.attribute_file_name = doll.Name;
                                                    att.attribute_block_name = acBlkRef.Name;
                                                    att.attribute_tag = pAttr.Tag;
                                                    att.attribute_value = pAttr.TextString;
                                                    att.attribute_block_is_in_model = false;
                                                    att.attribute_block_handle = acBlkRef.Handle.ToString();
                                                    try
                                                    {
                                                        var kp = attKeyValuePair.Where(d => d.Key == pAttr.Tag).ToArray()[0];
                                                        if (!kp.Equals(default(KeyValuePair<string, string>)))
                                                        {
                                                            att.attribute_prompt = kp.Value;
                                                        }
                                                        if (!attrebs.Any(_att => _att.attribute_tag == att.attribute_tag))
                                                            attrebs.Add(att);
                                                    }
                                                    catch (Exception) { }
                                                }
                                                catch (Exception ex)
                                                {
                                                    MessageBox.Show(ex.Message + " " + ex.StackTrace);
                                                }
                                            }
                                        }
                                    } // usinde acEnt
                                } // using acBlkTblRec
                            } // using acBlkTbl
                        } // Modal Space
                    }
                    if (IsInLayout())
                    {
                        var Layouts =
                            (Teigha.DatabaseServices.DBDictionary)
                                acTrx.GetObject(db.LayoutDictionaryId, OpenMode.ForRead);

                        if (!isSearch)
                        {
                            foreach (var de in Layouts)
                            {
                                var dictEntry = (DictionaryEntry)de;
                                var lo = (Teigha.DatabaseServices.Layout)acTrx.GetObject((ObjectId)dictEntry.Value, OpenMode.ForRead, false);
                                var btrecTemp =
                                    (BlockTableRecord)tm.GetObject(lo.BlockTableRecordId, OpenMode.ForRead);
                                if (btrecTemp.IsLayout)
                                {
                                    // CTAB holds the name of the current layout tab. Example: with
                                    // CTAB = "Layout2", only the entities of Layout2 are read and
                                    // every other layout is skipped.
                                    if (lo.LayoutName != (String)AcApp.GetSystemVariable("CTAB"))
                                    {
                                        continue;
                                    }

                                    var enumerator = btrecTemp.GetEnumerator();
                                    while (enumerator.MoveNext())
                                    {
                                        var entity = (Entity)tm.GetObject(enumerator.Current, OpenMode.ForRead);
                                        /* Attributes */
                                        var attKeyValuePair = new List<KeyValuePair<string, string>>();
                                        /* Attributes */
                                        var containfunct = false;
                                        if (!String.IsNullOrEmpty(block_handle))
                                        {
                                            if (entity.Handle.ToString() == block_handle)
                                            {
                                                containfunct = true;
                                            }
                                        }
                                        if (entity is BlockReference && (String.IsNullOrEmpty(block_handle) || containfunct))
                                        {
                                            var blk = (BlockReference)entity;
                                            var blkRecId = blk.BlockTableRecord;
                                            var blkRec = (BlockTableRecord)tm.GetObject(blkRecId, OpenMode.ForRead);
                                            if (blkRec.HasAttributeDefinitions)
                                            {
                                                foreach (var objId in blkRec)
                                                {
                                                    var dbObj = tm.GetObject(objId, OpenMode.ForRead);
                                                    var attdef = dbObj as Teigha.DatabaseServices.AttributeDefinition;
                                                    if (attdef != null)
                                                    {
                                                        attKeyValuePair.Add(new KeyValuePair<string, string>(attdef.Tag, attdef.Prompt));
                                                    }
                                                }
                                            }
                                            var attCol = blk.AttributeCollection;
                                            foreach (ObjectId objId in attCol)
                                            {
                                                try
                                                {
                                                    var pAttr =
                                                        (Teigha.DatabaseServices.AttributeReference)
                                                            tm.GetObject(
                                                                objId,
                                                                OpenMode.ForRead);

                                                    var att = new IxdeRoBATTEUI.Attribute();
                                                    var t = (BlockTableRecord)blk.BlockTableRecord.GetObject(OpenMode.ForRead);
                                                    att.attribute_layout_name = lo.LayoutName;
                                                    att.attribute_file_name = doll.Name;
                                                    att.attribute_block_name = blk.Name;
                                                    att.attribute_tag = pAttr.Tag;
                                                    att.attribute_value = pAttr.TextString;
                                                    att.attribute_block_is_in_model = false;
                                                    att.attribute_block_handle = blk.Handle.ToString();
                                                    try
                                                    {
                                                        var kp = attKeyValuePair.Where(d => d.Key == pAttr.Tag).ToArray()[0];
                                                        if (!kp.Equals(default(KeyValuePair<string, string>)))
                                                        {
                                                            att.attribute_prompt = kp.Value;
                                                        }
                                                        // The tag check spans only the current layout,
                                                        // because model space is not read when a layout is
                                                        // current.
                                                        if (!attrebs.Any(_att => _att.attribute_tag == att.attribute_tag))
                                                            attrebs.Add(att);
                                                    }
                                                    catch (Exception) { }
                                                }
                                                catch (Exception ex)
                                                {
                                                    MessageBox.Show(ex.Message + " " + ex.StackTrace);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    acTrx.Commit();
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message + " " + e.StackTrace);
            }
            return attrebs;
        }
        /// <summary>
        /// Writes values from data into attribute references of the active drawing, in model space
        /// and then in every layout. Each attribute takes the first data entry whose tag and block
        /// name both match, ignoring case. Attributes without a match keep their text. All changes
        /// commit together, and the display is regenerated afterwards.
        /// </summary>
        public List<IxdeRoBATTEUI.Attribute> UpdateAttributes(String block_handle, List<IxdeRoBATTEUI.Attribute> data, bool isMultiple)
        {
            List<IxdeRoBATTEUI.Attribute> attrebs = new List<IxdeRoBATTEUI.Attribute>();
            try
            {
                var doll = IntelliCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
                var db = IntelliCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database;
                var tm = db.TransactionManager;

                using (Transaction acTrx = tm.StartTransaction())
                {
                    var isSearch = false;
                    using (BlockTable acBlkTbl = (BlockTable)tm.GetObject(db.BlockTableId, OpenMode.ForRead))
                    {
                        using (BlockTableRecord acBlkTblRec = (BlockTableRecord)tm.GetObject(acBlkTbl[BlockTableRecord.ModelSpace], OpenMode.ForRead))
                        {

                            foreach (var acEntId in acBlkTblRec)
                            {
                                // Only the attribute references are opened for write; the insert
                                // stays read-only because only attribute text changes.
                                using (Entity acEnt = (Entity)tm.GetObject(acEntId, OpenMode.ForRead, false, true))
                                {
                                    /* Attributes */
                                    var attKeyValuePair = new List<KeyValuePair<string, string>>();
                                    /* Attributes */
                                    var containfunct = false;
                                    if (!String.IsNullOrEmpty(block_handle))
                                    {
                                        if (acEnt.Handle.ToString() == block_handle)
                                        {
                                            containfunct = true;
                                        }
                                    }
                                    if (acEnt.GetRXClass().Name == "AcDbBlockReference" && (String.IsNullOrEmpty(block_handle) || containfunct))
                                    {
                                        BlockReference pBlkRef = acEnt as BlockReference;
                                        AttributeCollection attCol = pBlkRef.AttributeCollection;
                                        foreach (ObjectId objId in attCol)
                                        {
                                            try
                                            {
                                                var pAttr =
                                                    (Teigha.DatabaseServices.AttributeReference)
                                                        tm.GetObject(
                                                            objId,
                                                            OpenMode.ForWrite);

                                                // Matching ignores case on both tag and block name.
                                                // Example: entry {tag "sheet", block "title"}
                                                // updates SHEET in every TITLE insert, but not SHEET
                                                // in a BORDER insert.
                                                var att = data.Where(_att =>
                                                    _att.attribute_tag.ToLower() == pAttr.Tag.ToLower() && pBlkRef.Name.ToLower() == _att.attribute_block_name.ToLower()).FirstOrDefault();
                                                if (att != null)
                                                {
                                                    // A null or empty value clears the attribute text,
                                                    // so an emptied field in the form erases the value
                                                    // in the drawing.
                                                    if (String.IsNullOrEmpty(att.attribute_value))
                                                    {
                                                        pAttr.TextString = string.Empty;
                                                    }
                                                    else
                                                    {
                                                        pAttr.TextString = att.attribute_value;
                                                    }
                                                }
                                            }
                                            catch (Exception ex)
                                            {
                                                MessageBox.Show(ex.Message + " " + ex.StackTrace);
                                            }
                                        }
                                    }
                                } // usinde acEnt
                            } // using acBlkTblRec
                        } // using acBlkTbl
                    } // Modal Space
                    var Layouts =
                        (Teigha.DatabaseServices.DBDictionary)
                            acTrx.GetObject(db.LayoutDictionaryId, OpenMode.ForRead);

                    if (!isSearch)
                    {
                        foreach (var de in Layouts)
                        {
                            var dictEntry = (DictionaryEntry)de;
                            var lo = (Teigha.DatabaseServices.Layout)acTrx.GetObject((ObjectId)dictEntry.Value, OpenMode.ForRead, false);
                            var btrecTemp =
                                (BlockTableRecord)tm.GetObject(lo.BlockTableRecordId, OpenMode.ForRead);
                            if (!btrecTemp.IsLayout)
                            {
                                continue;
                            }

                            var enumerator = btrecTemp.GetEnumerator();
                            while (enumerator.MoveNext())
                            {
                                var entity = (Entity)tm.GetObject(enumerator.Current, OpenMode.ForRead);
                                /* Attributes */
                                var attKeyValuePair = new List<KeyValuePair<string, string>>();
                                /* Attributes */
                                var containfunct = false;
                                if (!String.IsNullOrEmpty(block_handle))
                                {
                                    if (entity.Handle.ToString() == block_handle)
                                    {
                                        containfunct = true;
                                    }
                                }
                                if (entity is BlockReference && (String.IsNullOrEmpty(block_handle) || containfunct))
                                {
                                    BlockReference pBlkRef = entity as BlockReference;
                                    AttributeCollection attCol = pBlkRef.AttributeCollection;
                                    foreach (ObjectId objId in attCol)
                                    {
                                        try
                                        {
                                            var pAttr =
                                                (Teigha.DatabaseServices.AttributeReference)
                                                    tm.GetObject(
                                                        objId,
                                                        OpenMode.ForWrite);

                                            var att = data.Where(_att =>
                                                _att.attribute_tag.ToLower() == pAttr.Tag.ToLower() && pBlkRef.Name.ToLower() == _att.attribute_block_name.ToLower()).FirstOrDefault();

                                            if (att != null)
                                            {
                                                if (String.IsNullOrEmpty(att.attribute_value))
                                                {
                                                    pAttr.TextString = string.Empty;
                                                }
                                                else
                                                {
                                                    pAttr.TextString = att.attribute_value;
                                                }
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            MessageBox.Show(ex.Message + " " + ex.StackTrace);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    acTrx.Commit();
                }
                // Regen runs after the commit, so the redrawn screen shows the new attribute text.
                IntelliCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor.Regen();
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message + " " + e.StackTrace);
            }
            return attrebs;
        }
        /// <summary>
        /// Searches every block insert in the active drawing and returns the hexadecimal handle of
        /// the first attribute reference whose tag equals att's tag, ignoring case. The handle
        /// belongs to the attribute itself, not to its block. Returns an empty string when nothing
        /// matches or the selection fails.
        /// </summary>
        public string getAttributeObject(IxdeRoBATTEUI.Attribute att)
        {
            var doc =
                Application.DocumentManager.MdiActiveDocument;
            var db = doc.Database;
            var ed = doc.Editor;
            List<IxdeRoBATTEUI.Attribute> resultBlockNames = new List<IxdeRoBATTEUI.Attribute>();
            try
            {
                using (var tr = db.TransactionManager.StartTransaction())
                {
                    var bt = (BlockTable)tr.GetObject(db.BlockTableId, OpenMode.ForRead);
                    // Start the SelectionFilter by specifying just the block references
                    TypedValue[] tvs = new TypedValue[] {
                        new TypedValue((int) DxfCode.Start, "INSERT")
                    };
                    var sf = new SelectionFilter(tvs);

                    var psr = ed.SelectAll(sf);

                    if (psr.Status == PromptStatus.OK)
                    {
                        if (psr.Value.Count != 0)
                        {
                            var ss = psr.Value;
                            foreach (var id in ss.GetObjectIds())
                            {
                                var br = (BlockReference)tr.GetObject(id, DatabaseServices.OpenMode.ForRead);
                                var attCol = br.AttributeCollection;
                                foreach (ObjectId objId in attCol)
                                {
                                    try
                                    {
                                        var pAttr =
                                            (Teigha.DatabaseServices.AttributeReference)
                                                tr.GetObject(
                                                    objId,
                                                    OpenMode.ForRead);
                                        if (pAttr.Tag.ToLower() == att.attribute_tag.ToLower())
                                        {
                                            Teigha.DatabaseServices.Handle han = pAttr.Handle;
                                            // Returning here leaves the using block, which
                                            // disposes the transaction without a commit; only
                                            // reads took place.
                                            return han.ToString();
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        MessageBox.Show(ex.Message + " " + ex.StackTrace);
                                    }
                                }
                            }
                        }
                    }
                    tr.Commit();
                }
            }
            catch (System.Exception ex)
            {
                // Errors go to the command line instead of a message box, and the empty-string
                // return below tells the caller that nothing was found.
                ed.WriteMessage(ex.ToString());
            }
            return string.Empty;
        }

        /// <summary>
        /// Asks the user to select attributed blocks and writes values from data into them,
        /// matching each attribute by tag and block name, ignoring case. Only selected blocks
        /// change. A cancelled or empty selection commits nothing new, and the display is still
        /// regenerated.
        /// </summary>
        public void update_selected_block_reference(List<IxdeRoBATTEUI.Attribute> data)
        {
            var doc =
            Application.DocumentManager.MdiActiveDocument;
            var db = doc.Database;
            var ed = doc.Editor;
            List<IxdeRoBATTEUI.Attribute> resultBlockNames = new List<IxdeRoBATTEUI.Attribute>();
            try
            {
                using (var tr = db.TransactionManager.StartTransaction())
                {
                    var bt = (BlockTable)tr.GetObject(db.BlockTableId, OpenMode.ForRead);
                    // Start the SelectionFilter by specifying just the block references
                    TypedValue[] tvs = new TypedValue[] {
                        new TypedValue((int) DxfCode.Start, "INSERT"),
                        new TypedValue((int) DxfCode.HasSubentities, 1)
                    };
                    var sf = new SelectionFilter(tvs);

                    // Use a PromptSelectionOptions object to provide specific
                    // instructions to the end user.
                    var pso = new PromptSelectionOptions();
                    pso.MessageForAdding = "Select entities: ";

                    // SingleOnly is not set, so several blocks can be selected in one prompt.
                    var psr = ed.GetSelection(pso, sf);
                    if (psr.Status == PromptStatus.OK)
                    {
                        if (psr.Value.Count != 0)
                        {
                            var ss = psr.Value;
                            foreach (var id in ss.GetObjectIds())
                            {
                                var blkRef = (BlockReference)tr.GetObject(id, DatabaseServices.OpenMode.ForWrite);
                                var attCol = blkRef.AttributeCollection;
                                foreach (ObjectId objId in attCol)
                                {
                                    try
                                    {
                                        var pAttr =
                                            (Teigha.DatabaseServices.AttributeReference)
                                                tr.GetObject(
                                                    objId,
                                                    OpenMode.ForWrite);

                                        var att =
                                            data.Where(
                                                _att =>
                                                    _att.attribute_tag.ToLower() == pAttr.Tag.ToLower() &&
                                                    blkRef.Name.ToLower() ==
                                                    _att.attribute_block_name.ToLower()).FirstOrDefault();

                                        if (att != null)
                                        {
                                            if (String.IsNullOrEmpty(att.attribute_value))
                                            {
                                                pAttr.TextString = string.Empty;
                                            }
                                            else
                                            {
                                                pAttr.TextString = att.attribute_value;
                                            }
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        MessageBox.Show(ex.Message + " " + ex.StackTrace);
                                    }
                                }
                            }
                        }
                    }
                    tr.Commit();
                }
                IntelliCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor.Regen();
            }
            catch (System.Exception ex)
            {
                ed.WriteMessage(ex.ToString());
            }
        }
        /// <summary>
        /// Prompts for one attributed block in the given document, returns its name through
        /// selectedblock and shows its attributes in frmSelect. While a selection returns a set
        /// with no objects, it prompts again. The return value is true once a block was read, and
        /// false when reading an attribute fails or nothing was picked.
        /// </summary>
        public bool select_block_reference(ref string selectedblock, IntelliCAD.ApplicationServices.Document doc)
        {

            var db = doc.Database;
            var ed = doc.Editor;
            var iss = false;
            var attrebs = new List<IxdeRoBATTEUI.Attribute>();
            try
            {
                using (var tr = db.TransactionManager.StartTransaction())
                {
                    var bt = (BlockTable)tr.GetObject(db.BlockTableId, OpenMode.ForRead);
                    // Start the SelectionFilter by specifying just the block references
                    TypedValue[] tvs = new TypedValue[] {
                        new TypedValue((int) DxfCode.Start, "INSERT"),
                        new TypedValue((int) DxfCode.HasSubentities, 1)
                    };
                    var sf = new SelectionFilter(tvs);

                    // Use a PromptSelectionOptions object to provide specific
                    // instructions to the end user.
                    var pso = new PromptSelectionOptions();
                    pso.MessageForAdding = "Select entities: ";
                    // SingleOnly ends the prompt after the first pick, so at most one block is
                    // read.
                    pso.SingleOnly = true;
                    var psr = ed.GetSelection(pso, sf);
                    if (psr.Status == PromptStatus.Cancel)
                    {
                        ed.WriteMessage("\nSelection cancelled by user.");
                    }
                    // A cancelled prompt usually has a null Value, which ends this loop. Only a
                    // successful pick of zero objects repeats the prompt.
                    while (psr.Value != null && psr.Value.Count == 0)
                    {
                        ed.WriteMessage("\nBlock with attributes not found. Please try again.");
                        psr = ed.GetSelection(pso, sf);
                        if (psr.Status == PromptStatus.Cancel)
                        {
                            iss = false;
                        }
                    }
                    if (psr.Value != null && psr.Value.Count != 0)
                    {
                        var ss = psr.Value;
                        /* Attributes */
                        var attKeyValuePair = new List<KeyValuePair<string, string>>();
                        /* Attributes */
                        foreach (var id in ss.GetObjectIds())
                        {
                            // iss becomes true for each picked block and goes back to false if
                            // reading any attribute throws.
                            iss = true;
                            var br = (BlockReference)tr.GetObject(id, DatabaseServices.OpenMode.ForWrite);
                            selectedblock = br.Name;
                            var blkRecId = br.BlockTableRecord;
                            var blkRec = (BlockTableRecord)tr.GetObject(blkRecId, OpenMode.ForRead);
                            if (blkRec.HasAttributeDefinitions)
                            {
                                foreach (var objId in blkRec)
                                {
                                    var dbObj = tr.GetObject(objId, OpenMode.ForRead);
                                    var attdef = dbObj as Teigha.DatabaseServices.AttributeDefinition;
                                    if (attdef != null)
                                    {
                                        attKeyValuePair.Add(new KeyValuePair<string, string>(attdef.Tag, attdef.Prompt));
                                    }
                                }
                            }
                            var attCol = br.AttributeCollection;
                            foreach (ObjectId objId in attCol)
                            {
                                try
                                {
                                    var pAttr =
                                        (Teigha.DatabaseServices.AttributeReference)
                                            tr.GetObject(
                                                objId,
                                                OpenMode.ForRead);

                                    var att = new IxdeRoBATTEUI.Attribute();
                                    var t = (BlockTableRecord)br.BlockTableRecord.GetObject(OpenMode.ForRead);
                                    if (t.IsLayout)
                                    {
                                        Layout lay = (Layout)t.LayoutId.GetObject(OpenMode.ForRead);
                                        att.attribute_layout_name = lay.LayoutName;
                                    }
                                    else
                                    {
                                        att.attribute_layout_name = "Model";
                                    }
                                    att.attribute_file_name = doc.Name;
                                    att.attribute_block_name = br.Name;
                                    att.attribute_tag = pAttr.Tag;
                                    att.attribute_value = pAttr.TextString;
                                    att.attribute_block_is_in_model = false;
                                    att.attribute_block_handle = br.Handle.ToString();
                                    try
                                    {
                                        // Attributes without a definition of the same tag are
                                        // dropped when the lookup throws, and only the first
                                        // attribute per tag is kept.
                                        var kp = attKeyValuePair.Where(d => d.Key == pAttr.Tag).ToArray()[0];
                                        if (!kp.Equals(default(KeyValuePair<string, string>)))
                                        {
                                            att.attribute_prompt = kp.Value;
                                        }
                                        if (!attrebs.Any(_att => _att.attribute_tag == att.attribute_tag))
                                            attrebs.Add(att);
                                    }
                                    catch (Exception) { }
                                }
                                catch (Exception ex)
                                {
                                    iss = false;
                                    MessageBox.Show(ex.Message + " " + ex.StackTrace);
                                }
                            }
                        }

                    }
                    tr.Commit();
                }

            }
            catch (System.Exception ex)
            {
                doc.Editor.WriteMessage(ex.ToString());
            }
            // frmSelect opens only when at least one attribute was read, so a cancelled pick shows
            // no form.
            if (attrebs.Count != 0)
            {
                try
                {
                    var frms = new frmSelect();
                    try
                    {
                        frms.attributes = attrebs;
                        frms.ShowDialog();
                    }
                    catch (Exception ex)
                    {
                        System.Windows.Forms.MessageBox.Show(ex.Message + "  " + ex.StackTrace);
                    }
                }
                catch (Exception ex)
                {
                    System.Windows.Forms.MessageBox.Show(ex.Message + " " + ex.StackTrace);
                }
            }
            return iss;
        }

        /// <summary>
        /// Same pick as the overload above, but in the active document and without a return value.
        /// A cancel during a retry returns at once, leaving selectedblock unchanged.
        /// </summary>
        public void select_block_reference(ref string selectedblock)
        {
            var doc = IntelliCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            var db = doc.Database;
            var ed = doc.Editor;
            var attrebs = new List<IxdeRoBATTEUI.Attribute>();
            /* Attributes */
            var attKeyValuePair = new List<KeyValuePair<string, string>>();
            /* Attributes */
            try
            {
                using (var tr = db.TransactionManager.StartTransaction())
                {
                    var bt = (BlockTable)tr.GetObject(db.BlockTableId, OpenMode.ForRead);
                    // Start the SelectionFilter by specifying just the block references
                    TypedValue[] tvs = new TypedValue[] {
                        new TypedValue((int) DxfCode.Start, "INSERT"),
                        new TypedValue((int) DxfCode.HasSubentities, 1)
                    };
                    var sf = new SelectionFilter(tvs);

                    // Use a PromptSelectionOptions object to provide specific
                    // instructions to the end user.
                    var pso = new PromptSelectionOptions();
                    pso.MessageForAdding = "Select entities: ";
                    pso.SingleOnly = true;
                    var psr = ed.GetSelection(pso, sf);
                    if (psr.Status == PromptStatus.Cancel)
                    {
                        ed.WriteMessage("\nSelection cancelled by user.");
                    }
                    while (psr.Value != null && psr.Value.Count == 0)
                    {
                        ed.WriteMessage("\nBlock with attributes not found. Please try again.");
                        psr = ed.GetSelection(pso, sf);
                        if (psr.Status == PromptStatus.Cancel)
                        {
                            return;
                        }
                    }
                    if (psr.Value != null && psr.Value.Count != 0)
                    {
                        var ss = psr.Value;
                        foreach (var id in ss.GetObjectIds())
                        {
                            var br = (BlockReference)tr.GetObject(id, DatabaseServices.OpenMode.ForWrite);
                            selectedblock = br.Name;
                            var blkRecId = br.BlockTableRecord;
                            var blkRec = (BlockTableRecord)tr.GetObject(blkRecId, OpenMode.ForRead);
                            if (blkRec.HasAttributeDefinitions)
                            {
                                foreach (var objId in blkRec)
                                {
                                    var dbObj = tr.GetObject(objId, OpenMode.ForRead);
                                    var attdef = dbObj as Teigha.DatabaseServices.AttributeDefinition;
                                    if (attdef != null)
                                    {
                                        attKeyValuePair.Add(new KeyValuePair<string, string>(attdef.Tag, attdef.Prompt));
                                    }
                                }
                            }
                            var attCol = br.AttributeCollection;
                            foreach (ObjectId objId in attCol)
                            {
                                try
                                {
                                    var pAttr =
                                        (Teigha.DatabaseServices.AttributeReference)
                                            tr.GetObject(
                                                objId,
                                                OpenMode.ForRead);

                                    var att = new IxdeRoBATTEUI.Attribute();
                                    var t = (BlockTableRecord)br.BlockTableRecord.GetObject(OpenMode.ForRead);
                                    // The layout name comes from CTAB, the current tab, rather
                                    // than from the block definition as in the overload above.
                                    att.attribute_layout_name = (String)AcApp.GetSystemVariable("CTAB");
                                    att.attribute_file_name = doc.Name;
                                    att.attribute_block_name = br.Name;
                                    att.attribute_tag = pAttr.Tag;
                                    att.attribute_value = pAttr.TextString;
                                    att.attribute_block_is_in_model = false;
                                    att.attribute_block_handle = br.Handle.ToString();
                                    try
                                    {
                                        var kp = attKeyValuePair.Where(d => d.Key == pAttr.Tag).ToArray()[0];
                                        if (!kp.Equals(default(KeyValuePair<string, string>)))
                                        {
                                            att.attribute_prompt = kp.Value;
                                        }
                                        if (!attrebs.Any(_att => _att.attribute_tag == att.attribute_tag))
                                            attrebs.Add(att);
                                    }
                                    catch (Exception) { }
                                }
                                catch (Exception ex)
                                {
                                    MessageBox.Show(ex.Message + " " + ex.StackTrace);
                                }
                            }
                        }
                    }
                    tr.Commit();
                }

            }
            catch (System.Exception ex)
            {
                ed.WriteMessage(ex.ToString());
            }
            if (attrebs.Count != 0)
            {
                try
                {
                    var frms = new frmSelect();
                    try
                    {
                        frms.attributes = attrebs;
                        frms.ShowDialog();
                    }
                    catch (Exception ex)
                    {
                        System.Windows.Forms.MessageBox.Show(ex.Message + "  " + ex.StackTrace);
                    }
                }
                catch (Exception ex)
                {
                    System.Windows.Forms.MessageBox.Show(ex.Message + " " + ex.StackTrace);
                }
            }
        }

        /// <summary>
        /// LISP function taking a point as its first argument and a hexadecimal handle of a line as
        /// its second. It returns the point transformed by the line's entity coordinate system. For
        /// comparison, it also prints the point as given, in UCS, after a world-to-plane transform
        /// for the Z axis, and after the entity transform. Any failure returns an empty buffer.
        /// </summary>
        [LispFunction("eltrans")]
        public ResultBuffer eltrans(ResultBuffer rb)
        {
            ResultBuffer res = new ResultBuffer();
            try
            {
                var doc =
                Application.DocumentManager.MdiActiveDocument;
                var ed = doc.Editor;
                // Example: the arguments (1,2,0) and "2A5" take the handle text from position 1
                // and parse it as 677.
                long resultValue = Convert.ToInt64((string)rb.AsArray()[1].Value, 16);
                var objectHandle = new Teigha.DatabaseServices.Handle(resultValue);
                ObjectId objectId = Teigha.DatabaseServices.HostApplicationServices.WorkingDatabase.GetObjectId(false, objectHandle, 0);
                using (var ts = doc.TransactionManager.StartTransaction())
                {
                    // The as-cast gives null for an entity that is not a Line, and the next use of
                    // eee throws into the empty catch.
                    var eee = ts.GetObject(objectId, OpenMode.ForWrite) as Teigha.DatabaseServices.Line;
                    var p = (Point3d)rb.AsArray()[0].Value;
                    res.Add(new TypedValue((int)LispDataType.Point3d, p.TransformBy(eee.Ecs)));

                    Matrix3d mat2 = Matrix3d.WorldToPlane(Vector3d.ZAxis);
                    // Multiplying by the inverse UCS matrix converts the world point into the
                    // user's current coordinate system.
                    Point3d p1 = p.TransformBy(ed.CurrentUserCoordinateSystem.Inverse());
                    Point3d p3 = p.TransformBy(mat2);
                    doc.Editor.WriteMessage("\npt2trans in WCS: " + $"{p}");
                    doc.Editor.WriteMessage("\npt2trans in UCS: " + $"{p1}");
                    doc.Editor.WriteMessage("\npt2trans in OCS/ECS: " + $"{p3}");
                    doc.Editor.WriteMessage("\npt2trans in Transformby ECS: " + $"{p.TransformBy(eee.Ecs)}");
                    ts.Commit();
                }
            }
            catch (Exception)
            {
            }
            return res;
        }

        /// <summary>
        /// Reads Preferences.Files.SupportPath from a COM application object through late-bound
        /// reflection and reports whether it contains applicationpath, ignoring case. A trailing
        /// backslash is removed first, so "C:\app\" matches a support entry "C:\app". Any failure
        /// along the chain returns false.
        /// </summary>
        private static bool getSupportPath(object acadObject, string applicationpath)
        {
            try
            {
                // Get the collection of Preferences objects, 
                // which represent AutoCAD's application preferences
                object preferences = acadObject.GetType().InvokeMember("Preferences",
                    BindingFlags.GetProperty, null, acadObject, null);

                // Get the Files collection object
                object files = preferences.GetType().InvokeMember("Files",
                    BindingFlags.GetProperty, null, preferences, null);

                // Get the SupportPath property
                string sSupportPath = (string)files.GetType().InvokeMember("SupportPath", BindingFlags.GetProperty, null, files, null);

                if (applicationpath.EndsWith("\\"))
                {
                    applicationpath = applicationpath.Substring(0, applicationpath.Length - 1);
                }

                if (sSupportPath.ToLower().Contains(applicationpath.ToLower()))
                {
                    return true;
                }
            }
            catch (Exception)
            {
            }
            return false;
        }

        // IExtensionApplication Members
        void Teigha.Runtime.IExtensionApplication.Initialize()
        {
            var codebase = Assembly.GetExecutingAssembly().CodeBase;
            var codepath = new Uri(codebase).LocalPath;
            var assemblypath = Path.GetDirectoryName(codepath);
            IxdeRoBATTEUI.GblVal.baseDirectory = assemblypath;

            DocumentCollection documentManager = Application.DocumentManager;
            // Each document created later loads the same LISP file through the handler below,
            // which reads the baseDirectory set just above.
            documentManager.DocumentCreated += DocCollection_DocumentCreated;
            // The load command is queued for the document already open when the assembly loads,
            // with backslashes turned into slashes so the path is valid inside a LISP string.
            AcApp.DocumentManager.MdiActiveDocument.SendStringToExecute("(load \"" + assemblypath.Replace("\\", "/") + "/" + IxdeRoBATTEUI.GblVal.lisp_filename + "\") ", true, false, false);
        }
        /// <summary>
        /// Queues the LISP load in each new document, building the path from GblVal.baseDirectory,
        /// which Initialize sets before subscribing this handler.
        /// </summary>
        private void DocCollection_DocumentCreated(object sender, DocumentCollectionEventArgs e)
        {
            e.Document.SendStringToExecute("(load \"" + IxdeRoBATTEUI.GblVal.baseDirectory.Replace("\\", "/") + "/" + IxdeRoBATTEUI.GblVal.lisp_filename + "\") ", true, false, false);
        }
        void Teigha.Runtime.IExtensionApplication.Terminate()
        {
        }

    }
}
