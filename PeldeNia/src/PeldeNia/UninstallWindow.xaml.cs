/*
 * Declares the instance and static fields of a partial WPF window class, with no methods.
 */
using Microsoft.Win32;
using System;
using System.IO;
using System.IO.Compression;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;
using System.Windows.Shell;
using System.Windows.Forms;

namespace PeldeNia
{
    public partial class UnInstallWindow : Window
    { 
        /// <summary>
        /// Static, so one reference is shared by every instance of the window rather than held per
        /// window.
        /// </summary>
        private static UnInstallWindow _view;
        string IxdeRoInstallationpath = "";
        string requiredhkey = "";
        System.IO.DirectoryInfo rDir;
        String CurrentProductName;
        String CurrentCADProductPath;
        public System.Xml.Linq.XDocument m_manifest;
        System.IO.FileInfo mpsluninstFinfo;
        int RowIndex = 0;
        bool ControlKey;
        /// <summary>
        /// Static, so this text and the flag below, starting false, are shared across all windows.
        /// </summary>
        static string lblMessage;
        static bool lblprogressbool = false;
        ExtendLicenseResult resultExtended = new ExtendLicenseResult();
    }
}
