using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace XREF_AutomationScript
{
    /// <summary>
    /// Runs a script file on a list of drawings through the running CAD application registered
    /// for automation under the given ProgID: each drawing is opened, the script is run on it with
    /// the SCRIPT command, and the drawing is saved and closed (a drawing that was already open
    /// stays open).
    /// </summary>
    public class frmRunScript : Form
    {
        public frmRunScript()
        {
            Text = "Run script";
        }

        public void RunScript_Click(List<string> files, string scriptFile, string progId)
        {
            var app = IntellicadDotNetLoader.RunObjectsTable.GetActiveObjectsList(progId)?
                .SelectMany(pair => pair.Value).OfType<IntelliCAD.Application>().FirstOrDefault();
            if (app == null)
            {
                MessageBox.Show(progId + " is not running.");
                return;
            }
            var active = app.ActiveDocument;
            foreach (var file in files)
            {
                var wasOpen = Enumerable.Range(0, app.Documents.Count).Any(i => String.Equals(app.Documents.Item(i).FullName, System.IO.Path.GetFullPath(file), StringComparison.OrdinalIgnoreCase));
                var doc = app.Documents.Open(file);
                doc.SendCommand("_.SCRIPT \"" + scriptFile.Replace("\\", "/") + "\"\n");
                if (!wasOpen) doc.Close(true);
            }
            if (active != null) app.ActiveDocument = active;
        }
    }
}
