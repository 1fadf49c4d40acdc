/*
 * Fills in the closing page of the installer. The Loaded handler blanks the header labels, shows a
 * wait cursor and starts a worker thread. The worker queues every label, button and check box
 * change back onto the UI thread with Dispatcher.BeginInvoke, taking the texts from Vars. Posts at
 * one priority run in the order they were queued, so the cursor reset and the enabling of the main
 * window's cancel button land after all text updates.
 */
using Microsoft.Win32;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Threading;
using System.Threading;
using Input = System.Windows.Input;

namespace PeldeNia
{
    public partial class UI_Finish : System.Windows.Controls.UserControl
    {
        #region Normal UserControl Events

        public UI_Finish()
        {
            InitializeComponent();

           

        }

        /// <summary>
        /// Form Load Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // The main window's cancel button is captured here and handed to the worker, which
            // relabels it as the finish button.
            System.Windows.Controls.Button finbutton = MainWindow.getInstance().btn_Cancel;

            lbl_Header1.Content = "";

            label1.Content = "";

            // The wait cursor stays until the worker's last queued callbacks set both this control
            // and the main window back to the arrow.
            this.Cursor = Input.Cursors.Wait;



            // The worker gets the UI elements as arguments but may not touch them on its own
            // thread; each change goes through the Dispatcher.
            Thread workerThread = new Thread(delegate () {
                DoLongRunningProcess(this, MainWindow.getInstance(), label2, label1, lbl_Header1, lbl_Header, finbutton);
            });
            workerThread.Start();

        }

        /// <summary>
        /// Runs on the worker thread and returns as soon as its posts are queued, without waiting
        /// for any of them to run.
        /// </summary>
        private void DoLongRunningProcess(UI_Finish uifinish, MainWindow mainwnd, System.Windows.Controls.Label progressLabel, System.Windows.Controls.Label lblRetsart, System.Windows.Controls.Label lblheader1, System.Windows.Controls.Label lblheader, System.Windows.Controls.Button finishbutton)
        {
            bool eighttimes = true;


            // Background priority lets rendering and input go first; posts at one priority run
            // first in, first out, so the updates apply in the order written here.
            this.Dispatcher.BeginInvoke(DispatcherPriority.Background, new SendOrPostCallback(delegate {
                progressLabel.SetValue(Label.ContentProperty, "");
            }), null);


            this.Dispatcher.BeginInvoke(DispatcherPriority.Background, new SendOrPostCallback(delegate {
                lblheader.SetValue(Label.ContentProperty, "");
            }), null);

            this.Dispatcher.BeginInvoke(DispatcherPriority.Background, new SendOrPostCallback(delegate {
                lblRetsart.SetValue(Label.ContentProperty, "Starta om datorn för att installationen skall slutföras");
            }), null);

            this.Dispatcher.BeginInvoke(DispatcherPriority.Background, new SendOrPostCallback(delegate {
                lblheader1.SetValue(Label.ContentProperty, "Installation av " + Vars.vvscaption + " är klar");
            }), null);

            this.Dispatcher.BeginInvoke(DispatcherPriority.Background, new SendOrPostCallback(delegate {
                finishbutton.SetValue(ContentControl.ContentProperty, "Slutför installation");
            }), null);

            this.Dispatcher.BeginInvoke(DispatcherPriority.Background, new SendOrPostCallback(delegate {
                // The check box is read through the closure on this instance rather than passed
                // in, which works because the delegate itself runs on the UI thread.
                chk_open_ixderovvs.SetValue(CheckBox.ContentProperty, "Starta : " + Vars.vvscaption + " för " + Vars.InstalledProductName);
            }), null);

            this.Dispatcher.BeginInvoke(DispatcherPriority.Background, new SendOrPostCallback(delegate {
                // Shown only when the install carried trial days over (Vars.DaysLeftInfoVisible).
                daysleftinfo.SetValue(TextBlock.TextProperty, Vars.DaysLeftInfoText);
            }), null);


            this.Dispatcher.BeginInvoke(DispatcherPriority.Background, new SendOrPostCallback(delegate {
                // Collapsed also frees the layout space, so the text block leaves no gap when the
                // info is not shown.
                daysleftinfo.SetValue(TextBlock.VisibilityProperty, Vars.DaysLeftInfoVisible ? Visibility.Visible : Visibility.Collapsed);
            }), null);



            // Queued after every text post, so the arrow cursor comes back only once the page
            // content is filled in.
            this.Dispatcher.BeginInvoke(DispatcherPriority.Background, new SendOrPostCallback(delegate {
                uifinish.SetValue(FrameworkElement.CursorProperty, Input.Cursors.Arrow);
            }), null);

            this.Dispatcher.BeginInvoke(DispatcherPriority.Background, new SendOrPostCallback(delegate {
                mainwnd.SetValue(FrameworkElement.CursorProperty, Input.Cursors.Arrow);
            }), null);

            // Same button that finishbutton refers to; it stays disabled until this last post
            // runs.
            this.Dispatcher.BeginInvoke(DispatcherPriority.Background, new SendOrPostCallback(delegate {
                mainwnd.btn_Cancel.SetValue(IsEnabledProperty, true);
            }), null);
        }

        


        #endregion

    }
}
