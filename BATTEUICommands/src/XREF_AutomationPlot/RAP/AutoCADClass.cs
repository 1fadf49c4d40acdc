using System.Collections;
using System.Linq;

namespace XREF_AutomationPlot.RAP
{
    /// <summary>
    /// Plot device queries through the host's COM Application, on the active document's current
    /// layout (its device is set to the one asked about, as the host requires for these lists).
    /// </summary>
    public static class AutoCADClass
    {
        /// <summary>The device's papers: canonical name as key, local name as value.</summary>
        public static Hashtable GetPaperList(IntelliCAD.Application app, string device)
        {
            var layout = app.ActiveDocument.ActiveLayout;
            layout.ConfigName = device;
            layout.RefreshPlotDeviceInfo();
            var list = new Hashtable();
            foreach (var canonical in layout.GetCanonicalMediaNames())
                list[canonical] = layout.GetLocaleMediaName(canonical);
            return list;
        }

        /// <summary>The plot style tables (.ctb/.stb) the host offers.</summary>
        public static string[] GetPlotStyleList(IntelliCAD.Application app, string device)
        {
            var layout = app.ActiveDocument.ActiveLayout;
            layout.RefreshPlotDeviceInfo();
            return layout.GetPlotStyleTableNames().ToArray();
        }
    }
}
