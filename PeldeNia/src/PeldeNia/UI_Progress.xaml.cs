using System;
using System.Threading;
using System.Windows;
using System.Windows.Threading;

namespace PeldeNia
{
    /// <summary>
    /// Install progress page. Copyfile.copy writes its header, status line, bar and file list
    /// here through the Dispatcher while it runs on a worker thread.
    /// </summary>
    public partial class UI_Progress : System.Windows.Controls.UserControl
    {
        private bool started;

        public UI_Progress()
        {
            InitializeComponent();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            if (started)
                return;
            started = true;

            Dispatcher dispatcher = this.Dispatcher;
            // The install runs off the UI thread so that the page can repaint; the result is
            // handed back to the wizard on the UI thread.
            Thread workerThread = new Thread(delegate () {
                bool installed = new Copyfile().copy(this, dispatcher);
                dispatcher.BeginInvoke(new Action(() => MainWindow.getInstance().InstallFinished(installed)));
            });
            workerThread.Start();
        }
    }
}
