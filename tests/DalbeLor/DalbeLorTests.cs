using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DalbeLor;
using IntelliCAD.ApplicationServices;
using Teigha.DatabaseServices;
using Teigha.Geometry;
using Teigha.Runtime;
using Xunit;
using Host = IntelliCAD.ApplicationServices.Core.Application;
using static Tests.DalbeLor.Ui;

namespace Tests.DalbeLor
{
    // The host stand-in and the plug-in's palettes are static: the tests run one after another,
    // their WinForms on one thread (Ui.Run).
    [Collection("CadHost")]
    public class DalbeLorTests
    {
        /// <summary>
        /// One record per line: a layer, a UCS with origin 10,0,0 and unrotated axes, then three
        /// entities whose numbers are used as hex handles (Id(doc, 0x20) reaches the PLINE). The
        /// PLINE 0,0 3,0 3,4 has length 3 + 4 = 7.
        /// </summary>
        const string Drawing = "LAYER EL-KABEL\nUCS 10,0,0 1,0,0 0,1,0\nPLINE 20 EL-KABEL 0,0 3,0 3,4\nLINE 21 0 0,0 5,0\nSPLINE 22 0 0,0 1,2 3,2 4,0\n";

        // One plug-in object, as the host keeps it: its finalizer disposes the shared palettes.
        static Commands plugin;

        /// <summary>
        /// Each call writes the drawing to a new temp file named with a Guid, so no two tests open
        /// the same file. It resets the host and clears Output before opening the drawing, and only
        /// then initialises the plug-in.
        /// </summary>
        static Document Start(string drawing = Drawing)
        {
            Host.Reset();
            Host.Output = null;
            var file = Path.Combine(Path.GetTempPath(), "dalbelor-" + Guid.NewGuid().ToString("N") + ".dwg.txt");
            File.WriteAllText(file, drawing);
            var doc = Host.OpenDrawing(file);
            // Created on the first Start only and reused by every later test; Initialize still
            // runs on each Start.
            if (plugin == null) plugin = new Commands();
            plugin.Initialize();
            return doc;
        }

        /// <summary>
        /// Turns a handle from the drawing text into an ObjectId of the open database.
        /// </summary>
        static ObjectId Id(Document doc, long handle) => doc.Database.GetObjectId(false, new Handle(handle), 0);

        /// <summary>
        /// Builds a command argument list by runtime type. A bare LispDataType becomes a marker
        /// with a null value (ListBegin, ListEnd), string becomes Text, double becomes Real and
        /// ObjectId becomes ObjectId. Anything else is stored as Point3d, so an int such as 1 would
        /// land there; the tests pass 1.0.
        /// </summary>
        static ResultBuffer Rb(params object[] values)
        {
            var rb = new ResultBuffer();
            foreach (var v in values)
            {
                if (v is LispDataType t) rb.Add(new TypedValue((int)t, null));
                else if (v is string s) rb.Add(new TypedValue((int)LispDataType.Text, s));
                else if (v is double d) rb.Add(new TypedValue((int)LispDataType.Real, d));
                else if (v is ObjectId id) rb.Add(new TypedValue((int)LispDataType.ObjectId, id));
                else rb.Add(new TypedValue((int)LispDataType.Point3d, v));
            }
            return rb;
        }

        /// <summary>
        /// Returns the current space's entities in block-record order. Start's drawing gives the
        /// PLINE at index 0, the LINE at 1 and the SPLINE at 2.
        /// </summary>
        static List<Entity> Model(Document doc)
        {
            var list = new List<Entity>();
            using (var tr = doc.Database.TransactionManager.StartTransaction())
                foreach (ObjectId id in (BlockTableRecord)tr.GetObject(doc.Database.CurrentSpaceId, OpenMode.ForRead))
                    list.Add((Entity)tr.GetObject(id, OpenMode.ForRead));
            return list;
        }

        /// <summary>
        /// Null when the entity has no xdata for the app; otherwise every value as text, the first
        /// being the app name.
        /// </summary>
        static string[] XData(Entity e, string app) => e.GetXDataForApplication(app)?.AsArray().Select(v => v.Value.ToString()).ToArray();

        /// <summary>
        /// Keeps only point values, dropping list markers and any other types.
        /// </summary>
        static List<Point3d> Points(ResultBuffer rb) => rb.AsArray().Where(v => v.Value is Point3d).Select(v => (Point3d)v.Value).ToList();

