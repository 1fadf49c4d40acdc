/*
 * Tests DLLWraper's helpers in a host opened on a small text drawing, which each test writes to
 * its own temp folder. The constructor resets the host and opens that drawing; Dispose resets it
 * again and deletes the folder. Answering runs each helper while a timer closes the message boxes
 * it raises. App and ComDoc reach the application through the loader's running objects table, so
 * the tests can read back what the helpers wrote.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using iutility;
using Xunit;
using Host = IntelliCAD.ApplicationServices.Core.Application;

namespace Tests.IUtility
{
    // DLLWraper's COM helpers against the stand-in host; the host is process-wide, so these tests
    // share the host's test collection.
    [Collection("CadHost")]
    public class DLLWraperTests : IDisposable
    {
        /// <summary>
        /// A new folder for each instance; xUnit builds a new instance for each test.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "iutility-" + Guid.NewGuid().ToString("N"));

        public DLLWraperTests()
        {
            Directory.CreateDirectory(dir);
            Host.Reset();
            Host.Output = null;
            string dwg = Path.Combine(dir, "a.dwg");
            // The entities carry handles 20 (a polyline 0,0 to 10,0 to 10,5) and 21 (a line),
            // which the offset tests pass by handle.
            File.WriteAllLines(dwg, new[]
            {
                "STYLE ARIAL arial.ttf 2.5",
                "LTYPE DASHED",
                "PLINE 20 0 0,0 10,0 10,5",
                "LINE 21 0 0,0 5,5",
            });
            Host.OpenDrawing(dwg);
        }

        public void Dispose()
        {
            Host.Reset();
            Directory.Delete(dir, true);
        }

        // The helpers release each object as a COM object; the stand-in's objects are plain .NET
        // objects, so that part fails and shows a message box. This closes every dialog that
        // opens while the call runs and counts them.
        static T Answering<T>(Func<T> call, out int dialogs)
        {
            int shown = 0;
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                // Each tick closes every open form of this thread and counts it. The ticks depend
                // on the message loop that a modal box runs.
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => !f.InvokeRequired).ToList()) { shown++; f.Close(); }
            };
            timer.Start();
            // dialogs is assigned in finally, so the count is stored whether call returns or
            // throws.
            try { return call(); }
            finally { timer.Stop(); timer.Dispose(); dialogs = shown; }
        }

        static T Answering<T>(Func<T> call) => Answering(call, out _);

        /// <summary>
        /// Single throws unless exactly one application object is registered under this name.
        /// </summary>
        static IntelliCAD.Application App => IntellicadDotNetLoader.RunObjectsTable.GetActiveObjectsList("intellicad")
            .SelectMany(p => p.Value).OfType<IntelliCAD.Application>().Single();

        static IntelliCAD.Document ComDoc => App.ActiveDocument;

        [Fact]
        public void GetTextStyleListAddsMissingStyles()
        {
            List<string> styles = Answering(DLLWraper.GetTextStyleList);
            // The drawing's own styles come first, then the two added styles in that order.
            Assert.Equal(new[] { "Standard", "ARIAL", "Isocp", "Isocp2" }, styles);
            // Reads every text style back by index, to check the font files.
            var added = Enumerable.Range(0, ComDoc.TextStyles.Count).Select(ComDoc.TextStyles.Item).ToList();
            Assert.Equal("isocp2.shx", added.Single(s => s.Name == "Isocp2").FontFile);
            Assert.Equal("arial.ttf", added.Single(s => s.Name == "ARIAL").FontFile);
            // A second call lists the same styles, so no style is added twice.
            Assert.Equal(styles, Answering(DLLWraper.GetTextStyleList));
        }

        [Fact]
        public void GetLineTypeListListsDrawingLinetypes()
        {
            // The three built-in linetypes, then the drawing's DASHED.
            Assert.Equal(new[] { "ByBlock", "ByLayer", "Continuous", "DASHED" }, Answering(DLLWraper.GetLineTypeList));
        }

        [Fact]
        public void AddSupportPathAppendsAppPathOnce()
        {
            GblVal.AppPath = dir;
            var files = App.Preferences.Files;
            files.FontFilePath = "C:\\fonts";
            // Before AddSupportPath runs, getSupportPath reports the folder as absent.
            Assert.False(Answering(DLLWraper.getSupportPath));
            Assert.True(Answering(DLLWraper.AddSupportPath));
            // Calling again still returns true, and dir is not appended a second time.
            Assert.True(Answering(DLLWraper.AddSupportPath));
            Assert.Equal("C:\\fonts;" + dir, files.FontFilePath);
            // Each path that was empty becomes ";" followed by dir.
            foreach (var p in new[] { files.BlockFilePath, files.ColorBookPath, files.DrawingFilePath, files.HelpFilePath,
                                      files.LogFilePath, files.PrintOutputPath, files.PrintStylePath, files.TemplateDWGPath })
                Assert.Equal(";" + dir, p);
            Assert.True(Answering(DLLWraper.getSupportPath));
        }

        [Fact]
        public void SetLTCXDataWritesValuesInKeyOrder()
        {
            var data = new DataMap();
            data.SetStrParam("b", "2");
            data.SetStrParam("a", "one");
            // The first record is written with keys b and a.
            Answering(() => { DLLWraper.SetLTCXData(data); return 0; });
            var second = new DataMap();
            second.SetStrParam("c", "3.5");
            // The second call replaces the first record. A count of 0 dialogs shows it raised no
            // message box.
            Answering(() => { DLLWraper.SetLTCXData(second); return 0; }, out int dialogs);
            Assert.Equal(0, dialogs);

            ((IntelliCAD.XRecord)ComDoc.Dictionaries.Item("IxdeRoEL").Item("LTC")).GetXRecordData(out object codes, out object values);
            // Only the second map's single value remains, under code 1, and the dictionary holds
            // one entry.
            Assert.Equal(new short[] { 1 }, (short[])codes);
            Assert.Equal(new object[] { "3.5" }, (object[])values);
            Assert.Equal(1, ComDoc.Dictionaries.Item("IxdeRoEL").Count);
        }

        [Fact]
        public void VlaOffsetCurveAddsOffsetPolyline()
        {
            // The result is the new entity's handle as a hex string.
            string handle = DLLWraper.vlaOffsetCurve("20", 1.0);
            Assert.NotEqual("20", handle);
            // The copy is read back by parsing that hex handle. Trace for distance 1: segment 0,0
            // to 10,0 runs along +X, so its left is +Y, giving y=1. Segment 10,0 to 10,5 runs
            // along +Y, so its left is −X, giving x=9. The corner therefore moves to 9,1.
            var pl = (Teigha.DatabaseServices.Polyline)Host.DocumentManager.MdiActiveDocument.Database
                .GetObjectId(false, new Teigha.DatabaseServices.Handle(Convert.ToInt64(handle, 16)), 0)
                .GetObject(Teigha.DatabaseServices.OpenMode.ForRead);
            // A positive distance puts the copy on the left of the polyline's direction.
            Assert.Equal(new[] { (0.0, 1.0), (9.0, 1.0), (9.0, 5.0) },
                Enumerable.Range(0, pl.NumberOfVertices).Select(i => pl.GetPoint3dAt(i)).Select(q => (Math.Round(q.X, 9), Math.Round(q.Y, 9))));
            // Handle 21 is a line, not a polyline.
            Assert.Throws<InvalidCastException>(() => DLLWraper.vlaOffsetCurve("21", 1.0));
        }

        [Fact]
        public void NoHostRegistered()
        {
            // With the application revoked, each helper fails: getSupportPath shows one message
            // and returns false, and the offset returns no handle.
            IntellicadDotNetLoader.RunObjectsTable.Revoke("IntelliCAD.Application");
            Assert.False(Answering(DLLWraper.getSupportPath, out int dialogs));
            Assert.Equal(1, dialogs);
            Assert.False(Answering(DLLWraper.AddSupportPath));
            Assert.Equal(string.Empty, DLLWraper.vlaOffsetCurve("20", 1.0));
        }
    }
}
