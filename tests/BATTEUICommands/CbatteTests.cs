/*
 * Exercises the CBATTE attribute editor end to end inside the CAD host by driving its modal forms
 * from a WinForms timer on the test thread. Each test's constructor copies the sample drawings
 * into a fresh temp folder, resets the host and the static GblVal state, opens main.dwg and
 * initialises ExtApp. Cbatte runs the command synchronously while Ui hands each appearance of
 * frmMain its next queued action. Results are checked through the returned result buffer, strings
 * sent to documents, host output, messages collected in WpfStandIn.Messages and attribute text
 * read back by handle.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using BATTEUICommands;
using IntelliCAD.EditorInput;
using IxdeRoBATTEUI;
using Teigha.DatabaseServices;
using Teigha.Runtime;
using Xunit;
using Host = IntelliCAD.ApplicationServices.Core.Application;

namespace Tests.BATTEUICommands
{
    /// <summary>
    /// Drives the modal forms on the test thread: each frmMain shown gets the next step (an
    /// unexpected one is closed, i.e. Cancel), frmSelect gets OnSelect, and any other form (a
    /// WinForms message box) is recorded and closed.
    /// </summary>
    sealed class Ui : IDisposable
    {
        /// <summary>
        /// One action per appearance of frmMain, consumed in order; the command reopens frmMain
        /// after actions like Pick, so a test lists one step per expected opening.
        /// </summary>
        readonly Queue<Action<frmMain>> steps;
        /// <summary>
        /// Holds every form already handled, so a form that stays open across several ticks is
        /// acted on only once.
        /// </summary>
        readonly HashSet<Form> seen = new HashSet<Form>();
        /// <summary>
        /// A WinForms timer ticks through the message loop of the thread that created it, so it
        /// keeps firing inside the modal loops of the forms the command shows on the test thread.
        /// </summary>
        readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 30 };
        /// <summary>
        /// By default the selection form is confirmed; a test replaces this to exercise cancelling.
        /// </summary>
        public Action<frmSelect> OnSelect = s => s.btnOK.PerformClick();
        /// <summary>
        /// Text of every other form that appeared; Cbatte fails the test if this is not empty.
        /// </summary>
        public readonly List<string> Boxes = new List<string>();

        public Ui(params Action<frmMain>[] steps)
        {
            this.steps = new Queue<Action<frmMain>>(steps);
            timer.Tick += Tick;
            timer.Start();
        }

        /// <summary>
        /// Number of queued steps not yet used; Cbatte requires this to be 0, so a missing
        /// reopening of frmMain fails the test.
        /// </summary>
        public int Left => steps.Count;

        void Tick(object sender, EventArgs e)
        {
            // Snapshots the open forms, because closing a form inside the loop changes
            // Application.OpenForms.
            foreach (var f in Application.OpenForms.Cast<Form>().ToList())
            {
                // Skips forms owned by another thread, such as a progress window, and forms not
                // yet visible, so they are picked up on a later tick.
                if (f.InvokeRequired || !f.Visible || !seen.Add(f)) continue;
                // A frmMain that appears after the steps are used up is closed, which the command
                // treats as Cancel.
                if (f is frmMain m) { if (steps.Count > 0) steps.Dequeue()(m); else m.Close(); }
                else if (f is frmSelect s) OnSelect(s);
                else
                {
                    // Reads the form's non-public msgbox_text field when it has one, otherwise its
                    // caption.
                    Boxes.Add(f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(f) as string ?? f.Text);
                    f.Close();
                }
            }
        }

        /// <summary>Brings the button's tab pages to the front, as the user would, and clicks it.</summary>
        public static void Click(Button b)
        {
            // Walks up from the button selecting each enclosing tab page, because PerformClick
            // does nothing on a button that cannot be selected, such as one on a hidden page.
            for (Control c = b.Parent; c != null; c = c.Parent)
                if (c is TabPage p) ((TabControl)p.Parent).SelectedTab = p;
            b.PerformClick();
        }

        /// <summary>Picks (or types) a tag, picks the block, types the value and sets it.</summary>
        public static void Set(frmMain m, string tag, string block, string value)
        {
            // Shows the Current > Attributes tabs first so the Set button can be clicked; the tag
            // is typed, so it need not be in the list.
            m.tabControlMain.SelectedTab = m.tabCurrent;
            m.tabControl1.SelectedTab = m.tabAttributes;
            m.cmbTag.Text = tag;
            m.cmbBlock.SelectedItem = block;
            m.txtValue.Text = value;
            m.btnSet.PerformClick();
        }

        public void Dispose()
        {
            // Stops driving forms once the command has returned, so forms in a later test are not
            // touched by this instance.
            timer.Stop();
            timer.Dispose();
        }
    }

    /// <summary>
    /// xUnit runs tests of one collection one at a time, which these need, since Host and GblVal
    /// are static and shared.
    /// </summary>
    [Collection("CadHost")]
    public class CbatteTests : IDisposable
    {
        static readonly string Root = FindRoot();
        /// <summary>
        /// A unique folder per test instance, so copied drawings and plot output never mix between
        /// tests.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "cbatte-" + Guid.NewGuid().ToString("N"));
        readonly int wpfStart;
        string Main => Path.Combine(dir, "main.dwg");
        string Second => Path.Combine(dir, "second.dwg");
        string Settings => GblVal.baseDirectory + "\\setings";

        static string FindRoot()
        {
            var d = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (!File.Exists(Path.Combine(d.FullName, "Suite.slnx"))) d = d.Parent;
            return d.FullName;
        }

        public CbatteTests()
        {
            Tests.PeldeNia.WpfStandIn.Use();
            // Remembers how many messages were already collected, so Wpf() sees only those raised
            // during this test.
            lock (Tests.PeldeNia.WpfStandIn.Messages) wpfStart = Tests.PeldeNia.WpfStandIn.Messages.Count;
            var sample = Path.Combine(Root, "BATTEUICommands", "sample");
            Directory.CreateDirectory(Path.Combine(dir, "plotters"));
            // Files under the sample's Plot folder are output of an earlier run and are not
            // copied, so Plot in the temp folder holds only this test's plots.
            foreach (var f in Directory.GetFiles(sample, "*", SearchOption.AllDirectories).Where(f => !f.StartsWith(Path.Combine(sample, "Plot")))) // not a sample run's plots
                File.Copy(f, Path.Combine(dir, f.Substring(sample.Length + 1)));
            var shell = Path.Combine(Root, "stubs", "WinShell");
            // Prepends the WinShell folder to PATH once per process; the Contains check keeps
            // later tests from adding it again.
            if (!Environment.GetEnvironmentVariable("PATH").Contains(shell))
                Environment.SetEnvironmentVariable("PATH", shell + Path.PathSeparator + Environment.GetEnvironmentVariable("PATH"));

            // Clears documents and host state left by the previous test before anything is opened.
            Host.Reset();
            Host.Output = null;
            // Points printer configurations and plot styles at the copied plotters folder, so the
            // plot tests read the sample devices and .ctb files.
            ComApp.Preferences.Files.PrinterConfigPath = ComApp.Preferences.Files.PrintStylePath = Path.Combine(dir, "plotters");
            // main.dwg becomes the active document that most tests read and write.
            Host.OpenDrawing(Main);
            // GblVal is static and survives between tests, so its file list, script, cached
            // attributes and saved tab indices are reset here.
            GblVal.Filelist = new List<FileInfo>();
            GblVal.current_script_file = "";
            GblVal.frmMain_Current_Attributes = GblVal.frmMain_Current_Attributesm = null;
            GblVal.tab_index_to_restore = GblVal.tab_index_to_restorem = GblVal.tab_index_to_restoreMain = 0;
            ((IExtensionApplication)new ExtApp()).Initialize();
            // Removes saved settings so each test starts from default tabs unless it writes its
            // own file.
            File.Delete(Settings);
        }

        public void Dispose()
        {
            Host.Reset();
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// Takes the first IntelliCAD application registered in the running objects table; First
        /// throws if none is registered.
        /// </summary>
        static IntelliCAD.Application ComApp => IntellicadDotNetLoader.RunObjectsTable.GetActiveObjectsList("intellicad")
            .SelectMany(p => p.Value).OfType<IntelliCAD.Application>().First();

        /// <summary>
        /// Resolves a hexadecimal handle string to an attribute and returns its text, e.g. "31"
        /// gives handle 49; the transaction is disposed uncommitted since it only reads.
        /// </summary>
        static string Att(string handle, IntelliCAD.ApplicationServices.Document doc = null)
        {
            var db = (doc ?? Host.DocumentManager.MdiActiveDocument).Database;
            using (var tr = db.TransactionManager.StartTransaction())
                return ((AttributeReference)tr.GetObject(db.GetObjectId(false, new Handle(Convert.ToInt64(handle, 16)), 0), OpenMode.ForRead)).TextString;
        }

        List<string> Wpf()
        {
            // Copies under the same lock used in the constructor, skipping messages from earlier
            // tests.
            lock (Tests.PeldeNia.WpfStandIn.Messages) return Tests.PeldeNia.WpfStandIn.Messages.Skip(wpfStart).ToList();
        }

        static List<object> Cbatte(Ui ui)
        {
            using (ui)
            {
                // Runs the command synchronously; every form it shows meanwhile is handled by the
                // Ui timer.
                var res = new ExtApp().ixdero_start_dialog(null);
                // Any message box that appeared fails the test, with the recorded texts as the
                // failure message.
                Assert.True(ui.Boxes.Count == 0, string.Join("\n", ui.Boxes));
                Assert.Equal(0, ui.Left);
                // Flattens the returned result buffer into its plain values, e.g. { 0 } after a
                // cancel.
                return res.AsArray().Select(v => v.Value).ToList();
            }
        }

        /// <summary>
        /// One string array per item, holding the item's own text followed by the texts of its
        /// subitems.
        /// </summary>
        static List<string[]> Rows(ListView lv) =>
            lv.Items.Cast<ListViewItem>().Select(i => i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray()).ToList();

        [Fact]
        public void StartUp_LoadsTheLispFileInTheActiveAndEachNewDrawing()
        {
            var dll = Path.GetDirectoryName(new Uri(typeof(ExtApp).Assembly.CodeBase).LocalPath);
            Assert.Equal(dll, GblVal.baseDirectory);
            // The load call uses forward slashes and ends with a space.
            var load = "(load \"" + dll.Replace("\\", "/") + "/IxdeRo_BAtte_V4-22-01.lsp\") ";
            Assert.Equal(new[] { load }, Host.DocumentManager.MdiActiveDocument.SentStrings);
            // A drawing opened after initialisation receives the same load call.
            Assert.Equal(new[] { load }, Host.OpenDrawing(Second).SentStrings);
        }

        [Fact]
        public void Editor_ListsTheAttributesAndBlocksOfModelSpace_AndClosingIsCancel()
        {
            List<string[]> rows = null, blocks = null;
            // A single step reads both lists and closes the form, so the command returns { 0 } and
            // records Cancel.
            var res = Cbatte(new Ui(m => { rows = Rows(m.listView1); blocks = Rows(m.listViewBlocks); m.Close(); }));
            Assert.Equal(new[] { "DWGNO|E-100|TITLE|Model|Drawing number", "REV|A|TITLE|Model|Revision" }, rows.Select(r => string.Join("|", r)));
            Assert.Equal(new[] { "TITLE|30", "TAG|33" }, blocks.Select(r => string.Join("|", r)));
            Assert.Equal(new object[] { 0 }, res);
            Assert.Equal(BDialogResult.Cancel, GblVal.frmMain_ixdero_done_dialog);
        }

        [Fact]
        public void InALayout_TheEditorListsOnlyThatLayout()
        {
            // Switching CTAB makes Sheet1 the current layout before the editor opens.
            Host.SetSystemVariable("CTAB", "Sheet1");
            List<string[]> rows = null, blocks = null, all = null;
            Cbatte(new Ui(m => { rows = Rows(m.listView1); blocks = Rows(m.listViewBlocks); Ui.Click(m.btnAllLayouts); all = Rows(m.listView1); m.Close(); }));
            // Only the first four columns are compared here.
            Assert.Equal(new[] { "DWGNO|E-101|TITLE|Sheet1", "REV|B|TITLE|Sheet1" }, rows.Select(r => string.Join("|", r.Take(4))));
            Assert.Equal(new[] { "TITLE|40" }, blocks.Select(r => string.Join("|", r)));
            // "All layouts" reads the whole drawing through GetAttributesDBActive: model space first.
            Assert.Equal(new[] { "DWGNO|E-100|TITLE|Model", "REV|A|TITLE|Model" }, all.Select(r => string.Join("|", r.Take(4))));
        }

        [Fact]
        public void Update_PicksABlock_AndReopensWithItsAttributes()
        {
            // Answers the host's selection prompt with handle 30, the model space TITLE insert
            // listed as TITLE|30.
            Editor.PendingAnswers.Enqueue("30");
            List<string[]> values = null, blocks = null;
            Cbatte(new Ui(m => Ui.Click(m.btnPick),
                          m => { values = Rows(m.listView3); blocks = Rows(m.listViewBlocks); m.Close(); }));
            Assert.Equal(new[] { "DWGNO|TITLE|E-100", "REV|TITLE|A" }, values.Select(r => string.Join("|", r)));
            Assert.Equal(new[] { "TITLE|30" }, blocks.Select(r => string.Join("|", r)));
        }

        [Fact]
        public void UpdateAll_WritesEveryAttributeOfThatTagAndBlock_InModelAndLayouts()
        {
            // The tag is typed in lower case, yet the DWGNO attributes 31 and 41 change, while 34
            // in the TAG block keeps K1 because only TITLE was chosen.
            Cbatte(new Ui(m => { Ui.Set(m, "dwgno", "TITLE", "E-999"); Ui.Click(m.btnUpdate); },
                          m => { Ui.Set(m, "REV", "TITLE", "Z"); Ui.Click(m.btnUpdateCoords); },
                          m => m.Close()));
            Assert.Equal(new[] { "E-999", "Z", "E-999", "Z", "K1" }, new[] { "31", "32", "41", "42", "34" }.Select(h => Att(h)));
            // One success message per update button clicked.
            Assert.Equal(2, Wpf().Count(t => t == "Attributes in current drawing udpated successfully"));
        }

        [Fact]
        public void UpdatePick_WritesOnlyTheSelectedBlocks()
        {
            // Selects the Sheet1 TITLE insert 40 and the TAG insert 33; model space TITLE
            // attribute 31 must stay unchanged.
            Editor.PendingAnswers.Enqueue("40 33");
            Cbatte(new Ui(m => { Ui.Set(m, "DWGNO", "TITLE", "P-1"); Ui.Set(m, "DWGNO", "TAG", "K9"); Ui.Click(m.btnUpdatePick); },
                          m => m.Close()));
            Assert.Equal(new[] { "E-100", "P-1", "K9" }, new[] { "31", "41", "34" }.Select(h => Att(h)));
            Assert.Contains("Attributes in selected block has been udpated successfully", Wpf());
        }

        [Fact]
        public void Updatem_PicksInTheFirstDrawing_AndReadsTheOthersFromDisk()
        {
            Editor.PendingAnswers.Enqueue("30");
            List<string[]> all = null;
            // The pick is made in Second, the first listed file, which becomes the active
            // document; Main is read from disk and listed by file name only.
            Cbatte(new Ui(m => { m.AddFiles(new[] { Second, Main }); Ui.Click(m.btnPickm); },
                          m => { all = Rows(m.listViewAll); m.Close(); }));
            Assert.Equal(Second, Host.DocumentManager.MdiActiveDocument.Name);
            Assert.Contains(new[] { Second, "Model", "TITLE", "DWGNO", "E-200" }, all);
            Assert.Contains(new[] { "main.dwg", "Model", "TITLE", "DWGNO", "E-100" }, all);
            Assert.Contains(new[] { "main.dwg", "Sheet1", "TITLE", "REV", "B" }, all);

            // In the opened drawing, another block with the picked block's tag, earlier in model
            // space, is not read.
            var third = Path.Combine(dir, "third.dwg");
            // Builds third.dwg from main.dwg's text by dropping the TAG insert 33 and its
            // attribute 34 and adding a TAG insert with DWGNO at the start of model space.
            File.WriteAllLines(third, File.ReadAllLines(Main).Where(l => !l.StartsWith("INSERT 33") && !l.StartsWith("ATTRIB 34"))
                .Select(l => l == "SPACE Model" ? l + "\nINSERT 50 0 TAG 50,0\nATTRIB 51 DWGNO \"K1\"" : l));
            Editor.PendingAnswers.Enqueue("30");
            // Clears the file list first, so only third.dwg and Second are processed.
            Cbatte(new Ui(m => { m.listView2.Items.Clear(); m.AddFiles(new[] { third, Second }); Ui.Click(m.btnPickm); },
                          m => { all = Rows(m.listViewAll); m.Close(); }));
            Assert.Contains(new[] { third, "Model", "TITLE", "DWGNO", "E-100" }, all);
            // No row may come from a TAG block, though its DWGNO attribute lies earlier in model
            // space.
            Assert.DoesNotContain(all, r => r[2] == "TAG");
        }

        [Fact]
        public void WebAndWebm_ReturnTheFiles_AndSendRunScripts()
        {
            // Web returns just the file paths; Webm, run next without adding files, returns the
            // same files followed by 0.
            var res = Cbatte(new Ui(m => { m.AddFiles(new[] { Second, Main }); Ui.Click(m.btnWeb); }));
            Assert.Equal(new object[] { Second, Main }, res);
            var resm = Cbatte(new Ui(m => Ui.Click(m.btnWebm)));
            Assert.Equal(new object[] { Second, Main, 0 }, resm);
            var list = " (list \"" + Second.Replace("\\", "/") + "\" \"" + Main.Replace("\\", "/") + "\")) ";
            var sent = Host.DocumentManager.MdiActiveDocument.SentStrings;
            // SentStrings[0] is the load call from startup, so the two script calls are entries 1
            // and 2.
            Assert.Equal("(run_scripts \"" + GblVal.baseDirectory.Replace("\\", "/") + "/\"" + list, sent[1]);
            Assert.Equal("(run_scriptm \"" + GblVal.baseDirectory.Replace("\\", "/") + "/\"" + list, sent[2]);
        }

        [Fact]
        public void Updatescript_RunsTheScriptOnEachDrawing()
        {
            var scr = Path.Combine(dir, "update.scr");
            var res = Cbatte(new Ui(m => { m.AddFiles(new[] { Second, Main }); m.txtScript.Text = scr; Ui.Click(m.btnRunScript); }));
            Assert.Equal(new object[] { Second, Main, 0 }, res);
            // The script run continues on GblVal.sliderThread; this waits up to 10 seconds for it.
            Assert.True(GblVal.sliderThread.Join(10000));
            var script = "_.SCRIPT \"" + scr.Replace("\\", "/") + "\"\n";
            // Splitting on the command text yields one more piece than there are occurrences, so 2
            // means it was printed once per drawing.
            Assert.Equal(2, Host.Printed.ToString().Split(new[] { script }, StringSplitOptions.None).Length - 1);
            Assert.Equal(script, Host.DocumentManager.MdiActiveDocument.SentStrings.Last());
            // After the run only Main is left open.
            Assert.Equal(new[] { Main }, Host.DocumentManager.Select(d => d.Name));
            Assert.Contains("Script Compeleted Successfully...", Wpf());
        }

        void PlotCheckedPaperLayouts(frmMain m)
        {
            m.AddFiles(new[] { Main, Second });
            Ui.Click(m.btnReadLayouts);
            // Checks every layout except Model, so only paper space layouts are plotted.
            foreach (ListViewItem i in m.listViewPlot.Items) i.Checked = i.SubItems[1].Text != "Model";
            Ui.Click(m.btnPlot);
        }

        [Fact]
        public void Batchplot_PlotsTheCheckedLayouts_IntoThePlotFolder()
        {
            Cbatte(new Ui(PlotCheckedPaperLayouts));
            Assert.True(GblVal.sliderThread.Join(10000));
            var plots = Path.Combine(dir, "Plot");
            // Each plot is named drawing-layout.pdf in a Plot folder beside the drawings.
            Assert.Equal(new[] { "main-Sheet1.pdf", "second-A1.pdf" }, Directory.GetFiles(plots).Select(Path.GetFileName).OrderBy(n => n));
            var sheet1 = File.ReadAllLines(Path.Combine(plots, "main-Sheet1.pdf"));
            Assert.Contains("layout=Sheet1", sheet1);
            Assert.Contains("device=IxdeRo PDF Writer", sheet1);
            Assert.Contains("media=ISO_A3_(420.00_x_297.00_MM)", sheet1);
            Assert.Contains("plottype=Window", sheet1);
            Assert.Contains("entity 40 AcDbBlockReference 0", sheet1);
            Assert.Contains("Batch Plot Compeleted Successfully...", Wpf());
        }

        [Fact]
        public void Batchplot_CancelInTheProgressWindow_StopsPlotting()
        {
            // When a string is sent to second.dwg, waits up to 10 seconds for the progress
            // window's handle, then clicks its Cancel on that window's own thread through Invoke.
            Host.StringSent += (doc, text) =>
            {
                if (!doc.Name.EndsWith("second.dwg")) return;
                var until = DateTime.Now.AddSeconds(10);
                while (!(GblVal.sliderN?.IsHandleCreated ?? false) && DateTime.Now < until) Thread.Sleep(20);
                GblVal.sliderN.Invoke(new Action(() => GblVal.sliderN.btnCancel.PerformClick()));
            };
            Cbatte(new Ui(PlotCheckedPaperLayouts));
            Assert.True(GblVal.sliderThread.Join(10000));
            // Main's Sheet1 was plotted before the cancel; Second's A1 was not.
            Assert.Equal(new[] { "main-Sheet1.pdf" }, Directory.GetFiles(Path.Combine(dir, "Plot")).Select(Path.GetFileName));
            Assert.Contains("Batch Plot Cancelled by User...", Wpf());
        }

        [Fact]
        public void Zoomatt_SendsZwinAroundTheAttribute_OrSaysNotFound_AndZoomprevSendsZoomprev()
        {
            // On a system whose decimal separator is a comma, the LISP numbers still take a period.
            var culture = Thread.CurrentThread.CurrentCulture;
            // The sv-SE culture formats decimals with a comma, while the expected string is built
            // with InvariantCulture.
            Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("sv-SE");
            List<object> res;
            try
            {
                // The unknown tag raises the not-found message and the editor reopens; the second
                // step zooms to REV.
                res = Cbatte(new Ui(m => { m.cmbTag.Text = "NOSUCH"; Ui.Click(m.btnZoom); },
                                    m => { m.cmbTag.Text = "REV"; Ui.Click(m.btnZoom); }));
            }
            finally { Thread.CurrentThread.CurrentCulture = culture; }
            Assert.Equal(new object[] { 0 }, res);
            Assert.Contains("Attribute not found to zoom", Wpf());
            // Handle 32 is the REV attribute in model space, the one the zoom is expected to
            // frame.
            var ext = ExtApp.GetEntityExtents("32");
            var min = ext.MinPoint;
            Assert.Equal(string.Format(System.Globalization.CultureInfo.InvariantCulture, "(zwin (list {0:0.0000} {1:0.0000} {2:0.0000}) (list {3:0.0000} {4:0.0000} {5:0.0000})) ",
                min.X, min.Y, min.Z, ext.MaxPoint.X, ext.MaxPoint.Y, ext.MaxPoint.Z), Host.DocumentManager.MdiActiveDocument.SentStrings.Last());

            Cbatte(new Ui(m => Ui.Click(m.btnZoomPrev)));
            Assert.Equal("(zoomprev) ", Host.DocumentManager.MdiActiveDocument.SentStrings.Last());
        }

        [Fact]
        public void Cancel_OfTheSelectionOrOfFrmSelect_ReopensTheEditorWithNothingPicked()
        {
            // The empty answer cancels the first selection; the second selection picks 30 but
            // frmSelect is then cancelled through OnSelect.
            Editor.PendingAnswers.Enqueue("");
            Editor.PendingAnswers.Enqueue("30");
            int picked1 = -1, picked2 = -1;
            var ui = new Ui(m => Ui.Click(m.btnPick),
                            m => { picked1 = m.listView3.Items.Count; Ui.Click(m.btnPick); },
                            m => { picked2 = m.listView3.Items.Count; m.Close(); });
            ui.OnSelect = s => s.btnCancel.PerformClick();
            Assert.Equal(new object[] { 0 }, Cbatte(ui));
            Assert.Contains("Selection cancelled by user.", Host.Printed.ToString());
            Assert.Equal(0, picked1);
            Assert.Equal(0, picked2);
            Assert.Empty(GblVal.frmMain_Current_Attributes);
        }

        [Fact]
        public void SettingsFile_RestoresTheTabsAndFolder_AndIsWrittenAtTheEnd()
        {
            // Each line is KEY:value, with no trailing newline.
            File.WriteAllText(Settings, "CBATTE_TAB_INDEX:1\nCBATTE_TAB_INDEXM:1\nCBATTE_TAB_INDEXMAIN:1\nCBATTE_SELECTED_DIR:C:\\x");
            var tabs = "";
            Cbatte(new Ui(m =>
            {
                // Concatenates the main, current and multi-drawing tab indices, expected as "111".
                tabs = m.tabControlMain.SelectedIndex + "" + m.tabControl1.SelectedIndex + m.tabControlm.SelectedIndex;
                m.tabControlMain.SelectedIndex = 0;
                m.Close();
            }));
            Assert.Equal("111", tabs);
            // Only the main tab index, set to 0 before closing, changes in the file written at the
            // end.
            Assert.Equal("CBATTE_TAB_INDEX:1\nCBATTE_TAB_INDEXM:1\nCBATTE_TAB_INDEXMAIN:0\nCBATTE_SELECTED_DIR:C:\\x", File.ReadAllText(Settings));
        }

        [Fact]
        public void Eltrans_ReturnsThePointByTheLinesEcs_AndNilForOtherEntities()
        {
            var app = new ExtApp();
            var p = new Teigha.Geometry.Point3d(1, 2, 3);
            // Passes the point (1,2,3) and a handle text to eltrans as LISP arguments.
            ResultBuffer Call(string h) => app.eltrans(new ResultBuffer(new TypedValue((int)LispDataType.Point3d, p), new TypedValue((int)LispDataType.Text, h)));
            // With handle 35's normal along world X, x=1 maps to world Y, y=2 to world Z and z=3
            // to world X, giving (3,1,2).
            Assert.Equal(new Teigha.Geometry.Point3d(3, 1, 2), (Teigha.Geometry.Point3d)Call("35").AsArray().Single().Value); // normal X: x along world Y, y along world Z
            // Handle 30 is a block reference, so eltrans returns an empty buffer, which LISP reads
            // as nil.
            Assert.Empty(Call("30").AsArray());
            Assert.Contains("pt2trans in Transformby ECS: ", Host.Printed.ToString());
        }

        [Fact]
        public void PlotSettingsReader_ReadsEachLayoutsSettings_AndExtentsWhereThereAreNone()
        {
            // Keyed by layout name; a repeated name would make ToDictionary throw.
            var plot = new ExtApp().GetPlotSettingsDB(Main).ToDictionary(s => s.layout_name);
            Assert.Equal(new[] { "Model", "Sheet1" }, plot.Keys.OrderBy(k => k));
            var sheet1 = plot["Sheet1"];
            // Paper names here contain spaces, while the plot output's media name uses
            // underscores.
            Assert.Equal(new object[] { "main.dwg", dir, "Window", "0,0;420,297", "Portrait", true, "ISO A3 (420.00 x 297.00 MM)", "monochrome.ctb", true },
                new object[] { sheet1.file_name, sheet1.full_path, sheet1.plot_area, sheet1.plot_window, sheet1.orientation, sheet1.fit_plot, sheet1.paper_size, sheet1.plot_style, sheet1.ischecked });
            Assert.Equal(new[] { "ISO A3 (420.00 x 297.00 MM)", "ISO A4 (297.00 x 210.00 MM)" }, sheet1.PaperList.Select(g => g.Name));
            Assert.Equal(new[] { "acad.ctb", "monochrome.ctb" }, sheet1.PlotStyleList.Select(g => g.Name));
            // Model space has no saved plot settings, so it falls back to Extents with no paper
            // size.
            Assert.Equal("Extents", plot["Model"].plot_area);
            Assert.Null(plot["Model"].paper_size);
        }
    }
}