        static string[] Strings(List<ComponentItem> items) => items.Select(i => i.ItemString).ToArray();

        /// <summary>
        /// Three ladder sizes in the form width x scale : justification : dimension : user text.
        /// </summary>
        static void Sizes() => Sizes("300x1:Höger:2d:Kabelstege", "200x2:Vänster:2d:Smal", "500x1:Höger:2d:Bred");

        /// <summary>
        /// Passed as a flat buffer of Text values, with no list markers.
        /// </summary>
        static void Sizes(params string[] sizes) => Commands.ViewType(Rb(sizes));

        // ---- Jobs ----

        [Fact]
        public void StartUpReadsItsSettingsAndC2DShowsBothPalettes() => Run(() =>
        {
            Start();
            Assert.Equal(".", iutility.GblVal.AppPath);
            Assert.Empty(GblVal.listsizes2d);
            Assert.Empty(GblVal.listsizesranna2d);
            Assert.Empty(GblVal.Globalcomponents.Components);

            // Called with no arguments, it shows the palettes; ladder and ränna share one form.
            Commands.ViewType();
            Assert.True(Commands.LadderPalette.FindForm().Visible);
            Assert.Same(Commands.LadderPalette.FindForm(), Commands.RannaPalette.FindForm());
            Assert.Equal(new[] { "stege", "ränna" }, new[] { Commands.LadderPalette.PaletteType, Commands.RannaPalette.PaletteType });
        });

        [Fact]
        public void LinesAndPolylinesDrawnWithUsers5AreTaggedOnce() => Run(() =>
        {
            var doc = Start();
            // Nothing collected yet: the end of a LINE tags nothing and reports no error.
            doc.ExecuteHostCommand("LINE", new List<Point3d> { new Point3d(0, 40, 0), new Point3d(1, 40, 0) });
            // Only the output buffer is checked, so "no error" means nothing was printed.
            Assert.Equal("", Host.Printed.ToString());
            Host.SetSystemVariable("CLAYER", "EL-KABEL");
            Host.SetSystemVariable("USERS5", "1");
            // Three points give two segments: 0,10 to 3,14 is 5 long and 3,14 to 3,20 is 6,
            // matching CABLE_LENGTH 5.00 and 6.00 below.
            doc.ExecuteHostCommand("LINE", new List<Point3d> { new Point3d(0, 10, 0), new Point3d(3, 14, 0), new Point3d(3, 20, 0) });
            // Skip(4) passes the three entities from the drawing text and the untagged LINE drawn
            // first.
            var lines = Model(doc).Skip(4).ToList();
            Assert.Equal(new[] { "ELCable", "SYSTEM:EL-KABEL", "CABLE_LENGTH:5.00", "EXTENDED_CABLE_LENGTH:0" }, XData(lines[0], "ELCable"));
            Assert.Equal("CABLE_LENGTH:6.00", XData(lines[1], "ELCable")[2]);
            // Tagging sets USERS5 back to 0, which is what stops the next command from being
            // collected.
            Assert.Equal("0", Host.GetSystemVariable("USERS5"));

            // USERS5 is back at 0: the next polyline is not collected, and nothing is tagged twice.
            doc.ExecuteHostCommand("PLINE", new List<Point3d> { new Point3d(0, 30, 0), new Point3d(4, 30, 0) });
            Assert.Null(XData(Model(doc).Last(), "ELCable"));
            // Still four values, so the later PLINE added nothing to the earlier line.
            Assert.Equal(4, XData(lines[0], "ELCable").Length);

            // A drawing opened later is hooked too.
            var second = Host.OpenDrawing(Path.Combine(Path.GetTempPath(), WriteTemp("PLINE 20 0 0,0 1,0\n")));
            Host.SetSystemVariable("USERS5", "1");
            second.ExecuteHostCommand("PLINE", new List<Point3d> { new Point3d(0, 0, 0), new Point3d(0, 2, 0), new Point3d(1, 2, 0) });
            // Segments 0,0 to 0,2 and 0,2 to 1,2 give 2 + 1 = 3.
            Assert.Equal("CABLE_LENGTH:3.00", XData(Model(second).Last(), "ELCable")[2]);
        });

        static string WriteTemp(string text)
        {
            var file = Path.Combine(Path.GetTempPath(), "dalbelor-" + Guid.NewGuid().ToString("N") + ".dwg.txt");
            File.WriteAllText(file, text);
            return file;
        }

