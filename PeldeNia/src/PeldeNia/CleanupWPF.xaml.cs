using ELdirektUI;
using System.Windows;

namespace PeldeNia
{
    /// <summary>
    /// The fatal-error dialog of the uninstall window. When its buttons are shown, Yes runs the
    /// cleanup (the uninstall window's InvokeCleanup) with this dialog's bar and closes with Yes.
    /// </summary>
    public partial class CleanupWPF : Window
    {
        public delegate void delCleanup();

        public delCleanup callcleanup;

        public BDialogResult Result { get; private set; } = BDialogResult.No;

        public CleanupWPF()
        {
            InitializeComponent();
            Title = Vars.vvsdirektVersion;
        }

        public void hideButtons()
        {
            panelButtons.Visibility = Visibility.Collapsed;
        }

        public void Cleanup(string message)
        {
            txtMessage.Text = message;
        }

        private void btnYes_Click(object sender, RoutedEventArgs e)
        {
            btnYes.IsEnabled = false;
            btnNo.IsEnabled = false;
            btnClose.IsEnabled = false;
            callcleanup();
        }

        /// <summary>Called on this dialog's thread when the cleanup has run; null means it stopped (CAD or a file open).</summary>
        public void CleanupFinished(string result)
        {
            if (result == null)
                MessageBox.Show("Avinstallationen stoppades: stäng CAD-programmet och öppna filer och försök igen.", Vars.vvsdirektVersion);
            Result = BDialogResult.Yes;
            Close();
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            Result = BDialogResult.No;
            Close();
        }
    }
}
