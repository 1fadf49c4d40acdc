using System;
using System.Collections;
using System.Windows.Forms;
using System.IO;
using Microsoft.Win32;

namespace TelmeNix
{
    /// <summary>
    /// Static state shared across the application. The Hashtables are keyed by filename and stay
    /// null until assigned.
    /// </summary>
    public static class GblVal
    {

        #region properties

        private static Hashtable guids;

        public static Hashtable Guids
        {
            get { return guids; }
            set { guids = value; }
        }
        private static Hashtable productversion;

        public static Hashtable Productversion
        {
            get { return productversion; }
            set { productversion = value; }
        }

        public static string RegistryKey;
        public static string selectedVersion { get; set; }
        public static string InstalledCurrentCADProductPath;
        /// <summary>
        ///Autocad,  progecad,  bricscad
        /// </summary>
        public static string InstalledProductName;

        /// <summary>
        /// Values/ keys for the registry variable
        /// </summary>
        private static System.Collections.Hashtable registryvariable;

        /// <summary>
        /// Under filename, holds the name of the environment variable that is deleted from each CAD
        /// profile. It is compared against value names converted to lowercase.
        /// </summary>
        public static System.Collections.Hashtable Registryvariable
        {
            get { return registryvariable; }
            set { registryvariable = value; }
        }
        public static System.Collections.Hashtable ProductCaptionFolder { get; set; }

        private static Hashtable productcaption;

        /// <summary>
        /// Under filename, holds the caption whose lowercase form, minus "1.0.0", is the prefix of
        /// values deleted under HKEY_CURRENT_USER\Software.
        /// </summary>
        public static Hashtable Productcaption
        {
            get { return productcaption; }
            set { productcaption = value; }
        }
        private static Hashtable menugroupname;

        public static Hashtable Menugroupname
        {
            get { return menugroupname; }
            set { menugroupname = value; }
        }

        /// <summary>
        /// Whan this application closes automatic, it will test if CAD also are closed or 
        /// Cad shall be closed manually by the user.
        /// </summary>
        public static Boolean IsManualProcess;

        ///<summary>
        /// Whan this application closes automatic, it will test if CAD also are closed or 
        /// Cad shall be closed manually by the user
        ///</summary> 

        public static Boolean IsCADClosed { get; set; }
        public static Boolean IsFilesClosed { get; set; }
        public static string CADprogramTobeClosed { get; set; }
        public static string pslpath = "";
        public static Boolean SearchPathFound { get; set; }
        public static string caption = "TelmeNix";


        public static bool UserLoggedIn { get; set; }

        public static bool IsSelnonia { get; set; }
        /// <summary>
        /// filename is used thru the hole applicaiton depending on what type of product that have been
        /// selected
        /// </summary>
        #region Hooked variables

        public static string filename;

        #region Registry variable

        /// <summary>
        /// If ALLUSERSPROFILE is unset, this is null and DirectoryInfo throws. First use of GblVal
        /// then fails with a TypeInitializationException.
        /// </summary>
        public static string ProgramData = Environment.GetEnvironmentVariable("ALLUSERSPROFILE");
        /// <summary>
        /// The drive root of ProgramData, for example "C:\ProgramData" gives "C:\". It must stay
        /// declared after ProgramData, because static initializers run in textual order.
        /// </summary>
        public static string Windows = new DirectoryInfo(ProgramData).Root.FullName;
        #endregion
        #endregion

        #endregion
    }

}