        [Fact]
        public void AddLadderSizeFillsTheStegeAndRannaPalettes() => Run(() =>
        {
            Start();
            // Markers around the entries are accepted, and a size may end with an empty user text.
            Commands.ViewType(Rb(LispDataType.ListBegin, "300x1:Höger:2d:Kabelstege", "200x2:Vänster:2d:", LispDataType.ListEnd));
            Commands.ViewTypeRanna(Rb("100x1:Höger:2d:Ränna", "60x1:Vänster:2d:"));
            // Rows show width, justification and user text; the dimension field is dropped.
            Assert.Equal(new[] { "300x1|Höger|Kabelstege", "200x2|Vänster|" }, Rows(Commands.LadderPalette));
            Assert.Equal(new[] { "100x1|Höger|Ränna", "60x1|Vänster|" }, Rows(Commands.RannaPalette));
            Assert.Equal(new[] { "100x1:Höger:2d:Ränna", "60x1:Vänster:2d:" }, Strings(GblVal.listsizesranna2d));
        });

        [Fact]
        public void VlaoffsetAppendsTheOffsetPolyline() => Run(() =>
        {
            var doc = Start();
            var id = Commands.vlaoffset(Rb(Id(doc, 0x20), 1.0));
            Assert.Equal(id, Model(doc).Last().ObjectId);
            // Offsetting the L-shaped PLINE by 1 moves each vertex one unit, to 0,1 2,1 2,4.
            Assert.Equal(new[] { new Point3d(0, 1, 0), new Point3d(2, 1, 0), new Point3d(2, 4, 0) }, Commands.ReadVertices(id));
            // Handle 0x21 is a LINE, not a polyline, so the command fails with a cast error.
            Assert.Throws<InvalidCastException>(() => Commands.vlaoffset(Rb(Id(doc, 0x21), 1.0)));
        });

        [Fact]
        public void ElxdataRegistersTheAppAndAppendsStrings() => Run(() =>
        {
            var doc = Start();
            Commands.AddXdata(Rb(Id(doc, 0x21), "IXDERO", "första"));
            Commands.AddXdata(Rb(Id(doc, 0x21), "IXDERO", "andra"));
            // The two calls above registered the app and appended both strings after it, in call
            // order.
            using (var tr = doc.Database.TransactionManager.StartTransaction())
                Assert.True(((RegAppTable)tr.GetObject(doc.Database.RegAppTableId, OpenMode.ForRead)).Has("IXDERO"));
            Assert.Equal(new[] { "IXDERO", "första", "andra" }, XData(Model(doc)[1], "IXDERO"));
        });

        [Fact]
        public void GetlengthGetpointsAndGetpointssReadTheVertices() => Run(() =>
        {
            var doc = Start();
            Assert.Equal(7.0, Commands.getlength(Rb(Id(doc, 0x20))));
            var rb = Commands.getpoints(Rb(Id(doc, 0x20))).AsArray();
            Assert.Equal((int)LispDataType.ListBegin, rb.First().TypeCode);
            Assert.Equal((int)LispDataType.ListEnd, rb.Last().TypeCode);
            Assert.Equal(new[] { new Point3d(0, 0, 0), new Point3d(3, 0, 0), new Point3d(3, 4, 0) }, Points(Commands.getpoints(Rb(Id(doc, 0x20)))));
            // The SPLINE's four fit points come back through getpointss.
            Assert.Equal(4, Points(Commands.getpointss(Rb(Id(doc, 0x22)))).Count);
            // A line has no vertices to measure.
            Assert.Throws<ArgumentOutOfRangeException>(() => Commands.getlength(Rb(Id(doc, 0x21))));
            // getpointss on a polyline yields no points rather than failing.
            Assert.Empty(Points(Commands.getpointss(Rb(Id(doc, 0x20)))));
        });

        [Fact]
        public void EltransGivesThePointInTheUcs() => Run(() =>
        {
            Start();
            // With the UCS origin at 10,0,0 and world-aligned axes, 15,2,0 becomes 15 - 10 = 5,
            // giving 5,2,0.
            Assert.Equal(new Point3d(5, 2, 0), Points(Commands.eltrans(Rb(new Point3d(15, 2, 0))))[0]);
        });

        // ---- Palette actions ----

