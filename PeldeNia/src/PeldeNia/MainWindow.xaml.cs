using System;
using System.Windows;
using PeldeNia.Class;
using Input = System.Windows.Input;

namespace PeldeNia
{
    /// <summary>
    /// The install wizard that App opens when nothing is installed yet: licence terms, then the
    /// CAD product list (UI_AcadList), then UI_Progress, which runs Copyfile.copy, then UI_Finish.
    /// Cancel, relabelled by UI_Finish as the finish button, ends the program.
    /// </summary>
    public partial class MainWindow : Window
    {
        private static MainWindow instance;

        public MainWindow()
        {
            InitializeComponent();
            instance = this;
        }

        /// <summary>
        /// The wizard window, for the pages that reach its buttons.
        /// </summary>
        public static MainWindow getInstance()
        {
            return instance;
        }

        /// <summary>
        /// Next waits for the acceptance of the licence terms.
        /// </summary>
        private void chk_AcceptTerms_Changed(object sender, RoutedEventArgs e)
        {
            btn_Next.IsEnabled = chk_AcceptTerms.IsChecked == true;
        }

        private void btn_Next_Click(object sender, RoutedEventArgs e)
        {
            if (pageHost.Content == licenseTerms)
            {
                // The CAD products are read from the registry into Vars.acadList before the list
                // page shows them; the page enables Next once a product is chosen.
                new Regfun().DoReg();
                btn_Next.IsEnabled = false;
                pageHost.Content = new UI_AcadList(btn_Next);
            }
            else if (pageHost.Content is UI_AcadList && Vars.checkedIndex.Count > 0)
            {
                // The chosen product is the one the install is registered to (CADProgram) and the
                // one the progress and finish pages name.
                string[] product = (string[])Vars.acadList[Convert.ToInt32(Vars.checkedIndex[0])];
                Vars.InstalledProductName = product[0];
                LogBL.WriteLog("Installerar för " + product[0] + " i " + Vars.IxdeRopath);

                btn_Next.IsEnabled = false;
                btn_Cancel.IsEnabled = false;
                this.Cursor = Input.Cursors.Wait;
                pageHost.Content = new UI_Progress();
            }
        }

        /// <summary>
        /// Called on this window's thread when Copyfile.copy has returned. UI_Finish re-enables
        /// Cancel as the finish button; after a failed copy Cancel is re-enabled to leave.
        /// </summary>
        public void InstallFinished(bool installed)
        {
            if (installed)
            {
                pageHost.Content = new UI_Finish();
            }
            else
            {
                this.Cursor = Input.Cursors.Arrow;
                btn_Cancel.IsEnabled = true;
            }
        }

        private void btn_Cancel_Click(object sender, RoutedEventArgs e)
        {
            Application.Current.Shutdown();
        }
    }
}
