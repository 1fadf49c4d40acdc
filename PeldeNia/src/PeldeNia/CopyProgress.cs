using System;
using System.IO;
using System.Windows.Controls;
using System.Windows.Threading;
using PeldeNia.Class;

namespace PeldeNia
{
    /// <summary>
    /// What the install (Copyfile) and the repair (RepairCopyfile) both use while they copy: the
    /// progress updates, which they send from worker threads back through the window's
    /// dispatcher, and the check of the install folder.
    /// </summary>
    public abstract class CopyProgress
    {
        /// <summary>The dispatcher of the window that shows the progress; set by copy().</summary>
        protected Dispatcher dispatcher;

        /// <summary>Set when the product being installed is AutoCAD 2015 (an r20 key).</summary>
        public bool IsAcad2015;

        protected void UpdateProgress(Label label, string text)
        {
            dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(() => label.Content = text));
        }

        protected void SetProgressBarValue(ProgressBar progressBar, double value)
        {
            dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(() => progressBar.Value = value));
        }

        /// <summary>Adds a line to the progress log box and keeps its end in view.</summary>
        protected void AppendToRichTextBox(RichTextBox richTextBox, string text)
        {
            dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(() =>
            {
                richTextBox.AppendText(text + Environment.NewLine);
                richTextBox.ScrollToEnd();
            }));
        }

        protected void UpdateProgressLayout(UI_Progress uiprogress)
        {
            dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(() => uiprogress.UpdateLayout()));
        }

        /// <summary>True when the folder exists and a file can be written in it and removed again.</summary>
        protected bool folderControl(string folder)
        {
            try
            {
                if (!Directory.Exists(folder))
                    return false;
                string probe = Path.Combine(folder, Path.GetRandomFileName());
                File.WriteAllText(probe, string.Empty);
                File.Delete(probe);
                return true;
            }
            catch (Exception ex)
            {
                LogBL.WriteLog("folderControl " + folder + " " + ex.Message);
                return false;
            }
        }
    }

    public partial class Copyfile : CopyProgress
    {
    }

    public partial class RepairCopyfile : CopyProgress
    {
    }
}
