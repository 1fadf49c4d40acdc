/*
 * Plots the checked layout settings to one PDF-named file per layout, through the automation
 * object of the CAD application running in this same process. OnPlot_Click keeps only checked
 * settings, makes sure the output folder exists, finds the application object, and then groups the
 * settings by drawing so each drawing is opened once. For each layout it makes the layout active,
 * lets Apply write the settings onto it, and plots it to a file. The shared stop flag is read
 * before each drawing and before each layout.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Teigha.DatabaseServices;
using XREF_AutomationPlot.RAP;

namespace XREF_AutomationPlot
{
    /// <summary>
    /// Batch plot: plots the checked layouts of a list of plot settings through the host's COM
    /// Application, one file per layout into the folder in PlotPath (by default a "Plot" folder
    /// beside the first drawing). The start callback shows progress, the stop callback ends it when
    /// plotting fails; PublicModule.g_StopPlotting (set by the progress window's Cancel) stops
    /// after the layout being plotted, and GblVal.dialogResult then says Cancel.
    /// </summary>
    public class frmPlotUtility : Form
    {
        /// <summary>
        /// Public so the caller can preset or read the output folder; OnPlot_Click fills it when it
        /// is still empty.
        /// </summary>
        public TextBox PlotPath;
        private readonly string plotDevice;
        private readonly Action startSlider;
        private readonly Action stopSlider;

        public frmPlotUtility(string strPlotPath, string strPlotDevice, Action objStartSlider, Action objStopSlider)
        {
            Text = "Batch plot";
            ClientSize = new Size(420, 60);
            Controls.Add(new Label { Text = "Plot folder", Location = new Point(12, 20), AutoSize = true });
            PlotPath = new TextBox { Text = strPlotPath ?? string.Empty, Location = new Point(90, 17), Size = new Size(318, 21) };
            Controls.Add(PlotPath);
            // The same device name goes into each layout's ConfigName in Apply and into every
            // PlotToFile call.
            plotDevice = String.IsNullOrEmpty(strPlotDevice) ? "IxdeRo PDF Writer" : strPlotDevice;
            startSlider = objStartSlider;
            stopSlider = objStopSlider;
        }

        public void OnPlot_Click(List<PlotSettingsDto.PlotSetting> plotList)
        {
            // A null list is treated as empty, and unchecked settings are dropped before anything
            // else happens.
            var toPlot = (plotList ?? new List<PlotSettingsDto.PlotSetting>()).Where(p => p.ischecked).ToList();
            // The result is set to OK before the early return, so an empty selection reports OK
            // without plotting anything.
            IxdeRoBATTEUI.GblVal.dialogResult = DialogResult.OK;
            if (toPlot.Count == 0) return;
            if (String.IsNullOrEmpty(PlotPath.Text))
                PlotPath.Text = Path.Combine(toPlot[0].full_path, "Plot");
            Directory.CreateDirectory(PlotPath.Text);

            // Both callbacks may be null; the start callback runs once, before the first drawing
            // is opened.
            startSlider?.Invoke();
            try
            {
                // Matching on ProcessID picks the instance that hosts this command rather than
                // another running copy of the CAD program.
                var app = IntellicadDotNetLoader.RunObjectsTable.GetActiveObjectsList("intellicad")?
                    .SelectMany(pair => pair.Value).OfType<IntelliCAD.Application>()
                    .FirstOrDefault(a => a.ProcessID == Process.GetCurrentProcess().Id);
                // This exception passes through the catch below, so the stop callback still runs
                // before it propagates.
                if (app == null) throw new InvalidOperationException("The CAD application is not registered for automation.");
                // The key is folder plus file name compared without case, so "Plan.dwg" and
                // "plan.DWG" in one folder are opened once with all their layouts.
                foreach (var drawing in toPlot.GroupBy(p => Path.Combine(p.full_path, p.file_name), StringComparer.OrdinalIgnoreCase))
                {
                    if (PublicModule.g_StopPlotting) break;
                    // Compared as full paths so that a drawing the user already had open is left
                    // open after plotting.
                    var wasOpen = Enumerable.Range(0, app.Documents.Count).Any(i => String.Equals(app.Documents.Item(i).FullName, Path.GetFullPath(drawing.Key), StringComparison.OrdinalIgnoreCase));
                    var active = app.ActiveDocument;
                    var doc = app.Documents.Open(drawing.Key);
                    foreach (var ps in drawing)
                    {
                        if (PublicModule.g_StopPlotting) break;
                        var layout = doc.Layouts.Item(ps.layout_name);
                        doc.ActiveLayout = layout;
                        Apply(layout, ps);
                        // The output name is the drawing name without extension, a dash and the
                        // layout name, for example "Plan.dwg" with layout "A1" gives
                        // "Plan-A1.pdf".
                        doc.Plot.PlotToFile(Path.Combine(PlotPath.Text, Path.GetFileNameWithoutExtension(ps.file_name) + "-" + ps.layout_name + ".pdf"), plotDevice);
                    }
                    // Passing false closes without saving, so the settings Apply wrote stay out of
                    // drawings this loop opened itself.
                    if (!wasOpen) doc.Close(false);
                    if (active != null) app.ActiveDocument = active;
                }
            }
            catch
            {
                // The stop callback runs only on failure; throw rethrows the original exception
                // with its stack.
                stopSlider?.Invoke();
                throw;
            }
            // A stop raised at any point, even after the last layout, turns the result into
            // Cancel.
            if (PublicModule.g_StopPlotting)
                IxdeRoBATTEUI.GblVal.dialogResult = DialogResult.Cancel;
        }

        /// <summary>Puts the listed settings on the layout: device, paper (by its local name), style, area, rotation, centring, scale.</summary>
        private void Apply(IntelliCAD.Layout layout, PlotSettingsDto.PlotSetting ps)
        {
            layout.ConfigName = plotDevice;
            if (!String.IsNullOrEmpty(ps.paper_size))
            {
                // The paper matches either a canonical media name or that name's local display
                // name; with no match the layout keeps its current paper.
                var canonical = layout.GetCanonicalMediaNames().FirstOrDefault(k => k == ps.paper_size || layout.GetLocaleMediaName(k) == ps.paper_size);
                if (canonical != null) layout.CanonicalMediaName = canonical;
            }
            if (!String.IsNullOrEmpty(ps.plot_style)) layout.StyleSheet = ps.plot_style;
            if (ps.plot_area == "Window" && !String.IsNullOrEmpty(ps.plot_window))
            {
                // The window is read as "x1,y1;x2,y2" with invariant-culture numbers, for example
                // "0,0;420,297" gives corners {0,0} and {420,297}; bad text throws a
                // FormatException out of the plot loop.
                var c = ps.plot_window.Split(';').Select(p => p.Split(',').Select(v => double.Parse(v, CultureInfo.InvariantCulture)).ToArray()).ToArray();
                // The corners are set before PlotType becomes Window, so the window type has an
                // area to use.
                layout.SetWindowToPlot(c[0], c[1]);
                layout.PlotType = PlotType.Window;
            }
            else if (ps.plot_area == "Layout") layout.PlotType = PlotType.Layout;
            else if (ps.plot_area == "Extents") layout.PlotType = PlotType.Extents;
            if (!String.IsNullOrEmpty(ps.orientation))
                layout.PlotRotation = ps.orientation == "Portrait" ? PlotRotation.Degrees090 : PlotRotation.Degrees000;
            // Centring is always written, so false turns off any centring already stored on the
            // layout.
            layout.CenterPlot = ps.center_on_page;
            // Fit only switches scale-to-fit on; false leaves the layout's stored scale as it is.
            if (ps.fit_plot) layout.StandardScale = StdScaleType.ScaleToFit;
        }
    }
}
