/*
 * Shows a Yes/No prompt in a WPF window and keeps the choice in Result, for the caller to read
 * after the window has closed.
 */
using ELdirektUI;
using System.Windows;

namespace PeldeNia
{
    /// <summary>"No network, retry?" prompt of the licence hand-back; Yes means try again.</summary>
    public partial class frmAlertWPF : Window
    {
        /// <summary>
        /// Starts as No, so closing the window without pressing a button reads as No.
        /// </summary>
        public BDialogResult Result { get; private set; } = BDialogResult.No;

        public frmAlertWPF()
        {
            InitializeComponent();
        }

        private void btnYes_Click(object sender, RoutedEventArgs e)
        {
            Result = BDialogResult.Yes;
            Close();
        }

        private void btnNo_Click(object sender, RoutedEventArgs e)
        {
            Result = BDialogResult.No;
            Close();
        }
    }
}