        [Fact]
        public void InsertDetailSendsTheLispCall() => Run(() =>
        {
            var doc = Start();
            Sizes();
            // Select counts rows from 1, so this is "300x1:Höger".
            Select(Commands.LadderPalette, 1);
            Menu(Commands.LadderPalette, "Sätt in detalj");
            // "Höger" is written without its umlaut in the function name, "2d" is sent as "2D",
            // and width and scale are split into 300 and 1.
            Assert.Equal("(c:EL_Stege_Hoger_arg \"2D\" 300 1 0 nil \"Kabelstege\") ", doc.SentStrings.Last());

            Commands.ViewTypeRanna(Rb("100x1:Vänster:2d:Kort \"A\""));
            Select(Commands.RannaPalette, 1);
            Raise(List(Commands.RannaPalette), "OnDoubleClick", EventArgs.Empty);
            // Double quotes in the user text are escaped with backslashes inside the sent Lisp
            // string.
            Assert.Equal("(c:EL_Ranna_Vanster_arg \"2D\" 100 1 0 nil \"Kort \\\"A\\\"\") ", doc.SentStrings.Last());
        });

        [Fact]
        public void InsertDetailOfARepeatedRowAndOfABadSize() => Run(() =>
        {
            var doc = Start();
            Sizes();
            Commands.LadderPalette.AddItemsLvMod(new List<string> { "300x1:Höger:2d:Kabelstege", "3,5x1:Höger:2d:" });
            // The repeated size is shown with " (1)" after the width, yet its insert still sends
            // width 300.
            Assert.Equal("300x1 (1)|Höger|Kabelstege", Rows(Commands.LadderPalette)[3]);
            Select(Commands.LadderPalette, 4);
            Menu(Commands.LadderPalette, "Sätt in detalj");
            Assert.Equal("(c:EL_Stege_Hoger_arg \"2D\" 300 1 0 nil \"Kabelstege\") ", doc.SentStrings.Last());

            var sent = doc.SentStrings.Count;
            Select(Commands.LadderPalette, 5);
            // A comma in "3,5" does not parse, so a message box appears and no "(c:" call is sent.
            Assert.Equal(new[] { "Ej giltiga värden för detalj" }, Dialogs(() => Menu(Commands.LadderPalette, "Sätt in detalj"), Click("OK")));
            Assert.DoesNotContain(doc.SentStrings.Skip(sent), s => s.StartsWith("(c:"));
        });

        [Fact]
        public void AddManuallyFromModelAndModify() => Run(() =>
        {
            var doc = Start();
            Sizes();
            // Click fills the named controls in order and then presses the button.
            var add = Click("OK", "txtLadderWidth", "400.50", "txtLadderScale", "1", "cmbJustification", "Höger", "txtLadderUserText", "Ny");
            Dialogs(() => Menu(Commands.LadderPalette, "Lägg till - Manuellt"), add);
            // The same size once more (1.0 is 1) is not added again.
            Dialogs(() => Menu(Commands.LadderPalette, "Lägg till - Manuellt"), Click("OK", "txtLadderWidth", "400.5", "txtLadderScale", "1.0", "cmbJustification", "Höger", "txtLadderUserText", "Ny"));
            // "400.50" is stored as 400.5, and a manually added size carries "2D" in capitals.
            Assert.Equal("400.5x1:Höger:2D:Ny", GblVal.listsizes2d.Last().ItemString);
            // The three sizes from Sizes plus the one manual entry; the repeat was not added.
            Assert.Equal(4, GblVal.listsizes2d.Count);

            Menu(Commands.LadderPalette, "Lägg till från modell");
            Assert.Equal("(addsizefromdrawing) ", doc.SentStrings.Last());

            var id = GblVal.listsizes2d[1].Id;
            Select(Commands.LadderPalette, 2);
            Dialogs(() => Menu(Commands.LadderPalette, "Modifiera"), Click("OK", "txtLadderWidth", "250"));
            Assert.Equal("250x2:Vänster:2D:Smal", GblVal.listsizes2d[1].ItemString);
            // Modify rewrites the string but keeps the item's Id.
            Assert.Equal(id, GblVal.listsizes2d[1].Id);

            Select(Commands.LadderPalette, 2);
            Dialogs(() => Menu(Commands.LadderPalette, "Modifiera"), Click("Lägg till som ny"));
            Assert.Equal("250x2|Vänster|Smal", Rows(Commands.LadderPalette)[1]);
            // "Lägg till som ny" leaves row 2 as edited and appends a copy as the fifth row, its
            // width marked " (1)".
            Assert.Equal("250x2 (1)|Vänster|Smal", Rows(Commands.LadderPalette)[4]);
        });

