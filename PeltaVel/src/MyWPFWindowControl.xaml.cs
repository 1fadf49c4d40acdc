/*
 * A WPF window keeps its first created instance in a static View property and exposes a view model
 * holding an Id string. The window is its own data context, so bindings reach that model through
 * WindowDataContext.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace PeltaVel
{
 [Serializable]
    public class WindowViewModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        #region Properties

        public WindowViewModel()
        {
        }

        public string Id { get; set; }

        #endregion

        private void NotifyPropertyChanged(string propertyName)
        {
            // With no subscribers the event field is null, so nothing is raised.
            if (PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

    /// <summary>
    /// Interaktionslogik für MyWPFUserControl.xaml
    /// </summary>
    public partial class MyWPFWindowControl : System.Windows.Window
    {
        /// <summary>
        /// Only the first constructed window is stored here; later instances leave it unchanged.
        /// </summary>
        public static MyWPFWindowControl View { get; set; }


        private WindowViewModel clrViewModel = new WindowViewModel();
        public MyWPFWindowControl()
        {
            // Bindings resolve against this window's own properties, such as WindowDataContext.
            this.DataContext = this;
            InitializeComponent();
            if (View == null)
                View = this;
        }
        /// <summary>
        /// Returns the stored window, constructing one only when none exists yet.
        /// </summary>
        public static MyWPFWindowControl getInstance()
        {
            if (View == null)
                View = new MyWPFWindowControl();
            return View;
        }



   public WindowViewModel WindowDataContext
        {
            // The same model instance, created with the window, is returned on every call.
            get { return clrViewModel; }
        }

 
    }
}