        [Fact]
        public void DeleteRemovesTheCheckedRowsOnlyAfterYes() => Run(() =>
        {
            Start();
            Sizes();
            // Nothing checked: the menu item stays disabled.
            Assert.Empty(Dialogs(() => Menu(Commands.LadderPalette, "Radera")));
            List(Commands.LadderPalette).Items[0].Checked = true;
            List(Commands.LadderPalette).Items[2].Checked = true;
            Assert.Equal(new[] { "Radera" }, Dialogs(() => Menu(Commands.LadderPalette, "Radera"), Click("Nej")));
            Assert.Equal(3, Rows(Commands.LadderPalette).Length);
            // Closing the dialog (Cancel) keeps the rows too, in both palettes.
            Dialogs(() => Menu(Commands.LadderPalette, "Radera"));
            Assert.Equal(3, Rows(Commands.LadderPalette).Length);
            Commands.ViewTypeRanna(Rb("100x1:Höger:2d:Ränna"));
            List(Commands.RannaPalette).Items[0].Checked = true;
            Dialogs(() => Menu(Commands.RannaPalette, "Radera"));
            Assert.Single(GblVal.listsizesranna2d);
            // Rows 0 and 2 are checked, so only the middle size, "200x2 Vänster Smal", is left.
            Dialogs(() => Menu(Commands.LadderPalette, "Radera"), Click("Ja"));
            Assert.Equal(new[] { "200x2|Vänster|Smal" }, Rows(Commands.LadderPalette));
            Assert.Equal(new[] { "200x2:Vänster:2d:Smal" }, Strings(GblVal.listsizes2d));
        });

        [Fact]
        public void SelectAllNoneAndInvert() => Run(() =>
        {
            Start();
            Sizes();
            var items = List(Commands.LadderPalette).Items.Cast<ListViewItem>();
            items.First().Checked = true;
            Menu(Commands.LadderPalette, "Välj", "Välj Inverterat");
            // Invert flips each row: the first goes from checked to unchecked, the other two
            // become checked.
            Assert.Equal(new[] { false, true, true }, items.Select(i => i.Checked));
            Menu(Commands.LadderPalette, "Välj", "Välj alla");
            Assert.All(items, i => Assert.True(i.Checked));
            Menu(Commands.LadderPalette, "Välj", "Välj bort alla");
            Assert.All(items, i => Assert.False(i.Checked));
        });

        [Fact]
        public void SortAndDragKeepTheirOrder() => Run(() =>
        {
            Start();
            Sizes("300x1:Höger:2d:A", "2.5x1:Vänster:2d:B", "500x1:Överkant:2d:C");
            var culture = Thread.CurrentThread.CurrentCulture;
            // The culture is switched only for this click and restored in finally, so later tests
            // keep their own.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("sv-SE");
            try { Raise(List(Commands.LadderPalette), "OnColumnClick", new ColumnClickEventArgs(1)); }
            finally { Thread.CurrentThread.CurrentCulture = culture; }
            // The first click on the width column sorts descending.
            Assert.Equal(new[] { "500x1", "300x1", "2.5x1" }, Rows(Commands.LadderPalette).Select(r => r.Split('|')[0]));
            Raise(List(Commands.LadderPalette), "OnColumnClick", new ColumnClickEventArgs(2));
            // Descending again (a new column), "Överkant" sorted as "Overkant".
            Assert.Equal(new[] { "B", "C", "A" }, Rows(Commands.LadderPalette).Select(r => r.Split('|')[2]));

            var list = List(Commands.LadderPalette);
            var onto = list.Items[2].Bounds;
            // The drop point lies inside the third row's bounds, given in screen coordinates as
            // DragEventArgs expects.
            var p = list.PointToScreen(new System.Drawing.Point(onto.Left + 5, onto.Top + onto.Height / 2));
            Raise(list, "OnDragDrop", new DragEventArgs(new DataObject(list.Items[0]), 0, p.X, p.Y, DragDropEffects.Move, DragDropEffects.Move));
            // Before the drop the order is B, C, A; dropping B on A's row moves it there, giving
            // C, A, B.
            Assert.Equal(new[] { "C", "A", "B" }, Rows(Commands.LadderPalette).Select(r => r.Split('|')[2]));

            // The palette is rebuilt from SequenceNumber in the same order.
            Commands.LadderPalette.TypeViewerForm_Load();
            // The first column is the sequence number 1 to 3, and sub-item 3 holds the user text.
            Assert.Equal(new[] { "1|C", "2|A", "3|B" }, List(Commands.LadderPalette).Items.Cast<ListViewItem>().Select(i => i.Text + "|" + i.SubItems[3].Text));
        });

        [Fact]
        public void ExportAndImportRoundTrip() => Run(() =>
        {
            Start();
            Sizes();
            Commands.ViewTypeRanna(Rb("100x1:Höger:2d:Ränna"));
            var file = Path.Combine(Path.GetTempPath(), "dalbelor-" + Guid.NewGuid().ToString("N") + ".xml");
            // Both lists are picked for export, then the save dialog gets the Guid-named path and
            // the final message is confirmed.
            var texts = Dialogs(() => Menu(Commands.LadderPalette, "Export - detaljlista"),
                Click("OK", "listToExport", "Stege 2D", "listToExport", "Ränna 2D"), Click("Save", "file", file), Click("OK"));
            Assert.Equal("Export genomförd", texts.Last());
            var saved = GblVal.DeserialiseObject<Component3DList>(file);
            Assert.Equal(new[] { "stege", "ranna" }, saved.Components.Select(c => c.ComponentType));

            // A second Start brings back empty lists before the import.
            Start();
            // With empty lists a right-click leaves only import enabled.
            Assert.Empty(Dialogs(() => Menu(Commands.LadderPalette, "Export - detaljlista")));
            // Open the file, answer Yes to merge, then confirm the message.
            var import = new Action<Form>[] { Click("Open", "file", file), Click("Yes"), Click("OK") };
            Assert.Equal("Import utförd", Dialogs(() => Menu(Commands.LadderPalette, "Import - detaljlista"), import).Last());
            Assert.Equal(new[] { "300x1:Höger:2d:Kabelstege", "200x2:Vänster:2d:Smal", "500x1:Höger:2d:Bred" }, Strings(GblVal.listsizes2d));
            Assert.Equal(new[] { "100x1|Höger|Ränna" }, Rows(Commands.RannaPalette));

            // Yes merges (nothing new); No appends each entry once more.
            Dialogs(() => Menu(Commands.RannaPalette, "Import - detaljlista"), import);
            Assert.Equal(3, GblVal.listsizes2d.Count);
            Dialogs(() => Menu(Commands.LadderPalette, "Import - detaljlista"), Click("Open", "file", file), Click("No"), Click("OK"));
            // No appends each of the three ladder sizes again: 3 + 3 = 6.
            Assert.Equal(6, GblVal.listsizes2d.Count);
            Assert.Equal(new[] { "100x1|Höger|Ränna", "100x1 (1)|Höger|Ränna" }, Rows(Commands.RannaPalette));

            var other = Path.ChangeExtension(file, ".other.xml");
            File.WriteAllText(other, "<Sizes/>");
            // A file whose root is not the exported list format is rejected with a message.
            Assert.StartsWith("Ej giltigt filformat", Dialogs(() => Menu(Commands.LadderPalette, "Import - detaljlista"), Click("Open", "file", other), Click("OK")).Last());
        });

        // ---- Rules the jobs rest on ----

        [Fact]
        public void SizeStringsAreNormalisedAndDuplicatesSkipped() => Run(() =>
        {
            Start();
            // "300.50x1.0" normalises to "300.5x1" and the case-changed copy counts as a
            // duplicate, so both are skipped. The 3d entry stays out of the 2d list, which leaves
            // two entries.
            Sizes("300.50x1.0:Höger:2d:A", "300.5x1:Höger:2d:A", "300.5X1:HÖGER:2D:a", "300x1:Höger:3d:A", "300.5x1:Vänster:2d:A");
            Assert.Equal(new[] { "300.5x1:Höger:2d:A", "300.5x1:Vänster:2d:A" }, Strings(GblVal.listsizes2d));
            // A size with only two fields fails with an index error instead of being skipped.
            Assert.Throws<IndexOutOfRangeException>(() => Sizes("400x1:Höger"));
        });
    }
}
