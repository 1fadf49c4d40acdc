/*
 * Installs plugin files from resources embedded in the running assembly for every CAD product the
 * user checked. copy first extracts a shared file set into the install folder Vars.IxdeRopath.
 * Then, for each entry of Vars.checkedIndex, it picks a branch from the product token in the
 * entry's key string, extracts binaries for that release and bitness, writes a LISP loader and
 * hooks it into the product's startup LISP file. Shared steps then patch the UI config and copy
 * files into the product folder. After the loop come doRegister, a product list file and, when
 * needed, a PDF printer payload and its setup, with progress shown on the passed UI_Progress.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Text;
using System.IO;
using System.Diagnostics;
using System.Security.Cryptography;
using System.Windows;
using System.Threading;
using System.Windows.Threading;
using System.Reflection;
using Microsoft.Win32;
using System.Windows.Media.Media3D;
using System.Security.AccessControl;
using System.Xml;
using PeldeNia.Class;

namespace PeldeNia
{
    public partial class Copyfile
    {
        /// <summary>
        /// Returns true once every checked product has been processed, whether or not the PDF
        /// printer setup is then started. Returns false when the install folder cannot be created,
        /// or when any exception escapes the body; the outer catch logs that exception. When
        /// folderControl rejects the folder, the process ends through Environment.Exit(0) instead.
        /// All file work runs on the calling thread. Label and progress-bar updates go through
        /// helpers started on short-lived threads that are never joined.
        /// </summary>
        public bool copy(UI_Progress uiprogress, Dispatcher _dispatcher)
        {
            try
            {
                // The dispatcher argument is stored in the class field before any progress helper
                // is called. Every helper call in this method therefore comes after it has been
                // set.
                dispatcher = _dispatcher;
                // One Regfun instance serves the whole product loop below. doInstall is called on
                // it once per checked product, with that product's folder and key string, before
                // any branch work for that product.
                Regfun regfun = new Regfun();
                // The print-configuration list is replaced by a new empty list on every call. Each
                // product pass walks whatever entries the list holds by then, and only for keys
                // that contain "autocad" or "bricscad".
                Vars.PrintConfigFiles = new List<string>();
                foreach (int ind in Vars.checkedIndex)
                {
                    string[] sArray = (string[])Vars.acadList[ind];
                }

                deleteCUI();

                // Each label update runs on its own new thread, which is started and not joined,
                // so the install goes on at once. Two updates started close together can land in
                // either order, and the label keeps whichever ran last.
                var tStatus = new Thread(() => UpdateProgress(uiprogress.lbl_Progress, "Installerar..."));
                tStatus.Start();

                // The header joins the caption from Vars.vvscaption and the product name from
                // Vars.InstalledProductName. A caption "X" and a product "Y" give "Installerar X
                // för Y...".
                var tHeader = new Thread(() => UpdateProgress(uiprogress.lbl_Header, "Installerar " + Vars.vvscaption+ " för " +Vars.InstalledProductName + "..."));
                tHeader.Start();

                // The install folder is created before anything is extracted into it. If creation
                // throws, its message is shown and false is returned at once, so no file is
                // written and no product folder is touched.
                if (!Directory.Exists(Vars.IxdeRopath))
                {
                    try {
                        Directory.CreateDirectory(Vars.IxdeRopath);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + ex.Message, Vars.vvsdirektVersion, MessageBoxButton.OK, MessageBoxImage.Information);
                        return false;
                    }
                }

                // A false result from folderControl ends the whole process through
                // Environment.Exit(0). Neither the false return nor the outer catch is reached, so
                // the caller never gets a result from this path.
                if (folderControl(Vars.IxdeRopath) == false)
                {
                    MessageBox.Show("Error: Kan inte skapa mappen  " + Vars.IxdeRopath.ToString(), Vars.vvsdirektVersion, MessageBoxButton.OK, MessageBoxImage.Information);
                    System.Environment.Exit(0);
                }
                PeldeNia.Class.LogBL.WriteLog("Installerar...");
                string[] filelist = new string[] { };
                // Each name is extracted from the assembly into the install folder by the loop
                // below and counts once toward the progress total, so a name listed twice is
                // extracted twice and counted twice. Later steps copy several of these names into
                // each product folder without checking that they exist: IxdeRoEL.install,
                // IxdeRoEL_getApplicationStatus.lsp, isocp2.shx, IxdeRoRegisterEL.exe and
                // eiutility.dll. Removing one of them from this list makes that File.Copy throw,
                // and the whole install returns false.
                string[] Files = new string[] { "IxdeRoEL_Startup.exe", "IxdeRoEL_symbols.lsp", "IxdeRoEL_getApplicationStatus.lsp", "ELSLB.slb", "KNXSLB.slb", "ELToolbar.scr", "IxdeRoEL_Standard.xml", "isocp2.shx", "ELCustomSettings.config", "IxdeRoELUI.config", "IxdeRo.dwt", "IxdeRoELIFC.dll", "Newtonsoft.Json.dll", "LTCFormEL.dll","IxdeRo MEGA PDF_Template.dwt", "IxdeRo_BEAst.dwt", "MoreContent.html", "image001.jpg", "EL Sammanfoga-LtC.xlsx", "IxdeRo_SB20-2.dwt", "SB20-2.ctb", "BH90-EL-SBF1021-2.config", "IxdeRoEL.chk", "IxdeRoEL.install", "IxdeRoEL.ico", "IxdeRoEL.cui","Toolbars.xml", "IxdeRoRegisterEL.exe", "IxdeRoLicTransfer.exe",  "BH90-EL.config", "POINT40-EL.config", "BSAB96-EL.config", "DotRas.dll", "IXDERO_LICENSAVTAL_AVSEENDE_PROGRAMVARA.pdf", "IxdeRo_EL_manual.pdf", "cproperties.config", "eiutility.dll", "eld.dcl", Vars.eldirektfilename + ".dll", Vars.eldirektfilename + ".lsp", Vars.eldirektfilename + ".fas", Vars.eldirektfilename + "_icad.cui", Vars.eldirektfilename + ".mnu", Vars.eldirektfilename + "UI.dll.config", Vars.eldirektfilename + ".config", "elduninst.exe", "properties.config", "uninst.isu", "Namnruta_BEAst.dwg","A0.dwg", "A1L.dwg", "A1LL.dwg", "A2L.dwg", "A2LL.dwg", "A3L.dwg", "A3LL.dwg", "A3S.dwg", "A3XL.dwg", "A4L.dwg", "A4S.dwg", "ANDRTXT.dwg", "CD1100.dwg", "CD1200.dwg","CD1400.dwg", "CD150.dwg", "CDN1.dwg", "CDN2.dwg", "CDN3.dwg", "CDN4.dwg", "CDN5.dwg", "CDN6.dwg", "CDRHA11.dwg", "CDRHA12.dwg", "CDRHA13.dwg", "CDRHA3.dwg", "CDRHA4.dwg", "ED-600-001.dwg","ED-600-001E.dwg", "ED-600-002.dwg", "ED-600-003.dwg", "ED-600-006.dwg", "ED-600-007.dwg", "ED-600-010.dwg", "ED-600-011.dwg", "ED-600-0111.dwg", "ED-600-012.dwg", "ED-600-0121.dwg","ED-600-013.dwg", "ED-600-014.dwg", "ED-600-015.dwg", "ED-600-016.dwg", "ED-600-017.dwg", "ED-600-018.dwg", "ED-600-019.dwg", "ED-600-020.dwg", "ED-600-C01.dwg", "ED-600-C01t.DWG","ED-600-C02.dwg", "ED-600-C03.dwg", "ED-600-C04.dwg", "ED-600-C06.dwg", "ED-600-C061.dwg", "ED-600-C062.dwg", "ED-600-C063.dwg", "ED-600-C07.dwg", "ED-600-C09.dwg", "ED-600-C10.dwg","ED-600-C13.dwg", "ED-600-C14.dwg", "ED-600-C15.dwg", "ED-600-C16.dwg", "ED-600-C17.dwg", "ED-600-C18.dwg", "ED-600-C19.dwg", "ED-600-C20.dwg", "ED-600-C21.dwg", "ED-600-C22.dwg",
"ED-600-C23.dwg", "ED-600-C24.dwg", "ED-600-C25.dwg","ED-600-C26.dwg", "ED-600-C27.dwg", "ED-600-C273.dwg", "ED-600-C274.dwg", "ED-600T-001.dwg", "ED-600T-002.dwg", "ED-600T-002R.dwg", "ED-600T-003.dwg", "ED-600T-003R.dwg", "ED-600T-006.dwg", "ED-610-001.dwg", "ED-610-002.dwg",
"ED-610-003.dwg", "ED-610-003C.dwg", "ED-610-003R.dwg", "ED-610-004.dwg", "ED-610-005.dwg", "ED-610-006.dwg", "ED-620-001.dwg", "ED-620-002.dwg", "ED-620-003.dwg", "ED-620-005.dwg", "ED-620-009.dwg", "ED-620-010.dwg", "ED-620-011.dwg", "ED-620-012.dwg", "ED-620-013.dwg", "ED-620-014.dwg", "ED-620-016.dwg", "ED-620-017.dwg", "ED-620-018.dwg", "ED-620-019.dwg", "ED-620-020.dwg",
"ED-620-021.dwg", "ED-620-022.dwg", "ED-620-023.dwg","ED-620-024.dwg", "ED-620-025.dwg", "ED-620-026.dwg", "ED-620-027.dwg", "ED-620-028.dwg", "ED-620-029.dwg", "ED-620-030.dwg", "ED-620-031.dwg", "ED-620-032.dwg", "ED-620-033.dwg", "ED-620-034.dwg", "ED-620-035.dwg", "ED-620-039.dwg","ED-620-040.dwg", "ED-620-041.dwg", "ED-620-0411.dwg", "ED-620-0412.dwg", "ED-620-042.dwg", "ED-620-043.dwg", "ED-620-044.dwg", "ED-620-045.dwg", "ED-620-046.dwg", "ED-620-047.dwg", "ED-620-048.dwg",
"ED-620-049.dwg", "ED-620-050.dwg", "ED-620-080.dwg", "ED-620-081.dwg","ED-620-082.dwg", "ED-631-001.dwg", "ED-631-001I.dwg", "ED-631-002.dwg", "ED-631-002I.dwg", "ED-631-003.dwg", "ED-631-003I.dwg", "ED-631-004.dwg", "ED-631-005.dwg", "ED-631-006.dwg", "ED-631-007.dwg", "ED-631-008.dwg",
"ED-631-009.dwg", "ED-631-010.dwg", "ED-631-011.dwg", "ED-631-012.dwg", "ED-631-013.dwg", "ED-631-014.dwg", "ED-631-015.dwg", "ED-631-016.dwg", "ED-631-017.dwg", "ED-631-018.dwg", "ED-631-019.dwg","ED-631-020.dwg", "ED-631-021.dwg", "ED-631-022.dwg", "ED-631-023.dwg", "ED-631-024.dwg", "ED-631-025.dwg", "ED-631-026.dwg", "ED-631-027.dwg", "ED-631-028.dwg", "ED-631-029.dwg", "ED-631-030.dwg",
"ED-631-031.dwg", "ED-631-032.dwg", "ED-631-033.dwg", "ED-631-034.dwg","ED-631-035.dwg", "ED-631-036.dwg", "ED-631-037.dwg", "ED-631-038.dwg", "ED-631-039.dwg", "ED-631-040.dwg", "ED-631-041.dwg", "ED-631-042.dwg", "ED-631-043.dwg", "ED-631-044.dwg", "ED-631-045.dwg", "ED-631-046.dwg",
"ED-631-050.dwg", "ED-631-051.dwg", "ED-631-052.dwg", "ED-632-009.dwg","ED-633-001.dwg", "ED-633-002.dwg", "ED-633-003.dwg", "ED-633-004.dwg", "ED-633-005.dwg", "ED-633-006.dwg", "ED-633-007.dwg", "ED-633-008.dwg", "ED-633-009.dwg", "ED-633-010.dwg", "ED-633-011.dwg", "ED-633-012.dwg",
"ED-634-001.dwg", "ED-634-002.dwg", "ED-634-003.dwg", "ED-634-003g.dwg","ED-634-004.dwg", "ED-634-004g.dwg", "ED-634-005.dwg", "ED-634-005g.dwg", "ED-634-006.dwg", "ED-634-006g.dwg", "ED-634-007.dwg", "ED-634-007g.dwg", "ED-634-008.dwg", "ED-634-008g.dwg", "ED-634-009.dwg",
"ED-641-001.dwg", "ED-641-002.dwg", "ED-641-003.dwg", "ED-641-004.dwg","ED-641-005.dwg", "ED-641-006.dwg", "ED-641-007.dwg", "ED-641-008.dwg", "ED-641-009.dwg", "ED-641-010.dwg", "ED-641-011.dwg", "ED-641-012.dwg", "ED-641-013.dwg", "ED-641-014.dwg", "ED-641-015.dwg", "ED-641-016.dwg",
"ED-641-017.dwg", "ED-641-018.dwg", "ED-641-019.dwg", "ED-641-020.dwg","ED-641-021.dwg", "ED-641-022.dwg", "ED-641-023.dwg", "ED-641-024.dwg", "ED-641-025.dwg", "ED-641-026.dwg", "ED-641-027.dwg", "ED-641-028.dwg", "ED-641-029.dwg", "ED-641-030.dwg", "ED-641-031.dwg", "ED-641-032.dwg",
"ED-641-033.dwg", "ED-641-034.dwg", "ED-641-035.dwg", "ED-641-036.dwg","ED-641-037.dwg", "ED-641-038.dwg", "ED-641-039.dwg", "ED-641-040.dwg", "ED-641-041.dwg", "ED-641-042.dwg", "ED-641-043.dwg", "ED-641-044.dwg", "ED-641-045.dwg", "ED-641-046.dwg", "ED-643-001.dwg", "ED-643-002.dwg",
"ED-643-003.dwg", "ED-643-004.dwg", "ED-643-005.dwg", "ED-643-006.dwg","ED-643-007.dwg", "ED-643-008.dwg", "ED-643-009.dwg", "ED-643-010.dwg", "ED-643-011.dwg", "ED-643-012.dwg", "ED-643-082.dwg", "ED-643-083.dwg", "ED-643-084.dwg", "ED-643-085.dwg", "ED-643-086.dwg", "ED-643-087.dwg",
"ED-643-088.dwg", "ED-643-089.dwg", "ED-643-090.dwg", "ED-643-091.dwg","ED-643-092.dwg", "ED-643-093.dwg", "ED-644-002.dwg", "ED-644-003.dwg", "ED-644-004.dwg", "ED-644-005.dwg", "ED-644-006.dwg", "ED-644-007.dwg", "ED-644-008.dwg", "ED-644-009.dwg", "ED-644-010.dwg", "ED-644-011.dwg",
"ED-644-012.dwg", "ED-644-013.dwg", "ED-644-014.dwg", "ED-644-015.dwg","ED-644-016.dwg", "ED-644-017.dwg", "ED-644-018.dwg", "ED-644-019.dwg", "ED-644-020.dwg", "ED-644-021.dwg", "ED-644-022.dwg", "ED-644-023.dwg", "ED-646-001.dwg", "ED-646-002.dwg", "ED-646-003.dwg", "ED-646-004.dwg",
"ED-646-005.dwg", "ED-646-006.dwg", "ED-646-007.dwg", "ED-646-008.dwg","ED-646-009.dwg", "ED-646-010.dwg", "ED-646-011.dwg", "ED-646-012.dwg", "ED-646-013.dwg", "ED-646-014.dwg", "ED-646-015.dwg", "ED-646-016.dwg", "ED-646-017.dwg", "ED-646-018.dwg", "ED-646-019.dwg", "ED-646-020.dwg",
"ED-646-021.dwg", "ED-646-022.dwg", "ED-646-023.dwg", "ED-646-024.dwg", "ED-646-025.dwg","ED-646-026.dwg", "ED-646-027.dwg", "ED-646-100.dwg", "ED-646-101.dwg", "ED-682-001.dwg", "ED-682-002.dwg", "ED-682-003.dwg", "ED-682-004.dwg", "ED-682-005.dwg", "ED-682-006.dwg", "ED-682-007.dwg",
"ED-682-008.dwg", "ED-682-009.dwg", "ED-682-010.dwg", "ED-682-011.dwg", "ED-682-012.dwg", "ED-682-013.dwg", "ED-682-014.dwg", "ED-682-015.dwg", "ED-682-016.dwg", "ED-682-017.dwg", "ED-682-018.dwg", "ED-682-019.dwg",
"ED-682-020.dwg", "ED-682-021.dwg", "ED-682-022.dwg", "ED-682-023.dwg", "ED-682C-001.dwg",
"ED-682C-002.dwg", "ED-682C-003.dwg", "ED-682C-004.dwg", "ED-682C-005.dwg", "ED-682C-006.dwg", "ED-682C-007.dwg",
"ED-682C-008.dwg", "ED-682C-009.dwg", "ED-682C-010.dwg", "ED-682C-011.dwg","ED-682C-012.dwg", "ED-682C-013.dwg", "ED-682C-014.dwg", "ED-682C-015.dwg", "ED-682C-016.dwg", "ED-682C-017.dwg", "ED-682C-018.dwg", "ED-682C-021.dwg", "ED-KNX-0001.dwg", "ED-KNX-0002.dwg", "ED-KNX-0003.dwg",
"ED-KNX-0004.dwg", "ED-KNX-0005.dwg", "ED-KNX-0006.dwg", "ED-KNX-0007.dwg","ED-KNX-0008.dwg", "ED-KNX-0009.dwg", "ED-KNX-0010.dwg", "ED-KNX-0011.dwg", "ED-KNX-0012.dwg", "ED-KNX-0013.dwg", "ED-KNX-0014.dwg", "ED-KNX-0015.dwg", "ED-KNX-0016.dwg", "ED-KNX-0017.dwg", "ED-KNX-0018.dwg",
"ED-KNX-0019.dwg", "ED-KNX-0020.dwg", "ED-KNX-0021.dwg", "ED-KNX-0022.dwg","ED-KNX-0023.dwg", "ED-KNX-0024.dwg", "ED-KNX-0025.dwg", "ED-KNX-0026.dwg", "ED-KNX-0027.dwg", "ED-KNX-0028.dwg", "ED-KNX-0029.dwg", "ED-KNX-0030.dwg", "ED-KNX-0031.dwg", "ED-KNX-0032.dwg", "ED-KNX-0033.dwg",
"ED-KNX-0034.dwg", "ED-KNX-0035.dwg", "ED-KNX-0036.dwg", "ED-KNX-0037.dwg","ED-KNX-0038.dwg", "ED-KNX-0039.dwg", "ED-KNX-0040.dwg", "ED-KNX-0041.dwg", "ED-KNX-0042.dwg", "ED-KNX-0043.dwg", "ED-KNX-0044.dwg", "ED-KNX-0045.dwg", "ED-KNX-0046.dwg", "ED-KNX-0047.dwg", "ED-KNX-0048.dwg",
"ED-KNX-0049.dwg", "ED-KNX-0050.dwg", "ED-KNX-0051.dwg", "ED-KNX-0052.dwg","ED-KNX-0053.dwg", "ED-KNX-0054.dwg", "ED-KNX-0055.dwg", "ED-KNX-0056.dwg", "ED-KNX-0057.dwg", "ED-KNX-0058.dwg", "ED-KNX-0059.dwg", "ED-KNX-0060.dwg", "ED-KNX-0061.dwg", "ED-KNX-0062.dwg", "ED-KNX-0063.dwg",
"ED-KNX-0064.dwg", "ED-KNX-0065.dwg", "ED-KNX-0066.dwg", "ED-KNX-0068.dwg","ED-KNX-0069.dwg", "ED-KNX-00691.dwg", "ED-KNX-00692.dwg", "ED-KNX-00693.dwg", "ED-KNX-00694.dwg", "ED-KNX-0070.dwg", "ED-KNX-0071.dwg", "ED-KNX-0072.dwg", "ED-KNX-0073.dwg", "ED-KNX-0074.dwg", "ED-KNX-0075.dwg",
"ED-KNX-0076.dwg", "ED-KNX-0077.dwg", "ED-KNX-M001.dwg", "ED-KNX-M002.dwg","ED-KNX-M003.dwg", "ED-KNX-M004.dwg", "ED-KNX-M005.dwg", "ED-KNX-M006.dwg", "ED-KNX-M007.dwg", "ED-SOR-001.dwg", "ED-SOR-002.dwg", "ED-SOR-003.dwg", "ED-SOR-004.dwg", "ED-SOR-005.dwg", "ED-SOR-006.dwg",
"ED-SOR-007.dwg", "ED-SOR-008.dwg", "ED-SOR-009.dwg", "ED-SOR-010.dwg", "ED-SOR-100.dwg", "ED-SOR-101.dwg", "ED-VVS-001.dwg", "ED-VVS-002.dwg","ED-VVS-003.dwg", "ED-VVS-004.dwg", "ED-VVS-005.dwg", "ED-VVS-006.dwg", "ED-VVS-007.dwg", "ED-VVS-008.dwg", "ED-VVS-009.dwg", "ED-VVS-101.dwg", "ED-VVS-102.dwg", "ED-VVS-103.dwg", "ED-VVS-104.dwg",
"ED-VVS-105.dwg", "ED-VVS-106.dwg", "ED-VVS-107.dwg", "ED-VVS-108.dwg","ED641-0501.dwg", "ED641-0502.dwg", "ED641-0503.dwg", "ED641-0504.dwg", "ED641-0505.dwg", "ED641-0506.dwg", "ED641-0507.dwg", "ED641-0508.dwg", "ED641-0509.dwg", "ED641-0510.dwg", "ED641-0601.dwg", "ED641-0602.dwg",
"ED641-0603.dwg", "ED641-0604.dwg", "ED641-0605.dwg", "ED641-0606.dwg","ED641-0607.dwg", "ED641-0608.dwg", "ED641-0609.dwg", "ED641-0610.dwg", "ED641-0611.dwg", "ED641-0701.dwg", "ED641-0702.dwg", "ED641-0703.dwg", "ED641-0704.dwg", "ED641-0705.dwg", "ED641-0706.dwg", "ED641-0707.dwg",
"ED641-0708.dwg", "ED641-0709.dwg", "ED641-0710.dwg", "ED641-0711.dwg","ED641-0712.dwg", "ED641-0713.dwg", "ED641-0714.dwg", "ED641-0715.dwg", "ED641-0716.dwg", "ED641-0717.dwg", "ED641-0718.dwg", "ED641-0719.dwg","ED641-0720.dwg", "ED641-1601.dwg", "ED641-1602.dwg", "ED641-1603.dwg", "ED641-1604.dwg",
"ED641-1605.dwg", "ED641-1606.dwg", "ED641-1607.dwg", "ED641-1801.dwg","ED641-1802.dwg", "ED641-1803.dwg", "ED641-1804.dwg", "ED641-1805.dwg", "ED641-1806.dwg", "ED641-1807.dwg", "ED641-1808.dwg", "ED641-1809.dwg", "ED641-1810.dwg", "ED641-1811.dwg", "ED641-1812.dwg", "ED641-1813.dwg",
"ED641-1814.dwg", "ED643-0401.dwg", "ED643-0402.dwg", "ED643-0403.dwg", "ED643-0404.dwg", "ED643-0405.dwg", "ED643-0406.dwg", "ED643-0407.dwg", "ED643-0408.dwg", "ED643-0409.dwg", "ED643-0410.dwg", "ED643-0411.dwg", "ED643-0412.dwg", "ED643-0413.dwg", "ED644-0801.dwg", "ED644-0802.dwg",
"ED644-0803.dwg", "ED644-0804.dwg", "ED644-0805.dwg", "ED644-0806.dwg", "ED644-0807.dwg", "ED644-0808.dwg", "ED644-0809.dwg", "ED644-0810.dwg","ED644-0811.dwg", "ED644-0812.dwg", "ED644-0813.dwg", "ED644-0814.dwg", "ED644-0815.dwg", "ED644-0820.dwg", "ED644-0821.dwg", "ED644-0822.dwg", "ED644-0823.dwg", "ED644-0824.dwg", "ED644-0825.dwg", "ED644-0826.dwg",
"ED644-0827.dwg", "ED644-0828.dwg", "ED644-0829.dwg", "ED644-0830.dwg", "ED644-0831.dwg", "ED644-0832.dwg", "ED644-0833.dwg", "ED644-0834.dwg", "ED644-0835.dwg", "ED644-1001.dwg", "ED644-1002.dwg","ED644-1003.dwg", "ED644-1004.dwg", "ED644-1005.dwg", "ED644-1006.dwg", "ED644-1007.dwg", "ED644-1008.dwg", "ED644-1009.dwg", "ED644-1010.dwg", "ED644-1011.dwg", "ED644-1012.dwg", "ED644-1013.dwg", "ED644-1014.dwg",
"ED644-1015.dwg", "ED644-1016.dwg", "ED644-1017.dwg", "ED644-1018.dwg","ED644-1019.dwg", "ED644-1020.dwg", "ED644-1021.dwg", "ED644-1022.dwg", "ED644-1023.dwg", "ED644-1024.dwg", "ED644-1025.dwg", "ED644-1026.dwg", "ED644-1027.dwg", "ED644-1028.dwg", "ED644-1029.dwg", "ED644-1030.dwg",
"ED644-1040.dwg", "ED644-1041.dwg", "ED644-1042.dwg", "ED644-1043.dwg","ED644-1044.dwg", "ED644-1045.dwg", "ED644-1046.dwg", "ED644-1047.dwg", "ED644-1048.dwg", "ED644-1049.dwg", "ED644-1050.dwg", "ED644-1051.dwg", "ED644-1052.dwg", "ED644-1053.dwg", "ED644-1054.dwg", "ED644-1055.dwg",
"ED644-1056.dwg", "ED644-1057.dwg", "ED644-1058.dwg","ED644-1059.dwg", "ED644-1070.dwg", "ED644-1071.dwg", "ED644-1072.dwg", "ED644-1073.dwg", "ED644-1074.dwg", "ED644-1075.dwg", "ED644-1076.dwg", "ED644-1077.dwg", "ED644-1078.dwg", "ED644-1079.dwg", "ED644-1080.dwg", "ED644-1081.dwg",
"ED644-1082.dwg", "ED644-1083.dwg", "ED644-1084.dwg","ED644-1085.dwg", "ED644-1086.dwg", "ED644-1087.dwg", "ED644-1088.dwg", "ED644-1089.dwg", "ED644-1090.dwg", "ED644-1091.dwg", "ED644-1092.dwg", "ED644-1093.dwg", "ED644-1101.dwg", "ED644-1102.dwg", "ED644-1103.dwg", "ED644-1104.dwg",
"ED644-1105.dwg", "ED644-1106.dwg", "ED644-1107.dwg", "ED644-1108.dwg", "ED644-1109.dwg", "ED644-1110.dwg", "ED644-1111.dwg", "ED644-1112.dwg", "ED644-1113.dwg","ED644-1114.dwg", "ED644-1115.dwg", "ED644-1116.dwg", "ED644-1117.dwg", "ED644-1118.dwg", "ED644-1119.dwg", "ED644-1130.dwg", "ED644-1131.dwg", "ED644-1132.dwg", "ED644-1133.dwg", "ED644-1134.dwg", "ED644-1135.dwg",
"ED644-1136.dwg", "ED644-1137.dwg", "ED644-1201.dwg", "ED644-1202.dwg","ED644-1203.dwg", "ED644-1205.dwg", "ED644-1206.dwg", "ED644-1207.dwg", "ED644-1221.dwg", "ED644-1222.dwg", "ED644-1223.dwg", "ED644-1224.dwg", "ED644-1225.dwg", "ED644-1226.dwg", "ED644-1227.dwg", "ED644-1228.dwg",
"ED644-1229.dwg", "ED644-1230.dwg", "ED644-1231.dwg", "ED644-1232.dwg", "ED644-1301.dwg", "ED644-1302.dwg", "ED644-1303.dwg", "ED644-1304.dwg","ED644-1305.dwg", "ED644-1306.dwg", "ED644-1307.dwg", "ED644-1308.dwg", "ED644-1309.dwg", "ED644-1310.dwg", "ED644-1311.dwg", "ED644-1312.dwg", "ED644-1313.dwg", "ED644-1314.dwg", "ED644-1314G.dwg", "ED644-1315.dwg",
"ED644-1318.dwg", "ED644-1321.dwg", "ED644-1322.dwg", "ED644-1323.dwg","ED644-1324.dwg", "ED644-1325.dwg", "ED644-1326.dwg", "ED644-1327.dwg", "ED644-1328.dwg", "ED644-1329.dwg", "ED644-1330.dwg", "ED644-1331.dwg", "ED644-1332.dwg", "ED644-1333.dwg", "ED644-1401.dwg", "ED644-1402.dwg",
"ED644-1403.dwg", "ED644-1404.dwg", "ED644-1405.dwg", "ED644-1406.dwg","ED644-1407.dwg", "ED644-1408.dwg", "ED644-1409.dwg", "ED644-1410.dwg", "ED644-1411.dwg", "ED644-1412.dwg", "ED644-1413.dwg", "ED644-1414.dwg", "ED644-1415.dwg", "ED644-1416.dwg", "ED644-1417.dwg", "ED644-1418.dwg",
"ED644-1419.dwg", "ED644-1420.dwg", "ED644-1421.dwg", "ED644-1430.dwg","ED644-1431.dwg", "ED644-1432.dwg", "ED644-1433.dwg", "ED644-1434.dwg", "ED644-1435.dwg", "ED644-1436.dwg", "ED644-1437.dwg", "ED644-1438.dwg", "ED644-1439.dwg", "ED644-1501.dwg", "ED644-1502.dwg", "ED644-1503.dwg",
"ED644-1504.dwg", "ED644-1505.dwg", "ED644-1506.dwg", "ED644-1507.dwg","ED644-1508.dwg", "ED644-1509.dwg", "ED644-1510.dwg", "ED644-1511.dwg", "ED646-0901.dwg", "ED646-0902.dwg", "ED646-0903.dwg", "ED646-0904.dwg", "ED646-0905.dwg", "ED646-0906.dwg", "ED646-0907.dwg", "ED646-0908.dwg",
"ED646-0909.dwg", "ED646-0910.dwg", "ED646-0911.dwg", "ED646-0912.dwg","ED646-0913.dwg", "ED646-0914.dwg", "ED646-0915.dwg", "ED646-0916.dwg", "ED646-0917.dwg", "ED646-0918.dwg", "ED646-0919.dwg", "ED646-0920.dwg", "ED646-0921.dwg", "ED646-0922.dwg", "ED646-0923.dwg", "ED646-0924.dwg",
"ED646-0924D.dwg", "ED646-0924H.dwg", "ED646-0925.dwg", "ED646-0926.dwg","ED646-0927.dwg", "ED646-0928.dwg", "ED646-0929.dwg", "ED646-0930.dwg", "ED646-0940.dwg", "ED646-0941.dwg", "ED646-0942.dwg", "ED646-0943.dwg", "ED646-0944.dwg", "ED646-0945.dwg", "ED646-0946.dwg", "ED646-0947.dwg",
"ED646-0948.dwg", "ED646-0949.dwg", "ED646-0950.dwg", "ED646-0951.dwg","ED646-0952.dwg", "ED646-0953.dwg", "ED646-0954.dwg", "ED646-0955.dwg", "ED646-0956.dwg", "ED646-0957.dwg", "ED646-0958.dwg", "ED646-0959.dwg", "ED646-0960.dwg", "ED646-0970.dwg", "ED646-0971.dwg", "ED646-0972.dwg",
"ED646-0973.dwg", "ED646-0974.dwg", "ED646-0975.dwg", "ED646-0976.dwg","ED646-0977.dwg", "ED646-0978.dwg", "ED646-0979.dwg", "ED646-0980.dwg", "ED646-0981.dwg", "ED646-0982.dwg", "ED646-0983.dwg", "ED646-0984.dwg", "ED646-0985.dwg", "ED646-0986.dwg", "ED646-0987.dwg", "ED646-0988.dwg",
"ED646-0989.dwg", "ED646-0990.dwg", "EDLine.dwg", "EDLT-600T-006.dwg","REF1.dwg", "REF2.dwg", "REF3.dwg", "REF4.dwg", "REF5.dwg", "REF6.dwg", "REF7.dwg", "revpil.dwg", "TD320M.dwg",
"ED-620-011.dwg","ED-620-013.dwg", "ED-620-013A.dwg", "ED-620-014.dwg", "ED-620-022.dwg", "ED-620-024.dwg", "ED-620-024A.dwg", "ED-620-025.dwg", "ED-620-030.dwg", "ED-620-030A.dwg", "ED-620-048.dwg",
"ED-620-048A.dwg", "ED-660-004.dwg", "ED-660-005.dwg", "ED-660-006.dwg","ED-660-007.dwg", "ED-660-A001.dwg", "ED-660-A002.dwg", "ED-660-A003.dwg", "ED-660-P001.dwg", "ED-660-P002.dwg", "ED-660-P003.dwg", "ED-660-P004.dwg", "ED-660-P005.dwg", "ED-660-P006.dwg", "ED-660-P007.dwg", "ED-660-P010.dwg",
"ED-660-P011.dwg", "ED-660-P012.dwg", "ED643-0405.dwg","ED641-0721.dwg", "ED644-1009F.dwg", "ED644-1009i.dwg", "ED644-1009IF.dwg", "ED644-1094.dwg", "ED644-1095.dwg", "ED644-1311i.dwg", "ED644-1334.dwg",
"ED644-1335.dwg", "ED644-1336.dwg", "ED644-1337.dwg", "ED641-0722.dwg","ED644-1096.dwg", "ED644-1338.dwg", "ED644-1339.dwg", "ED644-1340.dwg", "ED644-1341.dwg", "ED644-1342.dwg", "ED646-0991.dwg", "ED644-1901.dwg", "ED644-1902.dwg", "ED644-1903.dwg", "ED644-1904.dwg", "ED644-1905.dwg",
"ED644-1906.dwg", "ED644-1907.dwg", "ED644-1908.dwg","ED644-1910.dwg", "ED644-1911.dwg", "ED644-1912.dwg", "ED644-1913.dwg", "ED644-1914.dwg", "ED644-1915.dwg", "ED644-1916.dwg", "ED644-1917.dwg", "ED644-1918.dwg", "ED644-1919.dwg", "ED644-1920.dwg", "ED644-1921.dwg", "ED644-1922.dwg",
"ED644-1923.dwg", "ED644-1924.dwg", "ED644-1925.dwg", "ED644-1926.dwg","ED644-1927.dwg", "ED644-1928.dwg", "ED644-1929.dwg", "ED644-1930.dwg", "ED644-1931.dwg", "ED644-1932.dwg", "ED644-1933.dwg", "ED644-1934.dwg", "ED644-1935.dwg", "ED644-1936.dwg", "ED644-1937.dwg", "ED644-1938.dwg",
"ED644-1939.dwg", "ED644-1138.dwg", "ED644-1139.dwg", "ED644-1140.dwg","ED644-1141.dwg", "ED644-1142.dwg", "ED644-1143.dwg", "ED644-1144.dwg", "ED644-1145.dwg", "ED644-1146.dwg", "ED644-1147.dwg", "ED644-1148.dwg", "ED620-014U.dwg", "ED644-1097.dwg", "ED644-1098.dwg", "ED644-0501.dwg",
"ED644-0501G.dwg", "ED644-0502.dwg", "ED644-0502G.dwg", "ED644-0503.dwg","ED644-0504.dwg"

            };

                // PDF printer payload, split by destination: the first list goes to
                // IxdeRoPDFWriter, the second to its Driver subfolder, the third to Driver\X64.
                // The three lengths also count in the progress-bar total.
                string[] custpdffiles = { "Converter.exe", "CPWriter2.exe", "custmon32i.dll", "custmon64i.dll", "custmoni.dll", "PDFWrite.rsp", "pdfwriter.exe", "pdfwriter32.exe", "pdfwriter64.exe", "Preferences.exe", "Readme.htm", "Setup.exe", "Setup.inf", "SETUP.INI", "unInstpw.exe", "unInstpw64.exe", "cutepdfwriter.ico" };
                // These driver files go into the Driver subfolder through copyCUSTPDFW1. Like the
                // other two payload lists, they stay filled unless a printer with the required
                // paper sizes is already installed.
                string[] custpdffiles1 = { "CUSTPDFW.PPD", "CUSTPDFW.SPD", "FONTS.MFM", "ICONLIB.DLL", "PS5UI.DLL", "PSCRIPT.DRV", "PSCRIPT.HLP", "PSCRIPT.INI", "PSCRIPT.NTF", "PSCRIPT5.DLL", "PSMON.DLL", "TESTPS.TXT" };
                // These four names repeat entries of the Driver list. They are written through
                // copyCUSTPDFW2 into Driver\X64, so that folder gets its own files under the same
                // names.
                string[] custpdffiles2 = { "PS5UI.DLL", "PSCRIPT.HLP", "PSCRIPT.NTF", "PSCRIPT5.DLL" };
                // The flag is cleared on every call. It is set again only at the end, just before
                // the payload's Setup.exe is started.
                Vars.cutepdfistalled = false;
                // There are three outcomes. If no printer is found, all three payload lists are
                // kept. If a printer with the required paper sizes is found, the lists are emptied
                // and no payload is copied. If a printer lacks those sizes, its uninstaller is
                // started and the lists are kept, so a fresh payload is copied later when the
                // printer is no longer detected.
                if (IsIxdeRoPDFPrinterInstalled() == false)
                {
                    LogBL.WriteLog("IxdeRo PDF Writer not found, installing latest version ...");
                }
                else
                {
                    LogBL.WriteLog("IxdeRo PDF Writer found..");
                    // The result of GetPrinterNamesAndPaperSize is the only test that decides
                    // whether an installed printer is kept or replaced. Only a true result skips
                    // the payload.
                    if (GetPrinterNamesAndPaperSize() == true)
                    {
                        LogBL.WriteLog("IxdeRo PDF Writer found and required paper sizes found..");
                        // Emptying the lists, rather than skipping them, also shrinks the progress
                        // denominator. Say Files holds 400 names and the full payload is 33 files:
                        // the shared loop ends at 400 × 100 / 433, about 92. With the lists
                        // emptied, the bar reaches exactly 100 at the last shared file.
                        custpdffiles = new string[] { };
                        custpdffiles1 = new string[] { };
                        custpdffiles2 = new string[] { };
                    }
                    else
                    {
                        LogBL.WriteLog("IxdeRo PDF Writer found and required paper sizes not found. Uninstalling..");
                        string keyName = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\IxdeRo PDF Writer";
                        // The uninstall command is read from the printer's machine-wide uninstall
                        // entry. The lookup itself, and what it returns when the value is absent,
                        // is left to RFunct.ReadValue.
                        string uninst = RFunct.ReadValue(Registry.LocalMachine, keyName, "UninstallString");
                        var processInfo3 = new ProcessStartInfo();
                        processInfo3.UseShellExecute = false;
                        // The working directory is this process's current directory, not the
                        // uninstaller's own folder.
                        processInfo3.WorkingDirectory = Environment.CurrentDirectory;
                        processInfo3.FileName = uninst.Replace("/uninstall", string.Empty);
                        processInfo3.Arguments = "/uninstall /s";
                        var startInfo4 = processInfo3;
                        try
                        {
                            // Process.Start returns once the uninstaller has started and does not
                            // wait for it to finish, so the extraction below runs while it works.
                            // A start failure only shows the exception message, and the install
                            // carries on with the payload lists still filled.
                            Process.Start(startInfo4);
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message);
                        }
                    }
                }

                string[] arxfiles = { "IxdeRoEL_CBATTE.lsp", "IxdeRo_BAtte_V4-22-01.lsp", "IxdeRoBATTE_v10.scr", "IxdeRoBATTE_v11.lsp", "IxdeRoBATTEUI.dll", "PlotSettingsDto.dll", "DemoApplication.exe", "DocumentFormat.OpenXml.dll", "EPPlus.dll", "EPPlus.Interfaces.dll", "EPPlus.System.Drawing.dll", "ExcelUtility.dll", "FilterDataGrid.dll" };
                // The executing assembly is passed to every readRes and readResDest call in this
                // method. All extracted files therefore come from resources embedded in the
                // running program, never from disk.
                Assembly assembly = Assembly.GetExecutingAssembly();
                string[] resoursname_list = assembly.GetManifestResourceNames();
                // Each checked product adds one entry below. After the product loop, the list is
                // written to the <vvsfilename>.in file in the install folder.
                ArrayList masterlistsoftware = new ArrayList();
                // The counter starts at 1, so the first extracted file already moves the bar. It
                // is raised once per file, after that file's bar update has been started.
                int j = 1;

                // For each shared name, the loop extracts the file, shows the name on the label,
                // logs it, appends its full path to the rich text box and moves the bar. The bar
                // covers only this loop and the PDF payload loops, not the product passes.
                foreach (string name in Files)
                {
                    // readRes is given only the folder. Later copies expect each file to arrive
                    // there under its resource name, as IxdeRopath\name.
                    readRes(name, Vars.IxdeRopath.ToString(), assembly);
                    var t2 = new Thread(() => UpdateProgress(uiprogress.lbl_Progress, "Kopiera filer: " + name + "..."));
                    t2.Start();
                    LogBL.WriteLog("Kopiera filer: " + Vars.IxdeRopath.ToString() + "\\" + name + "...");
                    // Wrapping the joined path in FileInfo and reading FullName turns it into an
                    // absolute, normalised path for the text box.
                    AppendToRichTextBox(uiprogress.richtbk_Progress, "Kopiera filer: " + (new FileInfo(Vars.IxdeRopath.ToString() + "\\" + name).FullName));

                    // The bar value is the share of files done out of Files plus the three payload
                    // lists. With 400 names in Files and the full payload of 17 + 12 + 4 = 33
                    // files, the first file gives 1 × 100 / 433, about 0.23. The last shared file
                    // gives 400 × 100 / 433, about 92.4.
                    var t = new Thread(() => SetProgressBarValue(uiprogress.progressBar1, ((j * 100.0) / (Files.Length + custpdffiles.Length + custpdffiles1.Length + custpdffiles2.Length)) * 1.0));
                    t.Start();
                    j++;
                    var t1 = new Thread(() => UpdateProgressLayout(uiprogress));
                }
                var t3 = new Thread(() => UpdateProgress(uiprogress.lbl_Progress, "Kopiera filer: PeldeNia.exe..."));
                t3.Start();
                // This note is appended once, after every shared file has been extracted and
                // before any product-specific work begins.
                AppendToRichTextBox(uiprogress.richtbk_Progress, "Kopiera filer färdig");
                // Each checked product adds one entry: element 1, element 0 and element 2 of its
                // array, joined with "$". An array {"A", "B", "C"} gives "B$A$C". Entries follow
                // the order of Vars.checkedIndex.
                foreach (int ind in Vars.checkedIndex)
                {                   
                        string[] sArray = (string[])Vars.acadList[ind];
                        masterlistsoftware.Add(sArray[1] + "$" + sArray[0] + "$" + sArray[2]);                 
                }
                // This is the main pass. Each checked product gets its own extraction, loader and
                // file copies, in the order of Vars.checkedIndex. Element 1 of its array is used
                // as the product folder. Element 2 is a key string whose lower-cased text is
                // searched for product, release and wow6432node tokens. An exception here leaves
                // earlier products installed and ends the whole method with false.
                foreach (int ind in Vars.checkedIndex)
                {
                    string[] sArray = (string[])Vars.acadList[ind];
                    string[] filelist1 = filelist;
                    // doInstall runs with the product folder and key string before any branch
                    // work. The log and text-box entries after it report the search path as added,
                    // whichever branch follows.
                    regfun.doInstall(sArray[1], sArray[2]);
                    // Each branch sets this to the name of the product's own startup LISP file.
                    // That file then gets a load line for the generated loader.
                    string autocadlspname = string.Empty;
                    LogBL.WriteLog("Search Path added ");
                    AppendToRichTextBox(uiprogress.richtbk_Progress, "Search Path added ");
                    // Branches are tried in order, "autocad", "zwcad", "bricscad" and "progecad",
                    // and the first match wins. A key matching none of them skips all branch work
                    // but still goes through the shared config, copy and print steps after the
                    // branches.
                    if (sArray[2].ToLower().Contains("autocad"))
                    {
                        LogBL.WriteLog("autocad ");
                        // isProgeCAD is a class field that every branch sets. After the loop it
                        // holds the value for the last product that matched a branch.
                        isProgeCAD = false;
                        // Release tokens are tested as substrings in this order: r18.2, r19.0,
                        // r19.1, r20 or r21, r22, r23, r24. Where tokens overlap, the more
                        // specific one is tested first. A key with none of these tokens leaves the
                        // LISP name empty, and no arx is extracted in this chain.
                        if (sArray[2].ToLower().Contains("r18.2"))
                        {
                            LogBL.WriteLog("r18.2 ");
                            autocadlspname = "acad2012doc.lsp";
                            // This bitness rule is used throughout. The 64-bit build is chosen
                            // only when the OS is 64-bit and the key has no wow6432node part. A
                            // key under wow6432node gets the 32-bit build even on a 64-bit system.
                            // Each generated loader later tests for the file chosen by the same
                            // rule.
                            if (Vars.Is64BitOperatingSystem == true && !sArray[2].ToLower().Contains("wow6432node"))
                            {
                                LogBL.WriteLog("Is64BitOperatingSystem ");
                                // readRes writes under the resource name into the folder. That
                                // gives the same path the readResDest calls in the other release
                                // arms pass explicitly.
                                readRes(Vars.vvsfilename + "64.arx", Vars.IxdeRopath.ToString(), assembly);
                                LogBL.WriteLog("Copied " + Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "64.arx");
                            }
                            else
                            {
                                LogBL.WriteLog("x86 ");
                                readRes(Vars.vvsfilename + "32.arx", Vars.IxdeRopath.ToString(), assembly);
                                LogBL.WriteLog("Copied " + Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "32.arx");
                            }
                        }
                        else if (sArray[2].ToLower().Contains("r19.0"))
                        {
                            // r19.0 maps to acad2013.lsp here, and r19.1 maps to acad2014.lsp
                            // below. Both take their arx from the plain readResDest resources, the
                            // same way on both bitness paths.
                            autocadlspname = "acad2013.lsp";
                            if (Vars.Is64BitOperatingSystem == true && !sArray[2].ToLower().Contains("wow6432node"))
                            {
                                readResDest(Vars.vvsfilename + "64.arx", Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "64.arx", assembly);
                                LogBL.WriteLog("Copied " + Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "64.arx");
                            }
                            else
                            {
                                readResDest(Vars.vvsfilename + "32.arx", Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "32.arx", assembly);
                                LogBL.WriteLog("Copied " + Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "32.arx");
                            }
                        }
                        else if (sArray[2].ToLower().Contains("r19.1"))
                        {
                            autocadlspname = "acad2014.lsp";
                            if (Vars.Is64BitOperatingSystem == true && !sArray[2].ToLower().Contains("wow6432node"))
                            {
                                readResDest(Vars.vvsfilename + "64.arx", Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "64.arx", assembly);
                                LogBL.WriteLog("Copied " + Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "64.arx");
                            }
                            else
                            {
                                readResDest(Vars.vvsfilename + "32.arx", Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "32.arx", assembly);
                                LogBL.WriteLog("Copied " + Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "32.arx");
                            }
                        }
                        else if (sArray[2].ToLower().Contains("r20")||sArray[2].ToLower().Contains("r21"))
                        {
                            // "r20.1" also contains "r20", so it is tested first. A key with r20.1
                            // gets acad2016.lsp, a key with r21 gets acad2017.lsp, and any other
                            // r20 key gets acad2015.lsp.
                            if (sArray[2].ToLower().Contains("r20.1"))
                                autocadlspname = "acad2016.lsp";
                            else if (sArray[2].ToLower().Contains("r21"))
                                autocadlspname = "acad2017.lsp";
                            else if (sArray[2].ToLower().Contains("r20"))
                                autocadlspname = "acad2015.lsp";

                            if (Vars.Is64BitOperatingSystem == true && !sArray[2].ToLower().Contains("wow6432node"))
                            {
                                // r21 takes the AC2017 resource builds and r20 the AC2015 ones,
                                // for both the arx and eiutility.dll. eiutility.dll goes to the
                                // same install-folder path for every product. This product's
                                // folder receives its copy later in the same pass, so each product
                                // ends up with the variant chosen here.
                                if (sArray[2].ToLower().Contains("r21"))
                                {
                                    readResDestAC2017(Vars.vvsfilename + "64.arx", Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "64.arx", assembly);
                                    readResDestAC2017("eiutility.dll", Vars.IxdeRopath.ToString() + "\\eiutility.dll", assembly);
                                }
                                else
                                {
                                    readResDestAC2015(Vars.vvsfilename + "64.arx", Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "64.arx", assembly);
                                    readResDestAC2015("eiutility.dll", Vars.IxdeRopath.ToString() + "\\eiutility.dll", assembly);
                                }
                                LogBL.WriteLog("Copied " + Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "64.arx");
                            }
                            else
                            {
                                if(sArray[2].ToLower().Contains("r21"))
                                {
                                    readResDestAC2017(Vars.vvsfilename + "32.arx", Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "32.arx", assembly);
                                    readResDestAC2017("eiutility.dll", Vars.IxdeRopath.ToString() + "\\eiutility.dll", assembly);
                                }
                                else
                                {
                                    readResDestAC2015(Vars.vvsfilename + "32.arx", Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "32.arx", assembly);
                                    readResDestAC2015("eiutility.dll", Vars.IxdeRopath.ToString() + "\\eiutility.dll", assembly);
                                } 
                                LogBL.WriteLog("Copied " + Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "32.arx");
                            }
                        }
                        else if (sArray[2].ToLower().Contains("r22"))
                        {
                            // r22 pairs the AC2018 arx with the AC2017 eiutility.dll on both
                            // bitness paths. It uses acad2018.lsp as the startup file.
                            autocadlspname = "acad2018.lsp";
                            if (Vars.Is64BitOperatingSystem == true && !sArray[2].ToLower().Contains("wow6432node"))
                            {
                                readResDestAC2018(Vars.vvsfilename + "64.arx", Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "64.arx", assembly);
                                readResDestAC2017("eiutility.dll", Vars.IxdeRopath.ToString() + "\\eiutility.dll", assembly);
                                LogBL.WriteLog("Copied " + Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "64.arx");
                            }
                            else
                            {
                                readResDestAC2018(Vars.vvsfilename + "32.arx", Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "32.arx", assembly);
                                readResDestAC2017("eiutility.dll", Vars.IxdeRopath.ToString() + "\\eiutility.dll", assembly);
                                LogBL.WriteLog("Copied " + Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "32.arx");
                            }
                        }
                        else if (sArray[2].ToLower().Contains("r23"))
                        {
                            // Only r23.1 gets acad2020.lsp together with the acad.exe.config edit
                            // below. Any other r23 key gets acad2019.lsp and leaves the config
                            // unchanged.
                            if (sArray[2].ToLower().Contains("r23.1"))
                            {
                                autocadlspname = "acad2020.lsp";
                                // The host's config file is expected in the product folder.
                                // XmlDocument.Load throws when the file cannot be read, and that
                                // ends the whole install with false through the outer catch.
                                FileInfo fileaconfig = new FileInfo(sArray[1] + "\\acad.exe.config");
                                XmlDocument vconfigDoc = new XmlDocument();
                                vconfigDoc.Load(fileaconfig.FullName);

                                // GetElementsByTagName searches the whole document. Only the first
                                // startup element it returns is checked, removed and replaced.
                                XmlNodeList nodeLists = vconfigDoc.GetElementsByTagName("startup");
                                // isfound means the startup element has to be rewritten. It stays
                                // false only when an existing element passes every check below.
                                bool isfound = false;
                                if (nodeLists.Count > 0)
                                {
                                    // A legacy-activation attribute with any value other than
                                    // "true", compared without case, marks the element for
                                    // rewriting. An absent attribute does not mark it in this
                                    // check.
                                    XmlAttribute atrcaddlegacy = nodeLists[0].Attributes["useLegacyV2RuntimeActivationPolicy"];
                                    if (atrcaddlegacy != null)
                                    {
                                        if (atrcaddlegacy.Value.ToLower() != "true")
                                        {
                                            isfound = true;
                                        }
                                    }
                                    // The XmlNodeList indexer yields null when the element has no
                                    // child. So an empty startup element, or one whose first child
                                    // is not supportedRuntime, is marked for rewriting.
                                    if (nodeLists[0].ChildNodes[0] != null && nodeLists[0].ChildNodes[0].Name.ToLower() == "supportedruntime")
                                    {
                                        XmlAttribute subnode = nodeLists[0].Attributes["version"];
                                        if (subnode != null)
                                        {
                                            if (subnode.Value.ToLower() != "v4.0")
                                            {                                                   
                                                isfound = true;
                                            }
                                        }
                                    }
                                    else
                                    {                                           
                                        isfound = true;
                                    }
                                    // Removal happens only for an existing element that was
                                    // marked. Insertion, further down, happens whenever isfound is
                                    // set, including when no startup element existed.
                                    if (isfound == true)
                                    {                                    
                                      XmlNodeList nodeList5 = vconfigDoc.GetElementsByTagName("configuration");
                                        // The old startup element is removed from the first
                                        // configuration element before the new one is put in
                                        // front, so the file never ends up with two of them.
                                        nodeList5[0].RemoveChild(nodeLists[0]);
                                    }
                                }
                                else
                                {
                                    // When the file has no startup element at all, one is always
                                    // inserted.
                                    isfound = true;
                                }
                                if (isfound == true)
                                {
                                    // The first configuration element is the one edited. A file
                                    // without one makes the indexer yield null here, and the
                                    // resulting exception ends the install with false.
                                    XmlNodeList nodeList = vconfigDoc.GetElementsByTagName("configuration");
                                    string xmlconfigvalue = nodeList[0].InnerXml;
                                    // The new element is put in front of the existing content by
                                    // rebuilding InnerXml. For content "<x/>", the result is the
                                    // startup element, carrying its supportedRuntime v4.0 child,
                                    // followed by "<x/>".
                                    nodeList[0].InnerXml = "<startup useLegacyV2RuntimeActivationPolicy=\"true\"><supportedRuntime version=\"v4.0\"/></startup>" + xmlconfigvalue;
                                    // The document is saved over the same file, so the edit takes
                                    // effect the next time the host starts.
                                    vconfigDoc.Save(fileaconfig.FullName);
                                }
                            }
                            else
                                autocadlspname = "acad2019.lsp";
                            // On the 64-bit path, r23.1 takes the AC2020 arx and any other r23 key
                            // takes the AC2019 one. The 32-bit path always takes AC2019.
                            // eiutility.dll comes from the AC2017 resources in every case.
                            if (Vars.Is64BitOperatingSystem == true && !sArray[2].ToLower().Contains("wow6432node"))
                            {
                                if (sArray[2].ToLower().Contains("r23.1"))
                                    readResDestAC2020(Vars.vvsfilename + "64.arx", Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "64.arx", assembly);
                                else
                                    readResDestAC2019(Vars.vvsfilename + "64.arx", Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "64.arx", assembly);
                                readResDestAC2017("eiutility.dll", Vars.IxdeRopath.ToString() + "\\eiutility.dll", assembly);
                                LogBL.WriteLog("Copied " + Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "64.arx");
                            }
                            else
                            {
                                readResDestAC2019(Vars.vvsfilename + "32.arx", Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "32.arx", assembly);
                                readResDestAC2017("eiutility.dll", Vars.IxdeRopath.ToString() + "\\eiutility.dll", assembly);
                                LogBL.WriteLog("Copied " + Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "32.arx");
                            }
                        }
                        else if (sArray[2].ToLower().Contains("r24"))
                        {
                            if(sArray[2].ToLower().Contains("r24"))
                            {
                                // The r24 minor token picks the LISP file: r24.1 gives
                                // acad2022.lsp, r24.2 gives acad2023.lsp, r24.3 gives
                                // acad2024.lsp, and any other r24 key gives acad2021.lsp.
                                if (sArray[2].ToLower().Contains("r24.1"))
                                {
                                    autocadlspname = "acad2022.lsp";                                   
                                }
                                else if (sArray[2].ToLower().Contains("r24.2"))
                                {
                                    autocadlspname = "acad2023.lsp";
                                }
                                else if (sArray[2].ToLower().Contains("r24.3"))
                                {
                                    autocadlspname = "acad2024.lsp";
                                }
                                else
                                {
                                    autocadlspname= "acad2021.lsp";
                                }
                                // Unlike r23, every r24 key gets the acad.exe.config check and
                                // rewrite.
                                FileInfo fileaconfig = new FileInfo(sArray[1] + "\\acad.exe.config");
                                XmlDocument vconfigDoc = new XmlDocument();
                                vconfigDoc.Load(fileaconfig.FullName);

                                // From here to the save, the r24 config edit repeats the r23.1
                                // steps one for one, with the same marking rules, removal and
                                // insertion.
                                XmlNodeList nodeLists = vconfigDoc.GetElementsByTagName("startup");
                                bool isfound = false;
                                if (nodeLists.Count > 0)
                                {
                                    XmlAttribute atrcaddlegacy = nodeLists[0].Attributes["useLegacyV2RuntimeActivationPolicy"];
                                    if (atrcaddlegacy != null)
                                    {
                                        if (atrcaddlegacy.Value.ToLower() != "true")
                                        {
                                            isfound = true;

                                        }
                                    }
                                    if (nodeLists[0].ChildNodes[0] != null && nodeLists[0].ChildNodes[0].Name.ToLower() == "supportedruntime")
                                    {
                                        XmlAttribute subnode = nodeLists[0].Attributes["version"];
                                        if (subnode != null)
                                        {
                                            if (subnode.Value.ToLower() != "v4.0")
                                            {
                                                isfound = true;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        isfound = true;
                                    }
                                    if (isfound == true)
                                    {
                                        XmlNodeList nodeList5 = vconfigDoc.GetElementsByTagName("configuration");
                                        nodeList5[0].RemoveChild(nodeLists[0]);
                                    }
                                }
                                else
                                {
                                    isfound = true;
                                }
                                if (isfound == true)
                                {
                                    XmlNodeList nodeList = vconfigDoc.GetElementsByTagName("configuration");
                                    string xmlconfigvalue = nodeList[0].InnerXml;
                                    nodeList[0].InnerXml = "<startup useLegacyV2RuntimeActivationPolicy=\"true\"><supportedRuntime version=\"v4.0\"/></startup>" + xmlconfigvalue;
                                    vconfigDoc.Save(fileaconfig.FullName);
                                }
                            }
                            // For every r24 key, the arx comes from the AC2021 resources and
                            // eiutility.dll from the AC2017 ones, whichever minor release matched
                            // above.
                            readResDestAC2021(Vars.vvsfilename + "64.arx", Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "64.arx", assembly);
                            readResDestAC2017("eiutility.dll", Vars.IxdeRopath.ToString() + "\\eiutility.dll", assembly);
                            LogBL.WriteLog("Copied " + Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "64.arx");
                        }
                        // The plot-config resources are saved under new names in the install
                        // folder. The print-config step later copies any install-folder file whose
                        // name matches an entry of Vars.PrintConfigFiles, so those entries have to
                        // use these names. This runs for every key containing "autocad", whatever
                        // its release.
                        readResDestAC2015("DWG To PDF ACAD.pc3", Vars.IxdeRopath.ToString() + "\\IxdeRo DWG To MEGA PDF ACAD.pc3", assembly);
                        readResDestAC2015("DWG To PDF ACAD.pmp", Vars.IxdeRopath.ToString() + "\\IxdeRo DWG To MEGA PDF ACAD.pmp", assembly);
                        readResDestAC2015("WPFControlsEL.dll", Vars.IxdeRopath.ToString() + "\\WPFControlsEL.dll", assembly);
                        // The status helper build follows the release. Any r20 key, r20.1
                        // included, takes AC2015, r24.2 takes AC2023, and every other release
                        // takes the AC2017 build. The helper is moved into the product folder near
                        // the end of this pass.
                        if (sArray[2].ToLower().Contains("r20"))
                            readResDestAC2015("IxdeRoELgetApplicationStatus.dll", Vars.IxdeRopath.ToString() + "\\IxdeRoELgetApplicationStatus.dll", assembly);
                        else if (sArray[2].ToLower().Contains("r24.2"))
                            readResDestAC2023("IxdeRoELgetApplicationStatus.dll", Vars.IxdeRopath.ToString() + "\\IxdeRoELgetApplicationStatus.dll", assembly);
                        else
                            readResDestAC2017("IxdeRoELgetApplicationStatus.dll", Vars.IxdeRopath.ToString() + "\\IxdeRoELgetApplicationStatus.dll", assembly);
                        // The managed IFC module is extracted into the install folder here. Later
                        // in the pass it is copied into the product folder and then deleted from
                        // the install folder.
                        readResDestifcxbim("IxdeRoELIFCarxMgd.dll", Vars.IxdeRopath.ToString() + "\\IxdeRoELIFCarxMgd.dll", assembly);
                        AppendToRichTextBox(uiprogress.richtbk_Progress, "Extracting arx files ");
                        string autolspfile = string.Empty;
                        bool IsAutocadlspUpdationRequired = false;
                        StringBuilder autolspStringbuilder = new StringBuilder();
                        // The startup LISP file lives in the product's Support subfolder, for
                        // example <folder>\Support\acad2023.lsp for an r24.2 key.
                        FileInfo autolspfileinfo = new FileInfo(sArray[1] + "\\Support\\" + autocadlspname);
                        try
                        {
                            // A file that does not exist yet is created holding only "(princ)" in
                            // UTF-8, so the read below always has text to read. Any create or read
                            // failure is only logged and leaves autolspfile empty.
                            if (autolspfileinfo.Exists == false)
                            {
                               File.WriteAllText(autolspfileinfo.FullName, "(princ)", Encoding.UTF8);
                            }
                            // FileMode.Open requires the file to exist. The create step above
                            // makes sure it does before the text is read.
                            using (FileStream fsa = new FileStream(autolspfileinfo.FullName, FileMode.Open))
                            {
                                using (StreamReader sra = new StreamReader(fsa))
                                {
                                    autolspfile = sra.ReadToEnd();
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            LogBL.WriteLog(ex.Message + " " + ex.StackTrace + " create/read " + autolspfileinfo.FullName);
                        }
                        // The install path gets a trailing separator and is written back to the
                        // shared Vars.IxdeRopath, so every later step and product sees that form.
                        // Paths built as IxdeRopath + "\\" + name then carry a doubled separator.
                        if (!Vars.IxdeRopath.ToString().EndsWith("\\"))
                        {
                            Vars.IxdeRopath = Vars.IxdeRopath.ToString() + "\\";
                        }
                        // Backslashes are doubled for use inside LISP string literals, then any
                        // run of four is folded back to two, so a path that already had a doubled
                        // separator is not escaped twice. C:\Ix\ becomes C:\\Ix\\. C:\Ix\\a first
                        // becomes C:\\Ix\\\\a and is then folded to C:\\Ix\\a.
                        string directorypathnew = Vars.IxdeRopath.ToString().Replace("\\", "\\\\");
                        directorypathnew = directorypathnew.Replace("\\\\\\\\", "\\\\");
                        // The loader is written in the install folder first and then copied into
                        // the product folder. The product-folder copy is the one the startup file
                        // loads.
                        FileInfo newfileinfoa = new FileInfo(Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "2_acad.lsp");
                        // FileMode.Create truncates any previous loader, so each install rewrites
                        // it whole. It is written with Encoding.Default, not the UTF-8 used for
                        // the placeholder startup files.
                        using (FileStream fsaa = new FileStream(newfileinfoa.FullName, FileMode.Create))
                        {
                            using (StreamWriter swa = new StreamWriter(fsaa, Encoding.Default))
                            {
                                // This is the loader's first guard. When the install marker is
                                // found on the search path but the UI.dll is not found, the status
                                // environment values are set to "0", a reason is stored and an
                                // alert is shown. The UI.dll path is the escaped product folder
                                // followed directly by the file name.
                                swa.WriteLine("(if (and (findfile \"IxdeRoEL.install\") (not (findfile \"" + sArray[1].Replace("\\", "\\\\") + Vars.vvsfilename + "UI.dll\")))");
                                swa.WriteLine("(progn");
                                swa.WriteLine("(setenv \"el_ui_loaded\" \"0\")");
                                swa.WriteLine("(setenv \"el_validation_loaded\" \"0\")");
                                swa.WriteLine("(setenv \"el_validation_failed_reason\" \"ixderoelui.dll missing\")");
                                swa.WriteLine("(setenv \"el_searchpath_loaded\" \"0\")");
                                swa.WriteLine("(alert (strcat \"IxdeRo EL har sluta fungera korrekt\" \"\n\n" + sArray[1].Replace("\\", "\\\\") + "\\\\" + Vars.vvsfilename + "UI.dll fil är raderad.\" \"\n\nInstruktion för att reparera IxdeRo EL installationen.\" \"\n\nSäng IxdeRo EL och CAD program.\" \"\nStarta IxdeRo EL Verktyg.\" \"\nReparationsprocessen kommer att startas automatiskt.\")))");
                                // The second guard tests for the arx picked by the bitness rule in
                                // the install folder. If the arx is absent, the status values and
                                // reason are set and an alert is shown. Otherwise the startup
                                // block written after it runs.
                                if (Vars.Is64BitOperatingSystem == true && !sArray[2].ToLower().Contains("wow6432node"))
                                    swa.WriteLine("(if (and (findfile \"IxdeRoEL.install\") (not (findfile \"" + Vars.IxdeRopath.Replace("\\", "\\\\") + Vars.vvsfilename + "64.arx\")))");
                                else
                                    swa.WriteLine("(if (and (findfile \"IxdeRoEL.install\") (not (findfile \"" + Vars.IxdeRopath.Replace("\\", "\\\\") + Vars.vvsfilename + "32.arx\")))");
                                swa.WriteLine("(progn");
                                swa.WriteLine("(setenv \"el_arx_loaded\" \"0\")");
                                swa.WriteLine("(setenv \"el_ui_loaded\" \"0\")");
                                swa.WriteLine("(setenv \"el_validation_loaded\" \"0\")");
                                swa.WriteLine("(setenv \"el_validation_failed_reason\" \"ixderoel.arx missing\")");
                                swa.WriteLine("(setenv \"el_searchpath_loaded\" \"0\")");
                                // The alert names the same 64 or 32 arx as the guard above, chosen
                                // by the same bitness test, so the message matches the file that
                                // was looked for.
                                if (Vars.Is64BitOperatingSystem == true && !sArray[2].ToLower().Contains("wow6432node"))
                                    swa.WriteLine("(alert (strcat \"IxdeRo EL har sluta fungera korrekt\" \"\n\n" + Vars.IxdeRopath.Replace("\\", "\\\\") + Vars.vvsfilename + "64.arx fil är raderad.\" \"\n\nInstruktion för att reparera IxdeRo EL installationen.\" \"\n\nSäng IxdeRo EL och CAD program.\" \"\nStarta IxdeRo EL Verktyg.\" \"\nReparationsprocessen kommer att startas automatiskt.\")))");
                                else
                                    swa.WriteLine("(alert (strcat \"IxdeRo EL har sluta fungera korrekt\" \"\n\n" + Vars.IxdeRopath.Replace("\\", "\\\\") + Vars.vvsfilename + "32.arx fil är raderad.\" \"\n\nInstruktion för att reparera IxdeRo EL installationen.\" \"\n\nSäng IxdeRo EL och CAD program.\" \"\nStarta IxdeRo EL Verktyg.\" \"\nReparationsprocessen kommer att startas automatiskt.\")))");
                                swa.WriteLine("(progn");
                                // Every start first unloads the older "eld" menu group, if it is
                                // loaded, before anything else in the block.
                                swa.WriteLine("        (setq oldmnuloaded (menugroup \"eld\")) (if oldmnuloaded (command \"_menuunload\" \"eld\")) ");
                                // This is a one-time step. When the unload script exists in the
                                // install folder and its .done marker does not, "eld2" is unloaded
                                // and the marker file is created holding "(princ)", so later
                                // starts skip this block.
                                swa.WriteLine(" (if (and (findfile \"" + directorypathnew + Vars.vvsfilename + "_menuunload.lsp\") (not (findfile \"" + directorypathnew + Vars.vvsfilename + "_menuunload.done\")))");
                                swa.WriteLine("   (progn");
                                swa.WriteLine("        (if (menugroup \"eld2\") (command \"_menuunload\" \"eld2\"))");
                                swa.WriteLine("        (setq unloadfile (open \"" + directorypathnew + Vars.vvsfilename + "_menuunload.done\" \"w\"))");
                                swa.WriteLine("        (write-line \"(princ)\" unloadfile)");
                                swa.WriteLine("        (close unloadfile)");
                                swa.WriteLine("    )");
                                swa.WriteLine("  )");
                                // (ver) holds the release year at characters 13 to 16. For the
                                // listed years the install folder is added to TRUSTEDPATHS, so the
                                // loader's files load without trusted-location prompts. A new
                                // release year has to be added to this list.
                                swa.WriteLine(" (if (or (= (substr (ver) 13 4) \"2014\") (= (substr (ver) 13 4) \"2015\") (= (substr (ver) 13 4) \"2016\") (= (substr (ver) 13 4) \"2017\") (= (substr (ver) 13 4) \"2018\") (= (substr (ver) 13 4) \"2019\") (= (substr (ver) 13 4) \"2020\") (= (substr (ver) 13 4) \"2021\") (= (substr (ver) 13 4) \"2022\") (= (substr (ver) 13 4) \"2023\") (= (substr (ver) 13 4) \"2024\")) " + TrustInstallFolder(directorypathnew) + ") ");
                                // The menu block is keyed on whether "eld2" is already loaded. Its
                                // two arms follow.
                                swa.WriteLine("(setq loaded (menugroup \"eld2\"))");
                                swa.WriteLine("(if (= loaded nil)");
                                // When "eld2" is not loaded, the .mnu is loaded if both it and the
                                // UI.dll are found. Otherwise "eld2" is unloaded if the UI.dll or
                                // the .cuix file is not found.
                                swa.WriteLine("(if (and (findfile \"" + sArray[1].Replace("\\", "\\\\") + Vars.vvsfilename + "UI.dll\") (findfile \"" + directorypathnew + Vars.vvsfilename + ".mnu\")) (command \"_menuload\" \"" + directorypathnew + Vars.vvsfilename + ".mnu\") (if (or (= (findfile \"" + sArray[1].Replace("\\", "\\\\") + Vars.vvsfilename + "UI.dll\") nil) (= (findfile \"" + directorypathnew + Vars.vvsfilename + ".cuix\") nil)) (if (menugroup \"eld2\") (command \"_menuunload\" \"eld2\"))))");
                                // This is the else arm, for a menu group that is already loaded.
                                // It unloads "eld2" when the UI.dll or the .mnu is no longer
                                // found, so a removed file takes the menu away at the next start.
                                swa.WriteLine("(if (or (= (findfile \"" + sArray[1].Replace("\\", "\\\\") + Vars.vvsfilename + "UI.dll\") nil) (= (findfile \"" + directorypathnew + Vars.vvsfilename + ".mnu\") nil)) (if (menugroup \"eld2\") (command \"_menuunload\" \"eld2\"))))");
                                // When "eld2" is loaded and the query for its pop1 menu returns
                                // nil, that menu is inserted through menucmd, so the menu is shown
                                // again after each start.
                                swa.WriteLine("(if (menugroup \"eld2\") (if (= (menucmd \"eld2.pop1=?\") nil) (menucmd \"P6=+eld2.POP1\")))");
                                if (Vars.Is64BitOperatingSystem == true && !sArray[2].ToLower().Contains("wow6432node"))
                                {
                                    // The arx is loaded only when its name is not yet in the list
                                    // returned by (arx), so running the loader again does not load
                                    // it twice.
                                    swa.WriteLine("(if (= (member \"" + Vars.vvsfilename + "64.arx\" (arx)) nil)");
                                    // arxload runs only when both the UI.dll in the product folder
                                    // and the arx in the install folder are found.
                                    swa.WriteLine("(if (and (findfile \"" + sArray[1].Replace("\\", "\\\\") + Vars.vvsfilename + "UI.dll\") (findfile \"" + directorypathnew + Vars.vvsfilename + "64.arx\")) (arxload \"" + directorypathnew + Vars.vvsfilename + "64.arx\"))");
                                    swa.WriteLine(")");
                                }
                                else
                                {
                                    swa.WriteLine("(if (= (member \"" + Vars.vvsfilename + "32.arx\" (arx)) nil)");
                                    swa.WriteLine("(if (and (findfile \"" + sArray[1].Replace("\\", "\\\\") + Vars.vvsfilename + "UI.dll\") (findfile \"" + directorypathnew + Vars.vvsfilename + "32.arx\")) (arxload \"" + directorypathnew + Vars.vvsfilename + "32.arx\"))");
                                    swa.WriteLine(")");
                                }

                                // When the .chk file is present, ENEWINSTALL is set to "0" and the
                                // file is deleted. On later starts, with the file gone,
                                // ENEWINSTALL is set to "1".
                                swa.WriteLine("(if (findfile \"" + directorypathnew + Vars.vvsfilename + ".chk\")");
                                swa.WriteLine("(progn (setenv \"ENEWINSTALL\" \"0\") (command \"._del\" \"" + directorypathnew + Vars.vvsfilename + ".chk\"))");
                                swa.WriteLine("(setenv \"ENEWINSTALL\" \"1\")");
                                swa.WriteLine(")");
                                // The main .fas is loaded only when eldLispLoaded is still nil,
                                // the evalidlicense environment value is "TRUE", and both the
                                // UI.dll and the .fas are found.
                                swa.WriteLine("(if (and (= eldLispLoaded nil) (= (getenv \"evalidlicense\") \"TRUE\"))");
                                swa.WriteLine("(if (and (findfile \"" + sArray[1].Replace("\\", "\\\\") + Vars.vvsfilename + "UI.dll\") (findfile \"" + directorypathnew + Vars.vvsfilename + ".fas\")) (load \"" + directorypathnew + Vars.vvsfilename + ".fas\"))");
                                swa.WriteLine(")");
                                // The closing steps of the startup block set insunits and then set
                                // elstartuplisploaded to 1. The third line written into the
                                // startup file reads that value.
                                swa.WriteLine("(setvar \"insunits\" 4)");
                                swa.WriteLine("(setq elstartuplisploaded 1)");
                                swa.WriteLine(")");
                                swa.WriteLine(")");
                                swa.WriteLine(")");
                                // The environment value is given a default only when it is not set
                                // yet, so an existing value survives every start.
                                swa.WriteLine("(if (eq (getenv \"E-64680\") nil)(setenv \"E-64680\" \"E-64680----\"))");
                                // The status script is loaded whenever it is found on the search
                                // path. Its copy in the product folder is put there near the end
                                // of this pass.
                                swa.WriteLine("(if (findfile \"IxdeRoEL_getApplicationStatus.lsp\") (load \"IxdeRoEL_getApplicationStatus.lsp\"))");
                                // The BATTE script is loaded from the install folder, and its
                                // el_brxmgd_loadc function is called right after, only when the
                                // file is found.
                                swa.WriteLine("(if (findfile \"" + directorypathnew + "IxdeRoEL_CBATTE.lsp\") (progn (load \"" + directorypathnew + "IxdeRoEL_CBATTE.lsp\") (el_brxmgd_loadc)))");
                            }
                        }
                        // The product-folder copy is overwritten on every install, so it always
                        // matches the loader just written.
                        newfileinfoa.CopyTo(sArray[1] + "\\" + Vars.vvsfilename + "2_acad.lsp", true);
                        // Doubled escapes from earlier writes are folded before the search, so a
                        // load line stored with four backslashes still counts as present.
                        autolspfile = autolspfile.Replace("\\\\\\\\", "\\\\");
                        // The search lower-cases both sides and looks for the exact load form. The
                        // line written below contains that form, so a second install finds it and
                        // leaves the file alone; the load line is added only once.
                        if (!autolspfile.ToLower().Contains("(load \"" + sArray[1].Replace("\\", "\\\\").ToLower() + Vars.vvsfilename.ToLower() + "2_acad.lsp\")"))
                        {
                            // The startup file is recreated with three lines in front of the old
                            // text. The first sets elstartuplisploaded to 0. The second loads the
                            // loader if it is found. The third runs a menucmd chosen by
                            // elstartuplisploaded.
                            using (FileStream fsac = new FileStream(sArray[1] + "\\Support\\" + autocadlspname, FileMode.Create))
                            {
                                using (StreamWriter swac = new StreamWriter(fsac))
                                {
                                        swac.WriteLine("(setq elstartuplisploaded 0)");
                                        swac.WriteLine("(if (findfile \"" + sArray[1].Replace("\\", "\\\\") + Vars.vvsfilename + "2_acad.lsp\") (load \"" + sArray[1].Replace("\\", "\\\\") + Vars.vvsfilename + "2_acad.lsp\"))");
                                        swac.WriteLine("(if elstartuplisploaded (menucmd \"P1.7=\") (menucmd \"P1.7=~\"))");
                                    swac.Write(autolspfile);
                                }
                            }
                        }
                        // Older menu and cui files are cleared from the install folder.
                        // FileInfo.Delete does nothing when the file does not exist, so the
                        // unchecked first call does not throw.
                        FileInfo delmnu = new FileInfo(Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "_icad.mnu");                      
                        delmnu.Delete();
                        FileInfo delcui = new FileInfo(Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "_icad.cui");
                        if (delcui.Exists)
                            delcui.Delete();
                        FileInfo delmnuicon = new FileInfo(Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "_icon.mnu");
                        if (delmnuicon.Exists)
                            delmnuicon.Delete();
                        // The plain .cui is removed as well. The loader for this host names only
                        // the .mnu and .cuix menu files.
                        FileInfo delcuix = new FileInfo(Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + ".cui");
                        if (delcuix.Exists)
                            delcuix.Delete();
                        LogBL.WriteLog(sArray[1] + "\\Support\\" + autocadlspname + " Updated");
                        AppendToRichTextBox(uiprogress.richtbk_Progress, (new FileInfo(sArray[1] + "\\Support\\" + autocadlspname).FullName) + " Updated");
                    }
                    else if (sArray[2].ToLower().Contains("zwcad"))
                    {
                        LogBL.WriteLog("zwcad ");
                        isProgeCAD = false;                                                         
                        // Every key containing "zwcad" uses ZWCAD2015.lsp in the Support folder,
                        // whatever its release.
                        autocadlspname = "ZWCAD2015.lsp";

                            // This branch extracts only the 32 zrx, with no bitness test. The
                            // loader written below checks for and loads that same file.
                            readResDestZW(Vars.vvsfilename + "32.zrx", Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "32.zrx", assembly);
                            // eiutility.dll and the interop assembly come from the ZW resource
                            // set. The shared steps later copy the interop file into the product
                            // folder, because it then exists in the install folder.
                            readResDestZW("eiutility.dll", Vars.IxdeRopath.ToString() + "\\eiutility.dll", assembly);                        
                            readResDestZW("Interop.ZWCAD.dll", Vars.IxdeRopath.ToString() + "\\Interop.ZWCAD.dll", assembly);                       
                        AppendToRichTextBox(uiprogress.richtbk_Progress, "Extracting arx files ");
                        string zwcadlspfile = string.Empty;                       
                        StringBuilder zwcadlspStringbuilder = new StringBuilder();
                        // The startup file sits in the product's Support folder. It is created
                        // with "(princ)" when absent and read inside a try that only logs
                        // failures, as in the autocad branch.
                        FileInfo zwcadlspfileinfo = new FileInfo(sArray[1] + "\\Support\\" + autocadlspname);
                        try
                        {
                            if (zwcadlspfileinfo.Exists == false)
                            {
                               File.WriteAllText(zwcadlspfileinfo.FullName, "(princ)", Encoding.UTF8);
                            }
                            using (FileStream fsa = new FileStream(zwcadlspfileinfo.FullName, FileMode.Open))
                            {
                                using (StreamReader sra = new StreamReader(fsa))
                                {
                                    zwcadlspfile = sra.ReadToEnd();
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            LogBL.WriteLog(ex.Message + " " + ex.StackTrace + " create/read " + zwcadlspfileinfo.FullName);
                        }
                        if (!Vars.IxdeRopath.ToString().EndsWith("\\"))
                        {
                            Vars.IxdeRopath = Vars.IxdeRopath.ToString() + "\\";
                        }
                        string directorypathnew = Vars.IxdeRopath.ToString().Replace("\\", "\\\\");
                        directorypathnew = directorypathnew.Replace("\\\\\\\\", "\\\\");
                        FileInfo newfileinfoa = new FileInfo(Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "_zcad.lsp");
                        // CreateText opens a UTF-8 writer that replaces any earlier loader. The
                        // writer is closed explicitly further down, not by a using block.
                        StreamWriter swa = newfileinfoa.CreateText();
                        
                        // This loader has no UI.dll or binary guards and shows no alerts. It
                        // starts straight with the same menu unload steps as the autocad loader.
                        swa.WriteLine("        (setq oldmnuloaded (menugroup \"eld\")) (if oldmnuloaded (command \"_menuunload\" \"eld\")) ");
                        swa.WriteLine(" (if (and (findfile \"" + directorypathnew + Vars.vvsfilename + "_menuunload.lsp\") (not (findfile \"" + directorypathnew + Vars.vvsfilename + "_menuunload.done\")))");
                        swa.WriteLine("   (progn");
                        swa.WriteLine("        (if (menugroup \"eld2\") (command \"_menuunload\" \"eld2\"))");
                        swa.WriteLine("        (setq unloadfile (open \"" + directorypathnew + Vars.vvsfilename + "_menuunload.done\" \"w\"))");
                        swa.WriteLine("        (write-line \"(princ)\" unloadfile)");
                        swa.WriteLine("        (close unloadfile)");
                        swa.WriteLine("    )");
                        swa.WriteLine("  )");
                        // The install folder is added to TRUSTEDPATHS only when the version string reports 2014.
                        swa.WriteLine(" (if (= (substr (ver) 13 4) \"2014\") " + TrustInstallFolder(directorypathnew) + ") ");
                        swa.WriteLine("(setq loaded (menugroup \"eld2\"))");
                        swa.WriteLine("(if (= loaded nil)");
                        // The load rule is the same as in the autocad loader, except that the load
                        // step's else arm tests only the UI.dll.
                        swa.WriteLine("(if (and (findfile \"" + sArray[1].Replace("\\", "\\\\") + Vars.vvsfilename + "UI.dll\") (findfile \"" + directorypathnew + Vars.vvsfilename + ".mnu\")) (command \"_menuload\" \"" + directorypathnew + Vars.vvsfilename + ".mnu\") (if (or (= (findfile \"" + sArray[1].Replace("\\", "\\\\") + Vars.vvsfilename + "UI.dll\") nil)) (if (menugroup \"eld2\") (command \"_menuunload\" \"eld2\"))))");
                        swa.WriteLine("(if (or (= (findfile \"" + sArray[1].Replace("\\", "\\\\") + Vars.vvsfilename + "UI.dll\") nil) (= (findfile \"" + directorypathnew + Vars.vvsfilename + ".mnu\") nil)) (if (menugroup \"eld2\") (command \"_menuunload\" \"eld2\"))))");
                        swa.WriteLine("(if (menugroup \"eld2\") (if (= (menucmd \"eld2.pop1=?\") nil) (menucmd \"P6=+eld2.POP1\")))");
              
                            // The zrx is loaded through arxload when its name is not in the (arx)
                            // list and both it and the UI.dll are found.
                            swa.WriteLine("(if (= (member \"" + Vars.vvsfilename + "32.zrx\" (arx)) nil)");
                            swa.WriteLine("(if (and (findfile \"" + sArray[1].Replace("\\", "\\\\") + Vars.vvsfilename + "UI.dll\") (findfile \"" + directorypathnew + Vars.vvsfilename + "32.zrx\")) (arxload \"" + directorypathnew + Vars.vvsfilename + "32.zrx\"))");
                            swa.WriteLine(")");
                        
                        // Unlike the autocad loader, this one loads the plain .lsp, under the same
                        // license and eldLispLoaded conditions.
                        swa.WriteLine("(if (and (= eldLispLoaded nil) (= (getenv \"evalidlicense\") \"TRUE\"))");
                        swa.WriteLine("(if (and (findfile \"" + sArray[1].Replace("\\", "\\\\") + Vars.vvsfilename + "UI.dll\") (findfile \"" + directorypathnew + Vars.vvsfilename + ".lsp\")) (load \"" + directorypathnew + Vars.vvsfilename + ".lsp\"))");
                        swa.WriteLine(")");
                        swa.WriteLine("(setvar \"insunits\" 4)");
                                   // Closing flushes the writer before the CopyTo below, so the
                                   // product folder receives the complete file.
                                   swa.Close();
                        newfileinfoa.CopyTo(sArray[1] + "\\" + Vars.vvsfilename + "_zcad.lsp", true);

                        zwcadlspfile = zwcadlspfile.Replace("\\\\\\\\", "\\\\");
                        // The same search-then-prepend rule as in the autocad branch applies. Here
                        // only one guarded load line is added, without the elstartuplisploaded
                        // lines.
                        if (!zwcadlspfile.ToLower().Contains("(load \"" + sArray[1].Replace("\\", "\\\\").ToLower() + Vars.vvsfilename.ToLower() + "_zcad.lsp\")"))
                        {
                            using (FileStream fsac = new FileStream(sArray[1] + "\\Support\\" + autocadlspname, FileMode.Create))
                            {
                                using (StreamWriter swac = new StreamWriter(fsac))
                                {
                                        swac.WriteLine("(if (findfile \"" + sArray[1].Replace("\\", "\\\\") + Vars.vvsfilename + "_zcad.lsp\") (load \"" + sArray[1].Replace("\\", "\\\\") + Vars.vvsfilename + "_zcad.lsp\"))");
                                    swac.Write(zwcadlspfile);
                                }
                            }
                        }
                        // Only the old _icad.mnu is cleared in this branch.
                        FileInfo delmnu = new FileInfo(Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "_icad.mnu");
                        delmnu.Delete();
                        LogBL.WriteLog(sArray[1] + "\\Support\\" + autocadlspname + " Updated");
                        AppendToRichTextBox(uiprogress.richtbk_Progress, (new FileInfo(sArray[1] + "\\Support\\" + autocadlspname).FullName) + " Updated");
                    }
                    else if(sArray[2].ToLower().Contains("bricscad"))
                    {
                        LogBL.WriteLog("bricscad ");
                        isProgeCAD = false;
                        // The old _icad.cui, _icad.mnu and .mnu files are removed first, because
                        // this host's loader loads the .cui menu file instead.
                        FileInfo oldcui = new FileInfo(Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "_icad.cui");
                        if (oldcui.Exists)
                            oldcui.Delete();

                        FileInfo oldicadmnu = new FileInfo(Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "_icad.mnu"); 
                        if (oldicadmnu.Exists)
                            oldicadmnu.Delete();
                        FileInfo oldmnu = new FileInfo(Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + ".mnu");
                        if (oldmnu.Exists)
                            oldmnu.Delete();
                        // This host's startup file, on_doc_load.lsp, sits in the product folder
                        // itself, not in Support.
                        autocadlspname = "on_doc_load.lsp";

                        if (Vars.Is64BitOperatingSystem == true && !sArray[2].ToLower().Contains("wow6432node"))
                        {
                            // The 64-bit path recognises version tokens v17 to v24. Any other
                            // version, for example a v25 key, gets the generic readResDestBCAD
                            // build. Each arm extracts the brx and BEManagedWrapper.dll from the
                            // same version's resources.
                            if (sArray[2].ToLower().Contains("v17"))
                            {
                                readResDestBCADV17(Vars.vvsfilename + "64.brx", Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "64.brx", assembly);
                                readResDestBCADV17("BEManagedWrapper.dll", Vars.IxdeRopath.ToString() + "\\BEManagedWrapper.dll", assembly);
                            }
                            else if (sArray[2].ToLower().Contains("v18"))
                            {
                                readResDestBCADV18(Vars.vvsfilename + "64.brx", Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "64.brx", assembly);
                                readResDestBCADV18("BEManagedWrapper.dll", Vars.IxdeRopath.ToString() + "\\BEManagedWrapper.dll", assembly);
                            }
                            else if (sArray[2].ToLower().Contains("v19"))
                            {
                                readResDestBCADV19(Vars.vvsfilename + "64.brx", Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "64.brx", assembly);
                                readResDestBCADV19("BEManagedWrapper.dll", Vars.IxdeRopath.ToString() + "\\BEManagedWrapper.dll", assembly);
                            }
                            else if (sArray[2].ToLower().Contains("v20"))
                            {
                                readResDestBCADV20(Vars.vvsfilename + "64.brx", Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "64.brx", assembly);
                                readResDestBCADV20("BEManagedWrapper.dll", Vars.IxdeRopath.ToString() + "\\BEManagedWrapper.dll", assembly);
                            }
                            else if (sArray[2].ToLower().Contains("v21"))
                            {
                                readResDestBCADV21(Vars.vvsfilename + "64.brx", Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "64.brx", assembly);
                                readResDestBCADV21("BEManagedWrapper.dll", Vars.IxdeRopath.ToString() + "\\BEManagedWrapper.dll", assembly);
                            }
                            else if (sArray[2].ToLower().Contains("v22"))
                            {
                                readResDestBCADV22(Vars.vvsfilename + "64.brx", Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "64.brx", assembly);
                                readResDestBCADV22("BEManagedWrapper.dll", Vars.IxdeRopath.ToString() + "\\BEManagedWrapper.dll", assembly);
                            }
                            else if (sArray[2].ToLower().Contains("v23"))
                            {
                                readResDestBCADV23(Vars.vvsfilename + "64.brx", Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "64.brx", assembly);
                                readResDestBCADV23("BEManagedWrapper.dll", Vars.IxdeRopath.ToString() + "\\BEManagedWrapper.dll", assembly);
                            }
                            else if (sArray[2].ToLower().Contains("v24"))
                            {
                                readResDestBCADV24(Vars.vvsfilename + "64.brx", Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "64.brx", assembly);
                                readResDestBCADV24("BEManagedWrapper.dll", Vars.IxdeRopath.ToString() + "\\BEManagedWrapper.dll", assembly);
                            }
                            else
                            {
                                readResDestBCAD(Vars.vvsfilename + "64.brx", Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "64.brx", assembly);
                                readResDestBCAD("BEManagedWrapper.dll", Vars.IxdeRopath.ToString() + "\\BEManagedWrapper.dll", assembly);
                            }
                            LogBL.WriteLog("Copied " + Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "64.brx");
                        }
                        else
                        {
                            // The 32-bit path recognises only v17 to v21. A 32-bit key with any
                            // other token takes the generic readResDestBCAD resources.
                            if (sArray[2].ToLower().Contains("v17"))
                            {
                                readResDestBCADV17(Vars.vvsfilename + "32.brx", Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "32.brx", assembly);
                                // The 32-bit wrapper resource is saved as BEManagedWrapper.dll,
                                // the name the 64-bit path uses, so later steps handle one file
                                // name whatever the bitness.
                                readResDestBCADV17("BEManagedWrapper32.dll", Vars.IxdeRopath.ToString() + "\\BEManagedWrapper.dll", assembly);
                            }
                            else if (sArray[2].ToLower().Contains("v18"))
                            {
                                readResDestBCADV18(Vars.vvsfilename + "32.brx", Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "32.brx", assembly);
                                readResDestBCADV18("BEManagedWrapper32.dll", Vars.IxdeRopath.ToString() + "\\BEManagedWrapper.dll", assembly);
                            }
                            else if (sArray[2].ToLower().Contains("v19"))
                            {
                                readResDestBCADV19(Vars.vvsfilename + "32.brx", Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "32.brx", assembly);
                                readResDestBCADV19("BEManagedWrapper32.dll", Vars.IxdeRopath.ToString() + "\\BEManagedWrapper.dll", assembly);
                            }
                            else if (sArray[2].ToLower().Contains("v20"))
                            {
                                readResDestBCADV20(Vars.vvsfilename + "32.brx", Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "32.brx", assembly);
                                readResDestBCADV20("BEManagedWrapper32.dll", Vars.IxdeRopath.ToString() + "\\BEManagedWrapper.dll", assembly);
                            }
                            else if (sArray[2].ToLower().Contains("v21"))
                            {
                                readResDestBCADV21(Vars.vvsfilename + "32.brx", Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "32.brx", assembly);
                                readResDestBCADV21("BEManagedWrapper32.dll", Vars.IxdeRopath.ToString() + "\\BEManagedWrapper.dll", assembly);
                            }
                            else
                            {
                                readResDestBCAD(Vars.vvsfilename + "32.brx", Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "32.brx", assembly);
                                readResDestBCAD("BEManagedWrapper32.dll", Vars.IxdeRopath.ToString() + "\\BEManagedWrapper.dll", assembly);
                            }
                            LogBL.WriteLog("Copied " + Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "32.brx");
                        }
                           
                        // The interop assemblies follow the same version tokens, v20 to v24. The
                        // 32-bit path takes the x86 resources and saves them under the common
                        // names. Keys without one of these tokens get the generic ones.
                        if (sArray[2].ToLower().Contains("v20"))
                        {
                            if (Vars.Is64BitOperatingSystem == true && !sArray[2].ToLower().Contains("wow6432node"))
                            {
                                readResDestBCADV20("Interop.BricscadApp.dll", Vars.IxdeRopath.ToString() + "\\Interop.BricscadApp.dll", assembly);
                                readResDestBCADV20("Interop.BricscadDb.dll", Vars.IxdeRopath.ToString() + "\\Interop.BricscadDb.dll", assembly);
                            }
                            else
                            {
                                readResDestBCADV20("Interop.BricscadAppx86.dll", Vars.IxdeRopath.ToString() + "\\Interop.BricscadApp.dll", assembly);
                                readResDestBCADV20("Interop.BricscadDbx86.dll", Vars.IxdeRopath.ToString() + "\\Interop.BricscadDb.dll", assembly);
                            }
                        }
                        else if (sArray[2].ToLower().Contains("v21"))
                        {
                            if (Vars.Is64BitOperatingSystem == true && !sArray[2].ToLower().Contains("wow6432node"))
                            {
                                readResDestBCADV21("Interop.BricscadApp.dll", Vars.IxdeRopath.ToString() + "\\Interop.BricscadApp.dll", assembly);
                                readResDestBCADV21("Interop.BricscadDb.dll", Vars.IxdeRopath.ToString() + "\\Interop.BricscadDb.dll", assembly);
                            }
                            else
                            {
                                readResDestBCADV21("Interop.BricscadAppx86.dll", Vars.IxdeRopath.ToString() + "\\Interop.BricscadApp.dll", assembly);
                                readResDestBCADV21("Interop.BricscadDbx86.dll", Vars.IxdeRopath.ToString() + "\\Interop.BricscadDb.dll", assembly);
                            }
                        }
                        else if (sArray[2].ToLower().Contains("v22"))
                        {
                            if (Vars.Is64BitOperatingSystem == true && !sArray[2].ToLower().Contains("wow6432node"))
                            {
                                readResDestBCADV22("Interop.BricscadApp.dll", Vars.IxdeRopath.ToString() + "\\Interop.BricscadApp.dll", assembly);
                                readResDestBCADV22("Interop.BricscadDb.dll", Vars.IxdeRopath.ToString() + "\\Interop.BricscadDb.dll", assembly);
                            }
                            else
                            {
                                readResDestBCADV22("Interop.BricscadAppx86.dll", Vars.IxdeRopath.ToString() + "\\Interop.BricscadApp.dll", assembly);
                                readResDestBCADV22("Interop.BricscadDbx86.dll", Vars.IxdeRopath.ToString() + "\\Interop.BricscadDb.dll", assembly);
                            }
                        }
                        else if (sArray[2].ToLower().Contains("v23"))
                        {
                            if (Vars.Is64BitOperatingSystem == true && !sArray[2].ToLower().Contains("wow6432node"))
                            {
                                readResDestBCADV23("Interop.BricscadApp.dll", Vars.IxdeRopath.ToString() + "\\Interop.BricscadApp.dll", assembly);
                                readResDestBCADV23("Interop.BricscadDb.dll", Vars.IxdeRopath.ToString() + "\\Interop.BricscadDb.dll", assembly);
                            }
                            else
                            {
                                readResDestBCADV23("Interop.BricscadAppx86.dll", Vars.IxdeRopath.ToString() + "\\Interop.BricscadApp.dll", assembly);
                                readResDestBCADV23("Interop.BricscadDbx86.dll", Vars.IxdeRopath.ToString() + "\\Interop.BricscadDb.dll", assembly);
                            }
                        }
                        else if (sArray[2].ToLower().Contains("v24"))
                        {
                            if (Vars.Is64BitOperatingSystem == true && !sArray[2].ToLower().Contains("wow6432node"))
                            {
                                readResDestBCADV24("Interop.BricscadApp.dll", Vars.IxdeRopath.ToString() + "\\Interop.BricscadApp.dll", assembly);
                                readResDestBCADV24("Interop.BricscadDb.dll", Vars.IxdeRopath.ToString() + "\\Interop.BricscadDb.dll", assembly);
                            }
                            else
                            {
                                readResDestBCADV24("Interop.BricscadAppx86.dll", Vars.IxdeRopath.ToString() + "\\Interop.BricscadApp.dll", assembly);
                                readResDestBCADV24("Interop.BricscadDbx86.dll", Vars.IxdeRopath.ToString() + "\\Interop.BricscadDb.dll", assembly);
                            }
                        }
                        else
                        {
                            readResDestBCAD("Interop.BricscadApp.dll", Vars.IxdeRopath.ToString() + "\\Interop.BricscadApp.dll", assembly);
                            readResDestBCAD("Interop.BricscadDb.dll", Vars.IxdeRopath.ToString() + "\\Interop.BricscadDb.dll", assembly);
                        }
                        // These resources come from the generic set for every version: the plot
                        // config under its new name, eiutility.dll, the refresh script, the
                        // managed modules and the status helper.
                        readResDestBCAD("DWG To PDF BCAD.pc3", Vars.IxdeRopath.ToString() + "\\IxdeRo DWG To MEGA PDF BCAD.pc3", assembly);
                        readResDestBCAD("eiutility.dll", Vars.IxdeRopath.ToString() + "\\eiutility.dll", assembly);
                        readResDestBCAD("IxdeRoEL2_refresh.lsp", Vars.IxdeRopath.ToString() + "\\IxdeRoEL2_refresh.lsp", assembly);
                        // IxdeRoELCsBrxMgd.dll is copied into the product folder later in this
                        // pass and then deleted from the install folder. The loader NETLOADs it
                        // from the product folder.
                        readResDestBCAD("IxdeRoELCsBrxMgd.dll", Vars.IxdeRopath.ToString() + "\\IxdeRoELCsBrxMgd.dll", assembly);
                        readResDestBCAD("WPFControlsEL.dll", Vars.IxdeRopath.ToString() + "\\WPFControlsEL.dll", assembly);
                        readResDestBCAD("IxdeRoELgetApplicationStatus.dll", Vars.IxdeRopath.ToString() + "\\IxdeRoELgetApplicationStatus.dll", assembly);
                        readResDestifcxbim("IxdeRoELIFCBrxMgd.dll", Vars.IxdeRopath.ToString() + "\\IxdeRoELIFCBrxMgd.dll", assembly);
                        AppendToRichTextBox(uiprogress.richtbk_Progress, "Extracting brx files ");
                        string bricadlspfile = string.Empty;
                        bool IsAcadlspUpdationRequired = false;
                        StringBuilder bricadlspStringbuilder = new StringBuilder();
                        // The startup file is opened in the product folder root. As before, an
                        // absent file is created with "(princ)", and create or read failures are
                        // only logged.
                        FileInfo bricadlspfileinfo = new FileInfo(sArray[1] + "\\" + autocadlspname);
                        try
                        {
                            if (bricadlspfileinfo.Exists == false)
                            {
                                File.WriteAllText(bricadlspfileinfo.FullName, "(princ)", Encoding.UTF8);
                            }
                            using (FileStream fsa = new FileStream(bricadlspfileinfo.FullName, FileMode.Open))
                            {
                                using (StreamReader sra = new StreamReader(fsa))
                                {
                                    bricadlspfile = sra.ReadToEnd();
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            LogBL.WriteLog(ex.Message + " " + ex.StackTrace + " create/read " + bricadlspfileinfo.FullName);
                        }
                        if (!Vars.IxdeRopath.ToString().EndsWith("\\"))
                        {
                            Vars.IxdeRopath = Vars.IxdeRopath.ToString() + "\\";
                        }
                        string directorypathnew = Vars.IxdeRopath.ToString().Replace("\\", "\\\\");
                        directorypathnew = directorypathnew.Replace("\\\\\\\\", "\\\\");
                        // This host's loader is <vvsfilename>2_bcad.lsp. It is written to the
                        // install folder with Encoding.Default and copied into the product folder,
                        // as the autocad loader is.
                        FileInfo newfileinfoa = new FileInfo(Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "2_bcad.lsp");
                        using (FileStream fsaa = new FileStream(newfileinfoa.FullName, FileMode.Create))
                        {
                            using (StreamWriter swa = new StreamWriter(fsaa, Encoding.Default))
                            {
                                // IsBplotActive defaults to "0", and the whole loader body runs
                                // only while it stays "0". Any other value, set elsewhere, skips
                                // it.
                                swa.WriteLine("(if (eq (getenv \"IsBplotActive\") nil) (setenv \"IsBplotActive\" \"0\"))");
                                swa.WriteLine("(if (= (getenv \"IsBplotActive\") \"0\") ");
                                swa.WriteLine("(progn");
                                // eluialertdisplayed is set when this alert first shows, so later
                                // loads that still see the variable skip it. The brx guard below
                                // uses elbrxalertdisplayed the same way.
                                swa.WriteLine("(if (and (= eluialertdisplayed nil) (findfile \"IxdeRoEL.install\") (not (findfile \"" + sArray[1].Replace("\\", "\\\\") + Vars.vvsfilename + "UI.dll\")))");
                                swa.WriteLine("(progn");
                                swa.WriteLine("(setq eluialertdisplayed t)");
                                swa.WriteLine("(setenv \"el_ui_loaded\" \"0\")");
                                swa.WriteLine("(setenv \"el_validation_loaded\" \"0\")");
                                swa.WriteLine("(setenv \"el_validation_failed_reason\" \"ixderoelui.dll missing\")");
                                swa.WriteLine("(setenv \"el_searchpath_loaded\" \"0\")");
                                swa.WriteLine("(alert (strcat \"IxdeRo EL har sluta fungera korrekt\" \"\n\n" + sArray[1].Replace("\\", "\\\\") + Vars.vvsfilename + "UI.dll fil är raderad.\" \"\n\nInstruktion för att reparera IxdeRo EL installationen.\" \"\n\nSäng IxdeRo EL och CAD program.\" \"\nStarta IxdeRo EL Verktyg.\" \"\nReparationsprocessen kommer att startas automatiskt.\")))");
                                if (Vars.Is64BitOperatingSystem == true && !sArray[2].ToLower().Contains("wow6432node"))
                                    swa.WriteLine("(if (and (= elbrxalertdisplayed nil) (findfile \"IxdeRoEL.install\") (not (findfile \"" + Vars.IxdeRopath.Replace("\\", "\\\\") + Vars.vvsfilename + "64.brx\")))");
                                else
                                    swa.WriteLine("(if (and (= elbrxalertdisplayed nil) (findfile \"IxdeRoEL.install\") (not (findfile \"" + Vars.IxdeRopath.Replace("\\", "\\\\") + Vars.vvsfilename + "32.brx\")))");
                                swa.WriteLine("(progn");
                                swa.WriteLine("(setq elbrxalertdisplayed t)");
                                swa.WriteLine("(setenv \"el_arx_loaded\" \"0\")");
                                swa.WriteLine("(setenv \"el_ui_loaded\" \"0\")");
                                swa.WriteLine("(setenv \"el_validation_loaded\" \"0\")");
                                swa.WriteLine("(setenv \"el_validation_failed_reason\" \"ixderoel.arx missing\")");
                                swa.WriteLine("(setenv \"el_searchpath_loaded\" \"0\")");
                                if (Vars.Is64BitOperatingSystem == true && !sArray[2].ToLower().Contains("wow6432node"))
                                    swa.WriteLine("(alert (strcat \"IxdeRo EL har sluta fungera korrekt\" \"\n\n" + Vars.IxdeRopath.Replace("\\", "\\\\") + Vars.vvsfilename + "64.brx fil är raderad.\" \"\n\nInstruktion för att reparera IxdeRo EL installationen.\" \"\n\nSäng IxdeRo EL och CAD program.\" \"\nStarta IxdeRo EL Verktyg.\" \"\nReparationsprocessen kommer att startas automatiskt.\")))");
                                else
                                    swa.WriteLine("(alert (strcat \"IxdeRo EL har sluta fungera korrekt\" \"\n\n" + Vars.IxdeRopath.Replace("\\", "\\\\") + Vars.vvsfilename + "32.brx fil är raderad.\" \"\n\nInstruktion för att reparera IxdeRo EL installationen.\" \"\n\nSäng IxdeRo EL och CAD program.\" \"\nStarta IxdeRo EL Verktyg.\" \"\nReparationsprocessen kommer att startas automatiskt.\")))");
                                swa.WriteLine("(progn");
                                // elstartup limits the startup block to a single run for as long
                                // as it stays set, even when the host loads this file again for
                                // another document.
                                swa.WriteLine("(if (= elstartup nil)");
                                swa.WriteLine("(progn");
                                swa.WriteLine("(setq elstartup t)");
                                swa.WriteLine("        (setq oldmnuloaded (menugroup \"eld\")) (if oldmnuloaded (command \"_menuunload\" \"eld\")) ");
                                swa.WriteLine(" (if (and (findfile \"" + directorypathnew + Vars.vvsfilename + "_menuunload.lsp\") (not (findfile \"" + directorypathnew + Vars.vvsfilename + "_menuunload.done\")))");
                                swa.WriteLine("   (progn");
                                swa.WriteLine("        (if (menugroup \"eld2\") (command \"_menuunload\" \"eld2\"))");
                                swa.WriteLine("        (setq unloadfile (open \"" + directorypathnew + Vars.vvsfilename + "_menuunload.done\" \"w\"))");
                                swa.WriteLine("        (write-line \"(princ)\" unloadfile)");
                                swa.WriteLine("        (close unloadfile)");
                                swa.WriteLine("    )");
                                swa.WriteLine("  )");
                                // Unlike the year list in the autocad loader, only a version
                                // string reporting 2014 triggers the trusted-path step here.
                                swa.WriteLine(" (if (= (substr (ver) 13 4) \"2014\") " + TrustInstallFolder(directorypathnew) + ") ");
                                swa.WriteLine("(setq loaded (menugroup \"eld2\"))");
                                swa.WriteLine("(if (= loaded nil)");
                                // This host's menu is loaded from the .cui file. The
                                // found-or-unload rule is the same as for the .mnu in the other
                                // loaders, with the UI.dll test in the else arm.
                                swa.WriteLine("(if (and (findfile \"" + sArray[1].Replace("\\", "\\\\") + Vars.vvsfilename + "UI.dll\") (findfile \"" + directorypathnew + Vars.vvsfilename + ".cui\")) (command \"_menuload\" \"" + directorypathnew + Vars.vvsfilename + ".cui\") (if (or (= (findfile \"" + sArray[1].Replace("\\", "\\\\") + Vars.vvsfilename + "UI.dll\") nil)) (if (menugroup \"eld2\") (command \"_menuunload\" \"eld2\"))))");
                                swa.WriteLine("(if (or (= (findfile \"" + sArray[1].Replace("\\", "\\\\") + Vars.vvsfilename + "UI.dll\") nil) (= (findfile \"" + directorypathnew + Vars.vvsfilename + ".cui\") nil)) (if (menugroup \"eld2\") (command \"_menuunload\" \"eld2\"))))");
                                swa.WriteLine("(if (menugroup \"eld2\") (if (= (menucmd \"eld2.pop1=?\") nil) (menucmd \"P6=+eld2.POP1\")))");
                                if (Vars.Is64BitOperatingSystem == true && !sArray[2].ToLower().Contains("wow6432node"))
                                {
                                    // The brx name is lower-cased for the (arx) membership test,
                                    // unlike the arx name in the autocad loader.
                                    swa.WriteLine("(if (= (member \"" + Vars.vvsfilename.ToLower() + "64.brx\" (arx)) nil)");
                                    swa.WriteLine("(if (and (findfile \"" + sArray[1].Replace("\\", "\\\\") + Vars.vvsfilename + "UI.dll\") (findfile \"" + directorypathnew + Vars.vvsfilename + "64.brx\")) (arxload \"" + directorypathnew + Vars.vvsfilename + "64.brx\"))");
                                    swa.WriteLine(")");
                                }
                                else
                                {
                                    swa.WriteLine("(if (= (member \"" + Vars.vvsfilename.ToLower() + "32.brx\" (arx)) nil)");
                                    swa.WriteLine("(if (and (findfile \"" + sArray[1].Replace("\\", "\\\\") + Vars.vvsfilename + "UI.dll\") (findfile \"" + directorypathnew + Vars.vvsfilename + "32.brx\")) (arxload \"" + directorypathnew + Vars.vvsfilename + "32.brx\"))");
                                    swa.WriteLine(")");
                                }
                                // Both bitness arms write the same text. The managed module is
                                // NETLOADed from the product folder when the first six characters
                                // of (ver) read "LispEx" and bcadel is nil, with command echo
                                // switched off around the load.
                                if (Vars.Is64BitOperatingSystem == true && !sArray[2].ToLower().Contains("wow6432node"))
                                {
                                    swa.WriteLine("(if (findfile \"" + sArray[1].Replace("\\", "\\\\") + "IxdeRoELCsBrxMgd.dll\")");
                                    swa.WriteLine("(if (= (substr (ver) 1 6) \"LispEx\") (progn (setvar \"cmdecho\" 0)(if (= bcadel nil) (command \"NETLOAD\" \"" + sArray[1].Replace("\\", "\\\\") + "IxdeRoELCsBrxMgd.dll\")(princ))(setvar \"cmdecho\" 1)))");
                                    swa.WriteLine(")");
                                }
                                else
                                {
                                    swa.WriteLine("(if (findfile \"" + sArray[1].Replace("\\", "\\\\") + "IxdeRoELCsBrxMgd.dll\")");
                                    swa.WriteLine("(if (= (substr (ver) 1 6) \"LispEx\") (progn (setvar \"cmdecho\" 0)(if (= bcadel nil) (command \"NETLOAD\" \"" + sArray[1].Replace("\\", "\\\\") + "IxdeRoELCsBrxMgd.dll\")(princ))(setvar \"cmdecho\" 1)))");
                                    swa.WriteLine(")");

                                }
                                // The .chk marker and the ENEWINSTALL value work the same way as
                                // in the autocad loader.
                                swa.WriteLine("(if (findfile \"" + directorypathnew + Vars.vvsfilename + ".chk\")");
                                swa.WriteLine("(progn (setenv \"ENEWINSTALL\" \"0\") (command \"._del\" \"" + directorypathnew + Vars.vvsfilename + ".chk\"))");
                                swa.WriteLine("(setenv \"ENEWINSTALL\" \"1\")");
                                swa.WriteLine(")");
                                swa.WriteLine("(if (and (= eldLispLoaded nil) (= (getenv \"evalidlicense\") \"TRUE\"))");
                                // This host loads the plain .lsp, not the .fas used by the autocad
                                // loader, under the same license conditions.
                                swa.WriteLine("(if (and (findfile \"" + sArray[1].Replace("\\", "\\\\") + Vars.vvsfilename + "UI.dll\") (findfile \"" + directorypathnew + Vars.vvsfilename + ".lsp\")) (load \"" + directorypathnew + Vars.vvsfilename + ".lsp\"))");
                                swa.WriteLine(")");
                                swa.WriteLine("(setvar \"insunits\" 4)");
                                swa.WriteLine("(setq elstartuplisploaded 1)");
                                swa.WriteLine(")");
                                swa.WriteLine(")");
                                swa.WriteLine(")");
                                swa.WriteLine(")");
                                swa.WriteLine(")");
                                swa.WriteLine("(if (eq (getenv \"E-64680\") nil)(setenv \"E-64680\" \"E-64680----\"))");
                                swa.WriteLine("(if (findfile \"IxdeRoEL_getApplicationStatus.lsp\") (load \"IxdeRoEL_getApplicationStatus.lsp\"))");
                                swa.WriteLine("(if (findfile \"" + directorypathnew + "IxdeRoEL_CBATTE.lsp\") (progn (load \"" + directorypathnew + "IxdeRoEL_CBATTE.lsp\") (el_brxmgd_loadc)))");
                                swa.WriteLine(")");
                                swa.WriteLine(")");
                            }
                        }
                        // The loader copy in the product folder is overwritten. The existing
                        // startup text is then folded and cleaned before it is searched.
                        newfileinfoa.CopyTo(sArray[1] + "\\" + Vars.vvsfilename + "2_bcad.lsp", true);                          
                        bricadlspfile = bricadlspfile.Replace("\\\\\\\\", "\\\\");
                        // Every exact-case setvar of ACADLSPASDOC is removed. The check below
                        // ignores case, so one copy is written at the front unless a copy in
                        // another case is still in the text. In the usual case the file ends with
                        // a single such setting, at its start.
                        bricadlspfile = bricadlspfile.Replace("(setvar \"ACADLSPASDOC\" 1)", string.Empty);
                        // This is the same one-time search as in the autocad branch, here for the
                        // 2_bcad loader's load form.
                        if (!bricadlspfile.ToLower().Contains("(load \"" + sArray[1].Replace("\\", "\\\\").ToLower() + Vars.vvsfilename.ToLower() + "2_bcad.lsp\")"))
                        {
                            // The rewritten file gets, in front of the kept text, the setvar, the
                            // elstartuplisploaded reset, the guarded load and the menucmd line.
                            using (FileStream fsac = new FileStream(sArray[1] + "\\" + autocadlspname, FileMode.Create))
                            {
                                using (StreamWriter swac = new StreamWriter(fsac))
                                {
                                    if (!bricadlspfile.ToLower().Contains("(setvar \"acadlspasdoc\" 1)"))
                                    {
                                        swac.Write("(setvar \"ACADLSPASDOC\" 1)");
                                    }
                                        swac.WriteLine("(setq elstartuplisploaded 0)");
                                        swac.WriteLine("(if (findfile \"" + sArray[1].Replace("\\", "\\\\") + Vars.vvsfilename + "2_bcad.lsp\") (load \"" + sArray[1].Replace("\\", "\\\\") + Vars.vvsfilename + "2_bcad.lsp\"))");
                                        swac.WriteLine("(if elstartuplisploaded (menucmd \"P1.7=\") (menucmd \"P1.7=~\"))");
                                    swac.Write(bricadlspfile);
                                }
                            }
                        }
                        else
                        {
                            // When the load line is already there, the file is still rewritten.
                            // The setvar removal and its single copy at the front therefore apply
                            // on every install.
                            using (FileStream fsac = new FileStream(sArray[1] + "\\" + autocadlspname, FileMode.Create))
                            {
                                using (StreamWriter swac = new StreamWriter(fsac))
                                {
                                    if (!bricadlspfile.ToLower().Contains("(setvar \"acadlspasdoc\" 1)"))
                                    {
                                        swac.Write("(setvar \"ACADLSPASDOC\" 1)");
                                    }
                                    swac.Write(bricadlspfile);
                                }
                            }
                        }
                        // on_start.lsp is a second startup file in the product folder. It gets the
                        // same setvar handling and a load line for the same loader.
                        string autocadlspname2 = "on_start.lsp";
                        string bricadlspfile2 = string.Empty;

                        FileInfo bricadlspfileinfo2 = new FileInfo(sArray[1] + "\\" + autocadlspname2);
                        // Unlike on_doc_load.lsp, this create and read have no local try, so a
                        // failure here ends the whole install with false.
                        if (bricadlspfileinfo2.Exists == false)
                        {
                            File.WriteAllText(bricadlspfileinfo2.FullName, "(princ)", Encoding.UTF8);
                        }
                        using (FileStream fsa = new FileStream(bricadlspfileinfo2.FullName, FileMode.Open))
                        {
                            using (StreamReader sra = new StreamReader(fsa))
                            {
                                bricadlspfile2 = sra.ReadToEnd();
                            }
                        }
                        // The same setvar removal and folding as for on_doc_load.lsp run before
                        // the search below.
                        bricadlspfile2 = bricadlspfile2.Replace("(setvar \"ACADLSPASDOC\" 1)", string.Empty);
                        bricadlspfile2 = bricadlspfile2.Replace("\\\\\\\\", "\\\\");

                        // This search is looser. Any text containing the loader file name followed
                        // by a quote counts as present, including a reference that only calls
                        // findfile on it.
                        if (!bricadlspfile2.ToLower().Contains(Vars.vvsfilename.ToLower() + "2_bcad.lsp\""))
                        {
                            using (FileStream fsac = new FileStream(sArray[1] + "\\" + autocadlspname2, FileMode.Create))
                            {
                                using (StreamWriter swac = new StreamWriter(fsac))
                                {
                                    if (!bricadlspfile2.ToLower().Contains("(setvar \"acadlspasdoc\" 1)"))
                                    {
                                        swac.Write("(setvar \"ACADLSPASDOC\" 1)");
                                    }
                                        // Only the guarded load line is put in front here, without
                                        // the elstartuplisploaded and menucmd lines.
                                        swac.WriteLine("(if (findfile \"" + sArray[1].Replace("\\", "\\\\") + Vars.vvsfilename + "2_bcad.lsp\") (load \"" + sArray[1].Replace("\\", "\\\\") + Vars.vvsfilename + "2_bcad.lsp\"))");
                                    swac.Write(bricadlspfile2);
                                }
                            }
                        }
                        else
                        {
                            // With the reference already present, the file is rewritten only for
                            // the setvar handling, keeping the rest of its text.
                            using (FileStream fsac = new FileStream(sArray[1] + "\\" + autocadlspname2, FileMode.Create))
                            {
                                using (StreamWriter swac = new StreamWriter(fsac))
                                {
                                    if (!bricadlspfile2.ToLower().Contains("(setvar \"acadlspasdoc\" 1)"))
                                    {
                                        swac.Write("(setvar \"ACADLSPASDOC\" 1)");
                                    }
                                    swac.Write(bricadlspfile2);
                                }
                            }
                        }
                        // Old menu files are cleared here as in the autocad branch. The plain .mnu
                        // was already removed at the start of this branch.
                        FileInfo delmnu = new FileInfo(Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "_icad.mnu");
                        delmnu.Delete();
                        FileInfo delcui = new FileInfo(Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "_icad.cui");
                        if (delcui.Exists)
                            delcui.Delete();
                        FileInfo delmnuicon = new FileInfo(Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "_icon.mnu");
                        if (delmnuicon.Exists)
                            delmnuicon.Delete();
                        LogBL.WriteLog(sArray[1] + "\\" + autocadlspname + " Updated");
                        AppendToRichTextBox(uiprogress.richtbk_Progress, (new FileInfo(sArray[1] + "\\" + autocadlspname).FullName) + " Updated");
                    }
                    else if (sArray[2].ToLower().Contains("progecad"))
                    {
                        isProgeCAD = true;
                        int i = Files.Length + 1;
                        foreach (string name in filelist1)
                        {
                            readRes(name, Vars.IxdeRopath.ToString(), assembly);
                            File.Copy(Vars.IxdeRopath.ToString() + "\\" + name, sArray[1] + "\\" + name, true);
                            LogBL.WriteLog("Copied " + Vars.IxdeRopath.ToString() + "\\" + name);
                            var t5 = new Thread(() => UpdateProgress(uiprogress.lbl_Progress, "Kopiera filer: " + name + "..."));
                            t5.Start();
                            LogBL.WriteLog("Kopiera filer: " + Vars.IxdeRopath.ToString() + "\\" + name + "...");
                            var t4 = new Thread(() => SetProgressBarValue(uiprogress.progressBar1, ((i * 100.0) / (Files.Length + custpdffiles.Length + custpdffiles1.Length + custpdffiles2.Length)) * 1.0));
                            t4.Start();
                            i++;
                            var t1 = new Thread(() => UpdateProgressLayout(uiprogress));
                        }
                        // The same trailing-separator and escaping steps as in the other branches
                        // give the install path in LISP-literal form.
                        if (!Vars.IxdeRopath.ToString().EndsWith("\\"))
                        {
                            Vars.IxdeRopath = Vars.IxdeRopath.ToString() + "\\";
                        }
                        string directorypathnew = Vars.IxdeRopath.ToString().Replace("\\", "\\\\");
                        directorypathnew = directorypathnew.Replace("\\\\\\\\", "\\\\");
                        string readlspfile = string.Empty;
                        AppendToRichTextBox(uiprogress.richtbk_Progress, "Extracting progecad plugin dll");
                        string progecadautocad2lspfilename = string.Empty;
                        // r11 keys use 2_icad2011.lsp and get only the 32 dll, through readRes. No
                        // menus, wrappers or pcad variants are extracted for them in this branch.
                        if (sArray[2].ToLower().Contains("r11"))
                        {
                            progecadautocad2lspfilename = Vars.vvsfilename + "2_icad2011.lsp";
                            readRes(Vars.vvsfilename + "32.dll", Vars.IxdeRopath.ToString(), assembly);
                        }
                        else if (sArray[2].ToLower().Contains("r13") || sArray[2].ToLower().Contains("r14") || sArray[2].ToLower().Contains("r15") || sArray[2].ToLower().Contains("r16") || sArray[2].ToLower().Contains("r17") || sArray[2].ToLower().Contains("r18") || sArray[2].ToLower().Contains("r19") || sArray[2].ToLower().Contains("r20") || sArray[2].ToLower().Contains("r21") || sArray[2].ToLower().Contains("r22") || sArray[2].ToLower().Contains("r24"))
                        {
                            // The pcad variants of the toolbar script and the standard XML replace
                            // the defaults extracted earlier. Each default is deleted first,
                            // because FileInfo.MoveTo throws when the target exists. The token
                            // list for this arm leaves out r23.
                            readRes("ELToolbar_pcad.scr", Vars.IxdeRopath.ToString(), assembly);
                            readRes("IxdeRoEL_Standard_pcad.xml", Vars.IxdeRopath.ToString(), assembly);
                            FileInfo tchanges = new FileInfo(Vars.IxdeRopath.ToString() + "\\ELToolbar_pcad.scr");
                            FileInfo tchanges1 = new FileInfo(Vars.IxdeRopath.ToString() + "\\ELToolbar.scr");
                            tchanges1.Delete();
                            tchanges.MoveTo(tchanges1.FullName);
                            tchanges = new FileInfo(Vars.IxdeRopath.ToString() + "\\IxdeRoEL_Standard_pcad.xml");
                            tchanges1 = new FileInfo(Vars.IxdeRopath.ToString() + "\\IxdeRoEL_Standard.xml");
                            tchanges1.Delete();
                            tchanges.MoveTo(tchanges1.FullName);
                            // Every release in this token list shares the 2_icad2013.lsp loader
                            // name. Only the binaries and menus differ by release.
                            progecadautocad2lspfilename = Vars.vvsfilename + "2_icad2013.lsp";
                            if (sArray[2].ToLower().Contains("r17"))
                            {
                                if (Vars.Is64BitOperatingSystem == true && !sArray[2].ToLower().Contains("wow6432node"))
                                {
                                    // Each listed release has its own resource set. The x64
                                    // wrapper resource is saved as EManagedWrapper.dll, so one
                                    // name serves both bitness paths and the later copy into the
                                    // product folder.
                                    readResDesticad2017(Vars.vvsfilename + "64.dll", Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "64.dll", assembly);
                                    readResDesticad2017("EManagedWrapperx64.dll", Vars.IxdeRopath.ToString() + "\\EManagedWrapper.dll", assembly);
                                }
                                else
                                {
                                    readResDesticad2017(Vars.vvsfilename + "32.dll", Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "32.dll", assembly);
                                    readResDesticad2017("EManagedWrapper.dll", Vars.IxdeRopath.ToString() + "\\EManagedWrapper.dll", assembly);
                                }

                                // Interop.IntelliCAD.dll is later copied into the product folder
                                // by the shared steps, which check first that it exists.
                                readResDesticad2017("Interop.IntelliCAD.dll", Vars.IxdeRopath.ToString() + "\\Interop.IntelliCAD.dll", assembly);
                            }
                            else if (sArray[2].ToLower().Contains("r18"))
                            {
                                if (Vars.Is64BitOperatingSystem == true && !sArray[2].ToLower().Contains("wow6432node"))
                                {
                                    readResDesticad2018(Vars.vvsfilename + "64.dll", Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "64.dll", assembly);
                                    readResDesticad2018("EManagedWrapperx64.dll", Vars.IxdeRopath.ToString() + "\\EManagedWrapper.dll", assembly);
                                }
                                else
                                {
                                    readResDesticad2018(Vars.vvsfilename + "32.dll", Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "32.dll", assembly);
                                    readResDesticad2018("EManagedWrapper.dll", Vars.IxdeRopath.ToString() + "\\EManagedWrapper.dll", assembly);
                                }

                                readResDesticad2018("Interop.IntelliCAD.dll", Vars.IxdeRopath.ToString() + "\\Interop.IntelliCAD.dll", assembly);
                                // From r18 on, each release also extracts WPFControlsEL.dll,
                                // DalbeLor.dll and the status helper. DalbeLor.dll is later moved
                                // into the product folder, where the loader finds it on the search
                                // path and NETLOADs it.
                                readResDesticad2018("WPFControlsEL.dll", Vars.IxdeRopath.ToString() + "\\WPFControlsEL.dll", assembly);
                                readResDesticad2018("DalbeLor.dll", Vars.IxdeRopath.ToString() + "\\DalbeLor.dll", assembly);
                                readResDesticad2018("IxdeRoELgetApplicationStatus.dll", Vars.IxdeRopath.ToString() + "\\IxdeRoELgetApplicationStatus.dll", assembly);
                            }
                            else if (sArray[2].ToLower().Contains("r19"))
                            {
                                if (Vars.Is64BitOperatingSystem == true && !sArray[2].ToLower().Contains("wow6432node"))
                                {
                                    readResDesticad2019(Vars.vvsfilename + "64.dll", Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "64.dll", assembly);
                                    // r19 takes its main dll from the 2019 set but its wrapper
                                    // from the 2018 set.
                                    readResDesticad2018("EManagedWrapperx64.dll", Vars.IxdeRopath.ToString() + "\\EManagedWrapper.dll", assembly);
                                }
                                else
                                {
                                    readResDesticad2019(Vars.vvsfilename + "32.dll", Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "32.dll", assembly);
                                    readResDesticad2018("EManagedWrapper.dll", Vars.IxdeRopath.ToString() + "\\EManagedWrapper.dll", assembly);
                                }
                                readResDesticad2019("Interop.IntelliCAD.dll", Vars.IxdeRopath.ToString() + "\\Interop.IntelliCAD.dll", assembly);
                                readResDesticad2019("WPFControlsEL.dll", Vars.IxdeRopath.ToString() + "\\WPFControlsEL.dll", assembly);
                                readResDesticad2019("DalbeLor.dll", Vars.IxdeRopath.ToString() + "\\DalbeLor.dll", assembly);
                                readResDesticad2019("IxdeRoELgetApplicationStatus.dll", Vars.IxdeRopath.ToString() + "\\IxdeRoELgetApplicationStatus.dll", assembly);
                            }
                            else if (sArray[2].ToLower().Contains("r20"))
                            {
                                if (Vars.Is64BitOperatingSystem == true && !sArray[2].ToLower().Contains("wow6432node"))
                                {
                                    readResDesticad2020(Vars.vvsfilename + "64.dll", Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "64.dll", assembly);
                                    readResDesticad2020("EManagedWrapperx64.dll", Vars.IxdeRopath.ToString() + "\\EManagedWrapper.dll", assembly);
                                }
                                else
                                {
                                    readResDesticad2020(Vars.vvsfilename + "32.dll", Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "32.dll", assembly);
                                    readResDesticad2020("EManagedWrapper.dll", Vars.IxdeRopath.ToString() + "\\EManagedWrapper.dll", assembly);
                                }
                                readResDesticad2020("Interop.IntelliCAD.dll", Vars.IxdeRopath.ToString() + "\\Interop.IntelliCAD.dll", assembly);
                                readResDesticad2020("WPFControlsEL.dll", Vars.IxdeRopath.ToString() + "\\WPFControlsEL.dll", assembly);
                                readResDesticad2020("DalbeLor.dll", Vars.IxdeRopath.ToString() + "\\DalbeLor.dll", assembly);
                                readResDesticad2020("IxdeRoELgetApplicationStatus.dll", Vars.IxdeRopath.ToString() + "\\IxdeRoELgetApplicationStatus.dll", assembly);
                            }
                            else if (sArray[2].ToLower().Contains("r21"))
                            {
                                if (Vars.Is64BitOperatingSystem == true && !sArray[2].ToLower().Contains("wow6432node"))
                                {
                                    readResDesticad2021(Vars.vvsfilename + "64.dll", Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "64.dll", assembly);
                                    readResDesticad2021("EManagedWrapperx64.dll", Vars.IxdeRopath.ToString() + "\\EManagedWrapper.dll", assembly);
                                }
                                else
                                {
                                    readResDesticad2021(Vars.vvsfilename + "32.dll", Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "32.dll", assembly);
                                    readResDesticad2021("EManagedWrapper.dll", Vars.IxdeRopath.ToString() + "\\EManagedWrapper.dll", assembly);
                                }
                                // r21 takes its main dll and wrapper from the 2021 set and the
                                // other assemblies from the 2020 set.
                                readResDesticad2020("Interop.IntelliCAD.dll", Vars.IxdeRopath.ToString() + "\\Interop.IntelliCAD.dll", assembly);
                                readResDesticad2020("WPFControlsEL.dll", Vars.IxdeRopath.ToString() + "\\WPFControlsEL.dll", assembly);
                                readResDesticad2020("DalbeLor.dll", Vars.IxdeRopath.ToString() + "\\DalbeLor.dll", assembly);
                                readResDesticad2020("IxdeRoELgetApplicationStatus.dll", Vars.IxdeRopath.ToString() + "\\IxdeRoELgetApplicationStatus.dll", assembly);
                            }
                            else if (sArray[2].ToLower().Contains("r22"))
                            {
                                if (Vars.Is64BitOperatingSystem == true && !sArray[2].ToLower().Contains("wow6432node"))
                                {
                                    readResDesticad2022(Vars.vvsfilename + "64.dll", Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "64.dll", assembly);
                                    readResDesticad2022("EManagedWrapperx64.dll", Vars.IxdeRopath.ToString() + "\\EManagedWrapper.dll", assembly);
                                }
                                else
                                {
                                    readResDesticad2022(Vars.vvsfilename + "32.dll", Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "32.dll", assembly);
                                    readResDesticad2022("EManagedWrapper.dll", Vars.IxdeRopath.ToString() + "\\EManagedWrapper.dll", assembly);
                                }

                                readResDesticad2022("Interop.IntelliCAD.dll", Vars.IxdeRopath.ToString() + "\\Interop.IntelliCAD.dll", assembly);
                                readResDesticad2022("WPFControlsEL.dll", Vars.IxdeRopath.ToString() + "\\WPFControlsEL.dll", assembly);
                                readResDesticad2022("DalbeLor.dll", Vars.IxdeRopath.ToString() + "\\DalbeLor.dll", assembly);
                                readResDesticad2022("IxdeRoELgetApplicationStatus.dll", Vars.IxdeRopath.ToString() + "\\IxdeRoELgetApplicationStatus.dll", assembly);
                            }
                            else if (sArray[2].ToLower().Contains("r24"))
                            {
                                if (Vars.Is64BitOperatingSystem == true && !sArray[2].ToLower().Contains("wow6432node"))
                                {
                                    readResDesticad2024(Vars.vvsfilename + "64.dll", Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "64.dll", assembly);
                                    readResDesticad2024("EManagedWrapperx64.dll", Vars.IxdeRopath.ToString() + "\\EManagedWrapper.dll", assembly);
                                }
                                else
                                {
                                    readResDesticad2024(Vars.vvsfilename + "32.dll", Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "32.dll", assembly);
                                    readResDesticad2024("EManagedWrapper.dll", Vars.IxdeRopath.ToString() + "\\EManagedWrapper.dll", assembly);
                                }

                                readResDesticad2024("Interop.IntelliCAD.dll", Vars.IxdeRopath.ToString() + "\\Interop.IntelliCAD.dll", assembly);
                                readResDesticad2024("WPFControlsEL.dll", Vars.IxdeRopath.ToString() + "\\WPFControlsEL.dll", assembly);
                                readResDesticad2024("DalbeLor.dll", Vars.IxdeRopath.ToString() + "\\DalbeLor.dll", assembly);
                                readResDesticad2024("IxdeRoELgetApplicationStatus.dll", Vars.IxdeRopath.ToString() + "\\IxdeRoELgetApplicationStatus.dll", assembly);
                            }
                            else
                            {
                                // Listed releases without their own arm, r13 to r16, use the plain
                                // builds of the dll and wrapper and the 2018 WPF controls and
                                // DalbeLor files.
                                readResDest(Vars.vvsfilename + "32.dll", Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "32.dll", assembly);
                                readResDest("EManagedWrapper.dll", Vars.IxdeRopath.ToString() + "\\EManagedWrapper.dll", assembly);
                                readRes("Interop.IntelliCAD.dll", Vars.IxdeRopath.ToString(), assembly);
                                readResDesticad2018("WPFControlsEL.dll", Vars.IxdeRopath.ToString() + "\\WPFControlsEL.dll", assembly);
                                readResDesticad2018("DalbeLor.dll", Vars.IxdeRopath.ToString() + "\\DalbeLor.dll", assembly);
                            }
                           // r22 and r24 have their own eiutility.dll builds. Every other release
                           // in this arm takes the 2018 build.
                           if (sArray[2].ToLower().Contains("r22"))
                            {
                                readResDesticad2022("eiutility.dll", Vars.IxdeRopath.ToString() + "\\eiutility.dll", assembly);
                            }
                            else if (sArray[2].ToLower().Contains("r24"))
                            {
                                readResDesticad2024("eiutility.dll", Vars.IxdeRopath.ToString() + "\\eiutility.dll", assembly);
                            }
                            else
                            {
                                readResDesticad2018("eiutility.dll", Vars.IxdeRopath.ToString() + "\\eiutility.dll", assembly);
                            }
                            readResDestifcxbim("IxdeRoELIFCIrxMgd.dll", Vars.IxdeRopath.ToString() + "\\IxdeRoELIFCIrxMgd.dll", assembly);

                            // The _icad.mnu is extracted and renamed to <vvsfilename>.mnu. Any
                            // existing target is deleted first, because MoveTo does not overwrite.
                            readRes(Vars.vvsfilename + "_icad.mnu", Vars.IxdeRopath.ToString(), assembly);
                            FileInfo taskxml = new FileInfo(Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "_icad.mnu");
                            FileInfo taskxml1 = new FileInfo(Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + ".mnu");
                            if (taskxml1.Exists)
                                taskxml1.Delete();
                            if (taskxml.Exists)
                                taskxml.MoveTo(taskxml1.FullName);
                            // r17 swaps the .mnu for the _icad_2017 version and removes _icad.cui.
                            // Other releases only remove any leftover _icad_2017.mnu and
                            // _icad.cui.
                            if (sArray[2].ToLower().Contains("r17"))
                            {
                                // taskxml1 still names the .mnu path, so this deletes the file
                                // that was just moved into place, before the 2017 version takes
                                // its name.
                                taskxml1.Delete();
                                readRes(Vars.vvsfilename + "_icad_2017.mnu", Vars.IxdeRopath.ToString(), assembly);
                                FileInfo taskxml0 = new FileInfo(Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "_icad_2017.mnu");
                                FileInfo taskxml2 = new FileInfo(Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + ".mnu");
                                if (taskxml2.Exists)
                                    taskxml2.Delete();
                                if (taskxml0.Exists)
                                    taskxml0.MoveTo(taskxml2.FullName);
                                FileInfo taskcui = new FileInfo(Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "_icad.cui");
                                if (taskcui.Exists)
                                    taskcui.Delete();
                            }
                            else
                            {
                                FileInfo taskxml2 = new FileInfo(Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "_icad_2017.mnu");
                                if (taskxml2.Exists)
                                    taskxml2.Delete();
                                FileInfo taskcui = new FileInfo(Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "_icad.cui");
                                if (taskcui.Exists)
                                    taskcui.Delete();
                            }

                            // The icon menu is copied into the product folder, overwriting any
                            // earlier copy there.
                            readRes(Vars.vvsfilename + "_icon.mnu", Vars.IxdeRopath.ToString(), assembly);
                            FileInfo taskxmlicon = new FileInfo(Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "_icon.mnu");
                            FileInfo taskxml1Icon = new FileInfo(sArray[1] + "\\" + Vars.vvsfilename + "_icon.mnu");
                            taskxmlicon.CopyTo(taskxml1Icon.FullName, true);

                        }
                        FileInfo pcadlspfileinfo = new FileInfo(directorypathnew + "\\" + progecadautocad2lspfilename);
                        using (FileStream fsa = new FileStream(pcadlspfileinfo.FullName, FileMode.Create))
                        {
                            using (StreamWriter sw = new StreamWriter(fsa, Encoding.Default))
                            {
                                // This loader puts an escaped separator between the product folder
                                // and the UI.dll name. Otherwise its two guards follow the autocad
                                // ones, testing for the 64 or 32 dll in the install folder.
                                sw.WriteLine("(if (and (findfile \"IxdeRoEL.install\") (not (findfile \"" + sArray[1].Replace("\\", "\\\\") + "\\\\" + Vars.vvsfilename + "UI.dll\")))");
                                sw.WriteLine("(progn");
                                sw.WriteLine("(setenv \"el_ui_loaded\" \"0\")");
                                sw.WriteLine("(setenv \"el_validation_loaded\" \"0\")");
                                sw.WriteLine("(setenv \"el_validation_failed_reason\" \"ixderoelui.dll missing\")");
                                sw.WriteLine("(setenv \"el_searchpath_loaded\" \"0\")");
                                sw.WriteLine("(alert (strcat \"IxdeRo EL har sluta fungera korrekt\" \"\n\n" + sArray[1].Replace("\\", "\\\\") + "\\\\" + Vars.vvsfilename + "UI.dll fil är raderad.\" \"\n\nInstruktion för att reparera IxdeRo EL installationen.\" \"\n\nSäng IxdeRo EL och CAD program.\" \"\nStarta IxdeRo EL Verktyg.\" \"\nReparationsprocessen kommer att startas automatiskt.\")))");
                                if (Vars.Is64BitOperatingSystem == true && !sArray[2].ToLower().Contains("wow6432node"))
                                    sw.WriteLine("(if (and (findfile \"IxdeRoEL.install\") (not (findfile \"" + Vars.IxdeRopath.Replace("\\", "\\\\") + Vars.vvsfilename + "64.dll\")))");
                                else
                                    sw.WriteLine("(if (and (findfile \"IxdeRoEL.install\") (not (findfile \"" + Vars.IxdeRopath.Replace("\\", "\\\\") + Vars.vvsfilename + "32.dll\")))");
                                sw.WriteLine("(progn");
                                sw.WriteLine("(setenv \"el_arx_loaded\" \"0\")");
                                sw.WriteLine("(setenv \"el_ui_loaded\" \"0\")");
                                sw.WriteLine("(setenv \"el_validation_loaded\" \"0\")");
                                sw.WriteLine("(setenv \"el_validation_failed_reason\" \"ixderoel.dll missing\")");
                                sw.WriteLine("(setenv \"el_searchpath_loaded\" \"0\")");
                                if (Vars.Is64BitOperatingSystem == true && !sArray[2].ToLower().Contains("wow6432node"))
                                    sw.WriteLine("(alert (strcat \"IxdeRo EL har sluta fungera korrekt\" \"\n\n" + Vars.IxdeRopath.Replace("\\", "\\\\") + Vars.vvsfilename + "64.dll fil är raderad.\" \"\n\nInstruktion för att reparera IxdeRo EL installationen.\" \"\n\nSäng IxdeRo EL och CAD program.\" \"\nStarta IxdeRo EL Verktyg.\" \"\nReparationsprocessen kommer att startas automatiskt.\")))");
                                else
                                    sw.WriteLine("(alert (strcat \"IxdeRo EL har sluta fungera korrekt\" \"\n\n" + Vars.IxdeRopath.Replace("\\", "\\\\") + Vars.vvsfilename + "32.dll fil är raderad.\" \"\n\nInstruktion för att reparera IxdeRo EL installationen.\" \"\n\nSäng IxdeRo EL och CAD program.\" \"\nStarta IxdeRo EL Verktyg.\" \"\nReparationsprocessen kommer att startas automatiskt.\")))");
                                sw.WriteLine("(progn");
                                sw.WriteLine("        (setq oldmnuloaded (menugroup \"eld\")) (if oldmnuloaded (command \"_menuunload\" \"eld\")) ");
                                sw.WriteLine(" (if (and (findfile \"" + directorypathnew + Vars.vvsfilename + "_menuunload.lsp\") (not (findfile \"" + directorypathnew + Vars.vvsfilename + "_menuunload.done\")))");
                                sw.WriteLine("   (progn");
                                sw.WriteLine("        (if (menugroup \"eld2\") (command \"_menuunload\" \"eld2\"))");
                                sw.WriteLine("        (setq unloadfile (open \"" + directorypathnew + Vars.vvsfilename + "_menuunload.done\" \"w\"))");
                                sw.WriteLine("        (write-line \"(princ)\" unloadfile)");
                                sw.WriteLine("        (close unloadfile)");
                                sw.WriteLine("    )");
                                sw.WriteLine("  )");
                                sw.WriteLine("(setq loaded (menugroup \"eld2\"))");
                                // lspicad records whether the UI.dll is found. The menu step below
                                // runs only when lspicad is set and "eld2" is not loaded yet.
                                sw.WriteLine("(if (= (findfile \"" + sArray[1].Replace("\\", "\\\\") + "\\\\" + Vars.vvsfilename + "UI.dll\") nil) (setq lspicad nil) (setq lspicad t))");
                                sw.WriteLine("(if (and (= lspicad t) (= loaded nil))");
                                // r17 loads the .cui menu and other releases the .mnu. In both
                                // cases, loaded is set to t on load and to nil on unload, and the
                                // else arm unloads "eld2" when the UI.dll is not found.
                                if (sArray[2].ToLower().Contains("r17"))
                                {
                                    sw.WriteLine("(if (and (findfile \"" + directorypathnew + Vars.vvsfilename + ".cui\") (findfile \"" + sArray[1].Replace("\\", "\\\\") + "\\\\" + Vars.vvsfilename + "UI.dll\")) (progn (setq loaded t) (command \"_menuload\" \"" + directorypathnew + Vars.vvsfilename + ".cui\")) (progn (setq loaded nil) (if (menugroup \"eld2\") (command \"_menuunload\" \"eld2\"))))");
                                    sw.WriteLine("(if (= (findfile \"" + sArray[1].Replace("\\", "\\\\") + "\\\\" + Vars.vvsfilename + "UI.dll\") nil) (progn (setq loaded nil) (if (menugroup \"eld2\") (command \"_menuunload\" \"eld2\")))))");
                                }
                                else
                                {
                                    sw.WriteLine("(if (and (findfile \"" + directorypathnew + Vars.vvsfilename + ".mnu\") (findfile \"" + sArray[1].Replace("\\", "\\\\") + "\\\\" + Vars.vvsfilename + "UI.dll\")) (progn (setq loaded t) (command \"_menuload\" \"" + directorypathnew + Vars.vvsfilename + ".mnu\")) (progn (setq loaded nil) (if (menugroup \"eld2\") (command \"_menuunload\" \"eld2\"))))");
                                    sw.WriteLine("(if (= (findfile \"" + sArray[1].Replace("\\", "\\\\") + "\\\\" + Vars.vvsfilename + "UI.dll\") nil) (progn (setq loaded nil) (if (menugroup \"eld2\") (command \"_menuunload\" \"eld2\")))))");
                                }
                                // For the listed releases, the dll path is lower-cased with
                                // strcase before the (ads) membership test. Any other release, r11
                                // included, compares the path as written.
                                if (sArray[2].ToLower().Contains("r13") || sArray[2].ToLower().Contains("r14") || sArray[2].ToLower().Contains("r15") || sArray[2].ToLower().Contains("r16") || sArray[2].ToLower().Contains("r17") || sArray[2].ToLower().Contains("r18") || sArray[2].ToLower().Contains("r19") || sArray[2].ToLower().Contains("r20") || sArray[2].ToLower().Contains("r21") || sArray[2].ToLower().Contains("r22") || sArray[2].ToLower().Contains("r24"))
                                {
                                    if (Vars.Is64BitOperatingSystem == true && !sArray[2].ToLower().Contains("wow6432node"))
                                    {
                                        sw.WriteLine("(if (/= loaded nil) (if (= (member (strcase \"" + directorypathnew + Vars.vvsfilename + "64.dll\" t) (ads)) nil)");
                                    }
                                    else
                                    {
                                        sw.WriteLine("(if (/= loaded nil) (if (= (member (strcase \"" + directorypathnew + Vars.vvsfilename + "32.dll\" t) (ads)) nil)");
                                    }
                                }
                                else
                                {
                                    sw.WriteLine("(if (/= loaded nil) (if (= (member \"" + directorypathnew + Vars.vvsfilename + "32.dll\" (ads)) nil)");

                                }
                                // eld_dll_loaded is set to t before xload is tried, whether or not
                                // the dll and UI.dll are then found.
                                if (Vars.Is64BitOperatingSystem == true && !sArray[2].ToLower().Contains("wow6432node"))
                                {
                                    sw.WriteLine("(progn (setq eld_dll_loaded t) (if (and (findfile \"" + directorypathnew + Vars.vvsfilename + "64.dll\") (findfile \"" + sArray[1].Replace("\\", "\\\\") + "\\\\" + Vars.vvsfilename + "UI.dll\")) (xload \"" + directorypathnew + Vars.vvsfilename + "64.dll\"))");
                                }
                                else
                                {
                                    sw.WriteLine("(progn (setq eld_dll_loaded t) (if (and (findfile \"" + directorypathnew + Vars.vvsfilename + "32.dll\") (findfile \"" + sArray[1].Replace("\\", "\\\\") + "\\\\" + Vars.vvsfilename + "UI.dll\")) (xload \"" + directorypathnew + Vars.vvsfilename + "32.dll\"))");
                                }
                                sw.WriteLine(")))");
                                sw.WriteLine("(setq elstartuplisploaded 1)");
                                sw.WriteLine(")");
                                sw.WriteLine(")");
                                sw.WriteLine(")");
                                // copycproperties copies cproperties.config line by line into
                                // tempcproperties.config in the install folder. This loader
                                // defines it but does not call it.
                                sw.WriteLine("(defun copycproperties(/ line filed)");
                                // filed is opened for reading and filedw for writing. The while
                                // loop stops when read-line returns nil at the end of the file.
                                sw.WriteLine("(setq filed (open \"" + directorypathnew + "cproperties.config\" \"r\")");
                                sw.WriteLine("filedw(open \"" + directorypathnew + "tempcproperties.config\" \"w\") xmlstring nil)");
                                sw.WriteLine("(while");
                                sw.WriteLine("(setq line (read-line filed))");
                                sw.WriteLine("(write-line line filedw)");
                                sw.WriteLine(")");
                                sw.WriteLine("(close filedw)");
                                sw.WriteLine("(close filed)");
                                sw.WriteLine(")");
                                // textreadwrite rewrites cproperties.config from the temp copy.
                                // Each recognised SETENV line is replaced by one holding the
                                // current environment value, and every other line is copied
                                // unchanged.
                                sw.WriteLine("(defun textreadwrite (/ line filed)");
                                // The temp file written by copycproperties is the input here, so
                                // copycproperties must have run before this function is called.
                                sw.WriteLine("(setq filed (open \"" + directorypathnew + "tempcproperties.config\" \"r\")");
                                sw.WriteLine("filedw(open \"" + directorypathnew + "cproperties.config\" \"w\"))");
                                sw.WriteLine("(while");
                                sw.WriteLine("(setq line (read-line filed))");
                                // Each test compares the first 23 + key-length characters of the
                                // line with a fixed prefix: two spaces, <SETENV ENV=, the quoted
                                // key and " VALUE=". EL_LADDER_SCALE has 15 characters, giving 38.
                                // Steg_bredd has 10, giving 33. Renaming a key means updating its
                                // count too.
                                sw.WriteLine("(if (= (substr line 1 38) \"  <SETENV ENV=\\\"EL_LADDER_SCALE\\\" VALUE=\")");
                                sw.WriteLine("(write-line (strcat \"  <SETENV ENV=\\\"EL_LADDER_SCALE\\\" VALUE=\\\"\" (getenv \"EL_LADDER_SCALE\") \"\\\" />\") filedw)");
                                // The tests form one chain. Each replacing write-line is the
                                // then-branch, and the next test is its else-branch, so at most
                                // one replacement runs per line and the final write-line copies
                                // lines that match no key.
                                sw.WriteLine("(if (= (substr line 1 38) \"  <SETENV ENV=\\\"EL_LADDER_WIDTH\\\" VALUE=\")");
                                sw.WriteLine("(write-line (strcat \"  <SETENV ENV=\\\"EL_LADDER_WIDTH\\\" VALUE=\\\"\" (getenv \"EL_LADDER_WIDTH\") \"\\\" />\") filedw)");
                                sw.WriteLine("(if (= (substr line 1 42) \"  <SETENV ENV=\\\"Radiator_langdbredd\\\" VALUE=\")");
                                sw.WriteLine("(write-line (strcat \"  <SETENV ENV=\\\"Radiator_langdbredd\\\" VALUE=\\\"\" (getenv \"Radiator_langdbredd\") \"\\\" />\") filedw)");
                                sw.WriteLine("(if (= (substr line 1 33) \"  <SETENV ENV=\\\"Steg_bredd\\\" VALUE=\")");
                                sw.WriteLine("(write-line (strcat \"  <SETENV ENV=\\\"Steg_bredd\\\" VALUE=\\\"\" (getenv \"Steg_bredd\") \"\\\" />\") filedw)");
                                sw.WriteLine("(if (= (substr line 1 39) \"  <SETENV ENV=\\\"Steg_pline_bredd\\\" VALUE=\")");
                                sw.WriteLine("(write-line (strcat \"  <SETENV ENV=\\\"Steg_pline_bredd\\\" VALUE=\\\"\" (getenv \"Steg_pline_bredd\") \"\\\" />\") filedw)");
                                sw.WriteLine("(if (= (substr line 1 40) \"  <SETENV ENV=\\\"R_EL_LADDER_SCALE\\\" VALUE=\")");
                                sw.WriteLine("(write-line (strcat \"  <SETENV ENV=\\\"R_EL_LADDER_SCALE\\\" VALUE=\\\"\" (getenv \"R_EL_LADDER_SCALE\") \"\\\" />\") filedw)");
                                sw.WriteLine("(if (= (substr line 1 40) \"  <SETENV ENV=\\\"R_EL_LADDER_WIDTH\\\" VALUE=\")");
                                sw.WriteLine("(write-line (strcat \"  <SETENV ENV=\\\"R_EL_LADDER_WIDTH\\\" VALUE=\\\"\" (getenv \"R_EL_LADDER_WIDTH\") \"\\\" />\") filedw)");
                                sw.WriteLine("(if (= (substr line 1 40) \"  <SETENV ENV=\\\"F_EL_LADDER_WIDTH\\\" VALUE=\")");
                                sw.WriteLine("(write-line (strcat \"  <SETENV ENV=\\\"F_EL_LADDER_WIDTH\\\" VALUE=\\\"\" (getenv \"F_EL_LADDER_WIDTH\") \"\\\" />\") filedw)");
                                // From here, the same nine keys (LayDetD, SysName, LayCol,
                                // LayColD, LayLT, SysLT, SysLT<n>R, SysCol and SysLTW) repeat with
                                // each suffix 620, 631, 632, 633, 634, 641, 643, 644, 646, 681 and
                                // 682. That makes eleven groups and 99 tests.
                                sw.WriteLine("(if (= (substr line 1 33) \"  <SETENV ENV=\\\"LayDetD620\\\" VALUE=\")");
                                sw.WriteLine("(write-line (strcat \"  <SETENV ENV=\\\"LayDetD620\\\" VALUE=\\\"\" (getenv \"LayDetD620\") \"\\\" />\") filedw)");
                                sw.WriteLine("(if (= (substr line 1 33) \"  <SETENV ENV=\\\"SysName620\\\" VALUE=\")");
                                sw.WriteLine("(write-line (strcat \"  <SETENV ENV=\\\"SysName620\\\" VALUE=\\\"\" (getenv \"SysName620\") \"\\\" />\") filedw)");
                                sw.WriteLine("(if (= (substr line 1 32) \"  <SETENV ENV=\\\"LayCol620\\\" VALUE=\")");
                                sw.WriteLine("(write-line (strcat \"  <SETENV ENV=\\\"LayCol620\\\" VALUE=\\\"\" (getenv \"LayCol620\") \"\\\" />\") filedw)");
                                sw.WriteLine("(if (= (substr line 1 33) \"  <SETENV ENV=\\\"LayColD620\\\" VALUE=\")");
                                sw.WriteLine("(write-line (strcat \"  <SETENV ENV=\\\"LayColD620\\\" VALUE=\\\"\" (getenv \"LayColD620\") \"\\\" />\") filedw)");
                                sw.WriteLine("(if (= (substr line 1 31) \"  <SETENV ENV=\\\"LayLT620\\\" VALUE=\")");
                                sw.WriteLine("(write-line (strcat \"  <SETENV ENV=\\\"LayLT620\\\" VALUE=\\\"\" (getenv \"LayLT620\") \"\\\" />\") filedw)");
                                sw.WriteLine("(if (= (substr line 1 31) \"  <SETENV ENV=\\\"SysLT620\\\" VALUE=\")");
                                sw.WriteLine("(write-line (strcat \"  <SETENV ENV=\\\"SysLT620\\\" VALUE=\\\"\" (getenv \"SysLT620\") \"\\\" />\") filedw)");
                                sw.WriteLine("(if (= (substr line 1 32) \"  <SETENV ENV=\\\"SysLT620R\\\" VALUE=\")");
                                sw.WriteLine("(write-line (strcat \"  <SETENV ENV=\\\"SysLT620R\\\" VALUE=\\\"\" (getenv \"SysLT620R\") \"\\\" />\") filedw)");
                                sw.WriteLine("(if (= (substr line 1 32) \"  <SETENV ENV=\\\"SysCol620\\\" VALUE=\")");
                                sw.WriteLine("(write-line (strcat \"  <SETENV ENV=\\\"SysCol620\\\" VALUE=\\\"\" (getenv \"SysCol620\") \"\\\" />\") filedw)");
                                sw.WriteLine("(if (= (substr line 1 32) \"  <SETENV ENV=\\\"SysLTW620\\\" VALUE=\")");
                                sw.WriteLine("(write-line (strcat \"  <SETENV ENV=\\\"SysLTW620\\\" VALUE=\\\"\" (getenv \"SysLTW620\") \"\\\" />\") filedw)");
                                sw.WriteLine("(if (= (substr line 1 33) \"  <SETENV ENV=\\\"LayDetD631\\\" VALUE=\")");
                                sw.WriteLine("(write-line (strcat \"  <SETENV ENV=\\\"LayDetD631\\\" VALUE=\\\"\" (getenv \"LayDetD631\") \"\\\" />\") filedw)");
                                sw.WriteLine("(if (= (substr line 1 33) \"  <SETENV ENV=\\\"SysName631\\\" VALUE=\")");
                                sw.WriteLine("(write-line (strcat \"  <SETENV ENV=\\\"SysName631\\\" VALUE=\\\"\" (getenv \"SysName631\") \"\\\" />\") filedw)");
                                sw.WriteLine("(if (= (substr line 1 32) \"  <SETENV ENV=\\\"LayCol631\\\" VALUE=\")");
                                sw.WriteLine("(write-line (strcat \"  <SETENV ENV=\\\"LayCol631\\\" VALUE=\\\"\" (getenv \"LayCol631\") \"\\\" />\") filedw)");
                                sw.WriteLine("(if (= (substr line 1 33) \"  <SETENV ENV=\\\"LayColD631\\\" VALUE=\")");
                                sw.WriteLine("(write-line (strcat \"  <SETENV ENV=\\\"LayColD631\\\" VALUE=\\\"\" (getenv \"LayColD631\") \"\\\" />\") filedw)");
                                sw.WriteLine("(if (= (substr line 1 31) \"  <SETENV ENV=\\\"LayLT631\\\" VALUE=\")");
                                sw.WriteLine("(write-line (strcat \"  <SETENV ENV=\\\"LayLT631\\\" VALUE=\\\"\" (getenv \"LayLT631\") \"\\\" />\") filedw)");
                                sw.WriteLine("(if (= (substr line 1 31) \"  <SETENV ENV=\\\"SysLT631\\\" VALUE=\")");
                                sw.WriteLine("(write-line (strcat \"  <SETENV ENV=\\\"SysLT631\\\" VALUE=\\\"\" (getenv \"SysLT631\") \"\\\" />\") filedw)");
                                sw.WriteLine("(if (= (substr line 1 32) \"  <SETENV ENV=\\\"SysLT631R\\\" VALUE=\")");
                                sw.WriteLine("(write-line (strcat \"  <SETENV ENV=\\\"SysLT631R\\\" VALUE=\\\"\" (getenv \"SysLT631R\") \"\\\" />\") filedw)");
                                sw.WriteLine("(if (= (substr line 1 32) \"  <SETENV ENV=\\\"SysCol631\\\" VALUE=\")");
                                sw.WriteLine("(write-line (strcat \"  <SETENV ENV=\\\"SysCol631\\\" VALUE=\\\"\" (getenv \"SysCol631\") \"\\\" />\") filedw)");
                                sw.WriteLine("(if (= (substr line 1 32) \"  <SETENV ENV=\\\"SysLTW631\\\" VALUE=\")");
                                sw.WriteLine("(write-line (strcat \"  <SETENV ENV=\\\"SysLTW631\\\" VALUE=\\\"\" (getenv \"SysLTW631\") \"\\\" />\") filedw)");
                                sw.WriteLine("(if (= (substr line 1 33) \"  <SETENV ENV=\\\"LayDetD632\\\" VALUE=\")");
                                sw.WriteLine("(write-line (strcat \"  <SETENV ENV=\\\"LayDetD632\\\" VALUE=\\\"\" (getenv \"LayDetD632\") \"\\\" />\") filedw)");
                                sw.WriteLine("(if (= (substr line 1 33) \"  <SETENV ENV=\\\"SysName632\\\" VALUE=\")");
                                sw.WriteLine("(write-line (strcat \"  <SETENV ENV=\\\"SysName632\\\" VALUE=\\\"\" (getenv \"SysName632\") \"\\\" />\") filedw)");
                                sw.WriteLine("(if (= (substr line 1 32) \"  <SETENV ENV=\\\"LayCol632\\\" VALUE=\")");
                                sw.WriteLine("(write-line (strcat \"  <SETENV ENV=\\\"LayCol632\\\" VALUE=\\\"\" (getenv \"LayCol632\") \"\\\" />\") filedw)");
                                sw.WriteLine("(if (= (substr line 1 33) \"  <SETENV ENV=\\\"LayColD632\\\" VALUE=\")");
                                sw.WriteLine("(write-line (strcat \"  <SETENV ENV=\\\"LayColD632\\\" VALUE=\\\"\" (getenv \"LayColD632\") \"\\\" />\") filedw)");
                                sw.WriteLine("(if (= (substr line 1 31) \"  <SETENV ENV=\\\"LayLT632\\\" VALUE=\")");
                                sw.WriteLine("(write-line (strcat \"  <SETENV ENV=\\\"LayLT632\\\" VALUE=\\\"\" (getenv \"LayLT632\") \"\\\" />\") filedw)");
                                sw.WriteLine("(if (= (substr line 1 31) \"  <SETENV ENV=\\\"SysLT632\\\" VALUE=\")");
                                sw.WriteLine("(write-line (strcat \"  <SETENV ENV=\\\"SysLT632\\\" VALUE=\\\"\" (getenv \"SysLT632\") \"\\\" />\") filedw)");
                                sw.WriteLine("(if (= (substr line 1 32) \"  <SETENV ENV=\\\"SysLT632R\\\" VALUE=\")");
                                sw.WriteLine("(write-line (strcat \"  <SETENV ENV=\\\"SysLT632R\\\" VALUE=\\\"\" (getenv \"SysLT632R\") \"\\\" />\") filedw)");
                                sw.WriteLine("(if (= (substr line 1 32) \"  <SETENV ENV=\\\"SysCol632\\\" VALUE=\")");
                                sw.WriteLine("(write-line (strcat \"  <SETENV ENV=\\\"SysCol632\\\" VALUE=\\\"\" (getenv \"SysCol632\") \"\\\" />\") filedw)");
                                sw.WriteLine("(if (= (substr line 1 32) \"  <SETENV ENV=\\\"SysLTW632\\\" VALUE=\")");
                                sw.WriteLine("(write-line (strcat \"  <SETENV ENV=\\\"SysLTW632\\\" VALUE=\\\"\" (getenv \"SysLTW632\") \"\\\" />\") filedw)");
                                sw.WriteLine("(if (= (substr line 1 33) \"  <SETENV ENV=\\\"LayDetD633\\\" VALUE=\")");
                                sw.WriteLine("(write-line (strcat \"  <SETENV ENV=\\\"LayDetD633\\\" VALUE=\\\"\" (getenv \"LayDetD633\") \"\\\" />\") filedw)");
                                sw.WriteLine("(if (= (substr line 1 33) \"  <SETENV ENV=\\\"SysName633\\\" VALUE=\")");
                                sw.WriteLine("(write-line (strcat \"  <SETENV ENV=\\\"SysName633\\\" VALUE=\\\"\" (getenv \"SysName633\") \"\\\" />\") filedw)");
                                sw.WriteLine("(if (= (substr line 1 32) \"  <SETENV ENV=\\\"LayCol633\\\" VALUE=\")");
                                sw.WriteLine("(write-line (strcat \"  <SETENV ENV=\\\"LayCol633\\\" VALUE=\\\"\" (getenv \"LayCol633\") \"\\\" />\") filedw)");
                                sw.WriteLine("(if (= (substr line 1 33) \"  <SETENV ENV=\\\"LayColD633\\\" VALUE=\")");
                                sw.WriteLine("(write-line (strcat \"  <SETENV ENV=\\\"LayColD633\\\" VALUE=\\\"\" (getenv \"LayColD633\") \"\\\" />\") filedw)");
                                sw.WriteLine("(if (= (substr line 1 31) \"  <SETENV ENV=\\\"LayLT633\\\" VALUE=\")");
                                sw.WriteLine("(write-line (strcat \"  <SETENV ENV=\\\"LayLT633\\\" VALUE=\\\"\" (getenv \"LayLT633\") \"\\\" />\") filedw)");
                                sw.WriteLine("(if (= (substr line 1 31) \"  <SETENV ENV=\\\"SysLT633\\\" VALUE=\")");
                                sw.WriteLine("(write-line (strcat \"  <SETENV ENV=\\\"SysLT633\\\" VALUE=\\\"\" (getenv \"SysLT633\") \"\\\" />\") filedw)");
                                sw.WriteLine("(if (= (substr line 1 32) \"  <SETENV ENV=\\\"SysLT633R\\\" VALUE=\")");
                                sw.WriteLine("(write-line (strcat \"  <SETENV ENV=\\\"SysLT633R\\\" VALUE=\\\"\" (getenv \"SysLT633R\") \"\\\" />\") filedw)");
                                sw.WriteLine("(if (= (substr line 1 32) \"  <SETENV ENV=\\\"SysCol633\\\" VALUE=\")");
                                sw.WriteLine("(write-line (strcat \"  <SETENV ENV=\\\"SysCol633\\\" VALUE=\\\"\" (getenv \"SysCol633\") \"\\\" />\") filedw)");
                                sw.WriteLine("(if (= (substr line 1 32) \"  <SETENV ENV=\\\"SysLTW633\\\" VALUE=\")");
                                sw.WriteLine("(write-line (strcat \"  <SETENV ENV=\\\"SysLTW633\\\" VALUE=\\\"\" (getenv \"SysLTW633\") \"\\\" />\") filedw)");
                                sw.WriteLine("(if (= (substr line 1 33) \"  <SETENV ENV=\\\"LayDetD634\\\" VALUE=\")");
                                sw.WriteLine("(write-line (strcat \"  <SETENV ENV=\\\"LayDetD634\\\" VALUE=\\\"\" (getenv \"LayDetD634\") \"\\\" />\") filedw)");
                                sw.WriteLine("(if (= (substr line 1 33) \"  <SETENV ENV=\\\"SysName634\\\" VALUE=\")");
                                sw.WriteLine("(write-line (strcat \"  <SETENV ENV=\\\"SysName634\\\" VALUE=\\\"\" (getenv \"SysName634\") \"\\\" />\") filedw)");
                                sw.WriteLine("(if (= (substr line 1 32) \"  <SETENV ENV=\\\"LayCol634\\\" VALUE=\")");
                                sw.WriteLine("(write-line (strcat \"  <SETENV ENV=\\\"LayCol634\\\" VALUE=\\\"\" (getenv \"LayCol634\") \"\\\" />\") filedw)");
                                sw.WriteLine("(if (= (substr line 1 33) \"  <SETENV ENV=\\\"LayColD634\\\" VALUE=\")");
                                sw.WriteLine("(write-line (strcat \"  <SETENV ENV=\\\"LayColD634\\\" VALUE=\\\"\" (getenv \"LayColD634\") \"\\\" />\") filedw)");
                                sw.WriteLine("(if (= (substr line 1 31) \"  <SETENV ENV=\\\"LayLT634\\\" VALUE=\")");
                                sw.WriteLine("(write-line (strcat \"  <SETENV ENV=\\\"LayLT634\\\" VALUE=\\\"\" (getenv \"LayLT634\") \"\\\" />\") filedw)");
                                sw.WriteLine("(if (= (substr line 1 31) \"  <SETENV ENV=\\\"SysLT634\\\" VALUE=\")");
                                sw.WriteLine("(write-line (strcat \"  <SETENV ENV=\\\"SysLT634\\\" VALUE=\\\"\" (getenv \"SysLT634\") \"\\\" />\") filedw)");
                                sw.WriteLine("(if (= (substr line 1 32) \"  <SETENV ENV=\\\"SysLT634R\\\" VALUE=\")");
                                sw.WriteLine("(write-line (strcat \"  <SETENV ENV=\\\"SysLT634R\\\" VALUE=\\\"\" (getenv \"SysLT634R\") \"\\\" />\") filedw)");
                                sw.WriteLine("(if (= (substr line 1 32) \"  <SETENV ENV=\\\"SysCol634\\\" VALUE=\")");
                                sw.WriteLine("(write-line (strcat \"  <SETENV ENV=\\\"SysCol634\\\" VALUE=\\\"\" (getenv \"SysCol634\") \"\\\" />\") filedw)");
                                sw.WriteLine("(if (= (substr line 1 32) \"  <SETENV ENV=\\\"SysLTW634\\\" VALUE=\")");
                                sw.WriteLine("(write-line (strcat \"  <SETENV ENV=\\\"SysLTW634\\\" VALUE=\\\"\" (getenv \"SysLTW634\") \"\\\" />\") filedw)");
                                sw.WriteLine("(if (= (substr line 1 33) \"  <SETENV ENV=\\\"LayDetD641\\\" VALUE=\")");
                                sw.WriteLine("(write-line (strcat \"  <SETENV ENV=\\\"LayDetD641\\\" VALUE=\\\"\" (getenv \"LayDetD641\") \"\\\" />\") filedw)");
                                sw.WriteLine("(if (= (substr line 1 33) \"  <SETENV ENV=\\\"SysName641\\\" VALUE=\")");
                                sw.WriteLine("(write-line (strcat \"  <SETENV ENV=\\\"SysName641\\\" VALUE=\\\"\" (getenv \"SysName641\") \"\\\" />\") filedw)");
                                sw.WriteLine("(if (= (substr line 1 32) \"  <SETENV ENV=\\\"LayCol641\\\" VALUE=\")");
                                sw.WriteLine("(write-line (strcat \"  <SETENV ENV=\\\"LayCol641\\\" VALUE=\\\"\" (getenv \"LayCol641\") \"\\\" />\") filedw)");
                                sw.WriteLine("(if (= (substr line 1 33) \"  <SETENV ENV=\\\"LayColD641\\\" VALUE=\")");
                                sw.WriteLine("(write-line (strcat \"  <SETENV ENV=\\\"LayColD641\\\" VALUE=\\\"\" (getenv \"LayColD641\") \"\\\" />\") filedw)");
                                sw.WriteLine("(if (= (substr line 1 31) \"  <SETENV ENV=\\\"LayLT641\\\" VALUE=\")");
                                sw.WriteLine("(write-line (strcat \"  <SETENV ENV=\\\"LayLT641\\\" VALUE=\\\"\" (getenv \"LayLT641\") \"\\\" />\") filedw)");
                                sw.WriteLine("(if (= (substr line 1 31) \"  <SETENV ENV=\\\"SysLT641\\\" VALUE=\")");
                                sw.WriteLine("(write-line (strcat \"  <SETENV ENV=\\\"SysLT641\\\" VALUE=\\\"\" (getenv \"SysLT641\") \"\\\" />\") filedw)");
                                sw.WriteLine("(if (= (substr line 1 32) \"  <SETENV ENV=\\\"SysLT641R\\\" VALUE=\")");
                                sw.WriteLine("(write-line (strcat \"  <SETENV ENV=\\\"SysLT641R\\\" VALUE=\\\"\" (getenv \"SysLT641R\") \"\\\" />\") filedw)");
                                sw.WriteLine("(if (= (substr line 1 32) \"  <SETENV ENV=\\\"SysCol641\\\" VALUE=\")");
                                sw.WriteLine("(write-line (strcat \"  <SETENV ENV=\\\"SysCol641\\\" VALUE=\\\"\" (getenv \"SysCol641\") \"\\\" />\") filedw)");
                                sw.WriteLine("(if (= (substr line 1 32) \"  <SETENV ENV=\\\"SysLTW641\\\" VALUE=\")");
                                sw.WriteLine("(write-line (strcat \"  <SETENV ENV=\\\"SysLTW641\\\" VALUE=\\\"\" (getenv \"SysLTW641\") \"\\\" />\") filedw)");
                                sw.WriteLine("(if (= (substr line 1 33) \"  <SETENV ENV=\\\"LayDetD643\\\" VALUE=\")");
                                sw.WriteLine("(write-line (strcat \"  <SETENV ENV=\\\"LayDetD643\\\" VALUE=\\\"\" (getenv \"LayDetD643\") \"\\\" />\") filedw)");
                                sw.WriteLine("(if (= (substr line 1 33) \"  <SETENV ENV=\\\"SysName643\\\" VALUE=\")");
                                sw.WriteLine("(write-line (strcat \"  <SETENV ENV=\\\"SysName643\\\" VALUE=\\\"\" (getenv \"SysName643\") \"\\\" />\") filedw)");
                                sw.WriteLine("(if (= (substr line 1 32) \"  <SETENV ENV=\\\"LayCol643\\\" VALUE=\")");
                                sw.WriteLine("(write-line (strcat \"  <SETENV ENV=\\\"LayCol643\\\" VALUE=\\\"\" (getenv \"LayCol643\") \"\\\" />\") filedw)");
                                sw.WriteLine("(if (= (substr line 1 33) \"  <SETENV ENV=\\\"LayColD643\\\" VALUE=\")");
                                sw.WriteLine("(write-line (strcat \"  <SETENV ENV=\\\"LayColD643\\\" VALUE=\\\"\" (getenv \"LayColD643\") \"\\\" />\") filedw)");
                                sw.WriteLine("(if (= (substr line 1 31) \"  <SETENV ENV=\\\"LayLT643\\\" VALUE=\")");
                                sw.WriteLine("(write-line (strcat \"  <SETENV ENV=\\\"LayLT643\\\" VALUE=\\\"\" (getenv \"LayLT643\") \"\\\" />\") filedw)");
                                sw.WriteLine("(if (= (substr line 1 31) \"  <SETENV ENV=\\\"SysLT643\\\" VALUE=\")");
                                sw.WriteLine("(write-line (strcat \"  <SETENV ENV=\\\"SysLT643\\\" VALUE=\\\"\" (getenv \"SysLT643\") \"\\\" />\") filedw)");
                                sw.WriteLine("(if (= (substr line 1 32) \"  <SETENV ENV=\\\"SysLT643R\\\" VALUE=\")");
                                sw.WriteLine("(write-line (strcat \"  <SETENV ENV=\\\"SysLT643R\\\" VALUE=\\\"\" (getenv \"SysLT643R\") \"\\\" />\") filedw)");
                                sw.WriteLine("(if (= (substr line 1 32) \"  <SETENV ENV=\\\"SysCol643\\\" VALUE=\")");
                                sw.WriteLine("(write-line (strcat \"  <SETENV ENV=\\\"SysCol643\\\" VALUE=\\\"\" (getenv \"SysCol643\") \"\\\" />\") filedw)");
                                sw.WriteLine("(if (= (substr line 1 32) \"  <SETENV ENV=\\\"SysLTW643\\\" VALUE=\")");
                                sw.WriteLine("(write-line (strcat \"  <SETENV ENV=\\\"SysLTW643\\\" VALUE=\\\"\" (getenv \"SysLTW643\") \"\\\" />\") filedw)");
                                sw.WriteLine("(if (= (substr line 1 33) \"  <SETENV ENV=\\\"LayDetD644\\\" VALUE=\")");
                                sw.WriteLine("(write-line (strcat \"  <SETENV ENV=\\\"LayDetD644\\\" VALUE=\\\"\" (getenv \"LayDetD644\") \"\\\" />\") filedw)");
                                sw.WriteLine("(if (= (substr line 1 33) \"  <SETENV ENV=\\\"SysName644\\\" VALUE=\")");
                                sw.WriteLine("(write-line (strcat \"  <SETENV ENV=\\\"SysName644\\\" VALUE=\\\"\" (getenv \"SysName644\") \"\\\" />\") filedw)");
                                sw.WriteLine("(if (= (substr line 1 32) \"  <SETENV ENV=\\\"LayCol644\\\" VALUE=\")");
                                sw.WriteLine("(write-line (strcat \"  <SETENV ENV=\\\"LayCol644\\\" VALUE=\\\"\" (getenv \"LayCol644\") \"\\\" />\") filedw)");
                                sw.WriteLine("(if (= (substr line 1 33) \"  <SETENV ENV=\\\"LayColD644\\\" VALUE=\")");
                                sw.WriteLine("(write-line (strcat \"  <SETENV ENV=\\\"LayColD644\\\" VALUE=\\\"\" (getenv \"LayColD644\") \"\\\" />\") filedw)");
                                sw.WriteLine("(if (= (substr line 1 31) \"  <SETENV ENV=\\\"LayLT644\\\" VALUE=\")");
                                sw.WriteLine("(write-line (strcat \"  <SETENV ENV=\\\"LayLT644\\\" VALUE=\\\"\" (getenv \"LayLT644\") \"\\\" />\") filedw)");
                                sw.WriteLine("(if (= (substr line 1 31) \"  <SETENV ENV=\\\"SysLT644\\\" VALUE=\")");
                                sw.WriteLine("(write-line (strcat \"  <SETENV ENV=\\\"SysLT644\\\" VALUE=\\\"\" (getenv \"SysLT644\") \"\\\" />\") filedw)");
                                sw.WriteLine("(if (= (substr line 1 32) \"  <SETENV ENV=\\\"SysLT644R\\\" VALUE=\")");
                                sw.WriteLine("(write-line (strcat \"  <SETENV ENV=\\\"SysLT644R\\\" VALUE=\\\"\" (getenv \"SysLT644R\") \"\\\" />\") filedw)");
                                sw.WriteLine("(if (= (substr line 1 32) \"  <SETENV ENV=\\\"SysCol644\\\" VALUE=\")");
                                sw.WriteLine("(write-line (strcat \"  <SETENV ENV=\\\"SysCol644\\\" VALUE=\\\"\" (getenv \"SysCol644\") \"\\\" />\") filedw)");
                                sw.WriteLine("(if (= (substr line 1 32) \"  <SETENV ENV=\\\"SysLTW644\\\" VALUE=\")");
                                sw.WriteLine("(write-line (strcat \"  <SETENV ENV=\\\"SysLTW644\\\" VALUE=\\\"\" (getenv \"SysLTW644\") \"\\\" />\") filedw)");
                                sw.WriteLine("(if (= (substr line 1 33) \"  <SETENV ENV=\\\"LayDetD646\\\" VALUE=\")");
                                sw.WriteLine("(write-line (strcat \"  <SETENV ENV=\\\"LayDetD646\\\" VALUE=\\\"\" (getenv \"LayDetD646\") \"\\\" />\") filedw)");
                                sw.WriteLine("(if (= (substr line 1 33) \"  <SETENV ENV=\\\"SysName646\\\" VALUE=\")");
                                sw.WriteLine("(write-line (strcat \"  <SETENV ENV=\\\"SysName646\\\" VALUE=\\\"\" (getenv \"SysName646\") \"\\\" />\") filedw)");
                                sw.WriteLine("(if (= (substr line 1 32) \"  <SETENV ENV=\\\"LayCol646\\\" VALUE=\")");
                                sw.WriteLine("(write-line (strcat \"  <SETENV ENV=\\\"LayCol646\\\" VALUE=\\\"\" (getenv \"LayCol646\") \"\\\" />\") filedw)");
                                sw.WriteLine("(if (= (substr line 1 33) \"  <SETENV ENV=\\\"LayColD646\\\" VALUE=\")");
                                sw.WriteLine("(write-line (strcat \"  <SETENV ENV=\\\"LayColD646\\\" VALUE=\\\"\" (getenv \"LayColD646\") \"\\\" />\") filedw)");
                                sw.WriteLine("(if (= (substr line 1 31) \"  <SETENV ENV=\\\"LayLT646\\\" VALUE=\")");
                                sw.WriteLine("(write-line (strcat \"  <SETENV ENV=\\\"LayLT646\\\" VALUE=\\\"\" (getenv \"LayLT646\") \"\\\" />\") filedw)");
                                sw.WriteLine("(if (= (substr line 1 31) \"  <SETENV ENV=\\\"SysLT646\\\" VALUE=\")");
                                sw.WriteLine("(write-line (strcat \"  <SETENV ENV=\\\"SysLT646\\\" VALUE=\\\"\" (getenv \"SysLT646\") \"\\\" />\") filedw)");
                                sw.WriteLine("(if (= (substr line 1 32) \"  <SETENV ENV=\\\"SysLT646R\\\" VALUE=\")");
                                sw.WriteLine("(write-line (strcat \"  <SETENV ENV=\\\"SysLT646R\\\" VALUE=\\\"\" (getenv \"SysLT646R\") \"\\\" />\") filedw)");
                                sw.WriteLine("(if (= (substr line 1 32) \"  <SETENV ENV=\\\"SysCol646\\\" VALUE=\")");
                                sw.WriteLine("(write-line (strcat \"  <SETENV ENV=\\\"SysCol646\\\" VALUE=\\\"\" (getenv \"SysCol646\") \"\\\" />\") filedw)");
                                sw.WriteLine("(if (= (substr line 1 32) \"  <SETENV ENV=\\\"SysLTW646\\\" VALUE=\")");
                                sw.WriteLine("(write-line (strcat \"  <SETENV ENV=\\\"SysLTW646\\\" VALUE=\\\"\" (getenv \"SysLTW646\") \"\\\" />\") filedw)");
                                sw.WriteLine("(if (= (substr line 1 33) \"  <SETENV ENV=\\\"LayDetD681\\\" VALUE=\")");
                                sw.WriteLine("(write-line (strcat \"  <SETENV ENV=\\\"LayDetD681\\\" VALUE=\\\"\" (getenv \"LayDetD681\") \"\\\" />\") filedw)");
                                sw.WriteLine("(if (= (substr line 1 33) \"  <SETENV ENV=\\\"SysName681\\\" VALUE=\")");
                                sw.WriteLine("(write-line (strcat \"  <SETENV ENV=\\\"SysName681\\\" VALUE=\\\"\" (getenv \"SysName681\") \"\\\" />\") filedw)");
                                sw.WriteLine("(if (= (substr line 1 32) \"  <SETENV ENV=\\\"LayCol681\\\" VALUE=\")");
                                sw.WriteLine("(write-line (strcat \"  <SETENV ENV=\\\"LayCol681\\\" VALUE=\\\"\" (getenv \"LayCol681\") \"\\\" />\") filedw)");
                                sw.WriteLine("(if (= (substr line 1 33) \"  <SETENV ENV=\\\"LayColD681\\\" VALUE=\")");
                                sw.WriteLine("(write-line (strcat \"  <SETENV ENV=\\\"LayColD681\\\" VALUE=\\\"\" (getenv \"LayColD681\") \"\\\" />\") filedw)");
                                sw.WriteLine("(if (= (substr line 1 31) \"  <SETENV ENV=\\\"LayLT681\\\" VALUE=\")");
                                sw.WriteLine("(write-line (strcat \"  <SETENV ENV=\\\"LayLT681\\\" VALUE=\\\"\" (getenv \"LayLT681\") \"\\\" />\") filedw)");
                                sw.WriteLine("(if (= (substr line 1 31) \"  <SETENV ENV=\\\"SysLT681\\\" VALUE=\")");
                                sw.WriteLine("(write-line (strcat \"  <SETENV ENV=\\\"SysLT681\\\" VALUE=\\\"\" (getenv \"SysLT681\") \"\\\" />\") filedw)");
                                sw.WriteLine("(if (= (substr line 1 32) \"  <SETENV ENV=\\\"SysLT681R\\\" VALUE=\")");
                                sw.WriteLine("(write-line (strcat \"  <SETENV ENV=\\\"SysLT681R\\\" VALUE=\\\"\" (getenv \"SysLT681R\") \"\\\" />\") filedw)");
                                sw.WriteLine("(if (= (substr line 1 32) \"  <SETENV ENV=\\\"SysCol681\\\" VALUE=\")");
                                sw.WriteLine("(write-line (strcat \"  <SETENV ENV=\\\"SysCol681\\\" VALUE=\\\"\" (getenv \"SysCol681\") \"\\\" />\") filedw)");
                                sw.WriteLine("(if (= (substr line 1 32) \"  <SETENV ENV=\\\"SysLTW681\\\" VALUE=\")");
                                sw.WriteLine("(write-line (strcat \"  <SETENV ENV=\\\"SysLTW681\\\" VALUE=\\\"\" (getenv \"SysLTW681\") \"\\\" />\") filedw)");
                                sw.WriteLine("(if (= (substr line 1 33) \"  <SETENV ENV=\\\"LayDetD682\\\" VALUE=\")");
                                sw.WriteLine("(write-line (strcat \"  <SETENV ENV=\\\"LayDetD682\\\" VALUE=\\\"\" (getenv \"LayDetD682\") \"\\\" />\") filedw)");
                                sw.WriteLine("(if (= (substr line 1 33) \"  <SETENV ENV=\\\"SysName682\\\" VALUE=\")");
                                sw.WriteLine("(write-line (strcat \"  <SETENV ENV=\\\"SysName682\\\" VALUE=\\\"\" (getenv \"SysName682\") \"\\\" />\") filedw)");
                                sw.WriteLine("(if (= (substr line 1 32) \"  <SETENV ENV=\\\"LayCol682\\\" VALUE=\")");
                                sw.WriteLine("(write-line (strcat \"  <SETENV ENV=\\\"LayCol682\\\" VALUE=\\\"\" (getenv \"LayCol682\") \"\\\" />\") filedw)");
                                sw.WriteLine("(if (= (substr line 1 33) \"  <SETENV ENV=\\\"LayColD682\\\" VALUE=\")");
                                sw.WriteLine("(write-line (strcat \"  <SETENV ENV=\\\"LayColD682\\\" VALUE=\\\"\" (getenv \"LayColD682\") \"\\\" />\") filedw)");
                                sw.WriteLine("(if (= (substr line 1 31) \"  <SETENV ENV=\\\"LayLT682\\\" VALUE=\")");
                                sw.WriteLine("(write-line (strcat \"  <SETENV ENV=\\\"LayLT682\\\" VALUE=\\\"\" (getenv \"LayLT682\") \"\\\" />\") filedw)");
                                sw.WriteLine("(if (= (substr line 1 31) \"  <SETENV ENV=\\\"SysLT682\\\" VALUE=\")");
                                sw.WriteLine("(write-line (strcat \"  <SETENV ENV=\\\"SysLT682\\\" VALUE=\\\"\" (getenv \"SysLT682\") \"\\\" />\") filedw)");
                                sw.WriteLine("(if (= (substr line 1 32) \"  <SETENV ENV=\\\"SysLT682R\\\" VALUE=\")");
                                sw.WriteLine("(write-line (strcat \"  <SETENV ENV=\\\"SysLT682R\\\" VALUE=\\\"\" (getenv \"SysLT682R\") \"\\\" />\") filedw)");
                                sw.WriteLine("(if (= (substr line 1 32) \"  <SETENV ENV=\\\"SysCol682\\\" VALUE=\")");
                                sw.WriteLine("(write-line (strcat \"  <SETENV ENV=\\\"SysCol682\\\" VALUE=\\\"\" (getenv \"SysCol682\") \"\\\" />\") filedw)");
                                sw.WriteLine("(if (= (substr line 1 32) \"  <SETENV ENV=\\\"SysLTW682\\\" VALUE=\")");
                                sw.WriteLine("(write-line (strcat \"  <SETENV ENV=\\\"SysLTW682\\\" VALUE=\\\"\" (getenv \"SysLTW682\") \"\\\" />\") filedw)");
                                sw.WriteLine("(if (= (substr line 1 31) \"  <SETENV ENV=\\\"E_60000V\\\" VALUE=\")");
                                sw.WriteLine("(write-line (strcat \"  <SETENV ENV=\\\"E_60000V\\\" VALUE=\\\"\" (getenv \"E-60000V\") \"\\\" />\") filedw)");
                                sw.WriteLine("(write-line line filedw)");
                                // There is one closing line per opened test: 8 + 99 + 1 = 108
                                // tests and 108 closing lines. Adding or removing a key means
                                // adding or removing one of each.
                                sw.WriteLine(")");
                                sw.WriteLine(")");
                                sw.WriteLine(")");
                                sw.WriteLine(")");
                                sw.WriteLine(")");
                                sw.WriteLine(")");
                                sw.WriteLine(")");
                                sw.WriteLine(")");
                                sw.WriteLine(")");
                                sw.WriteLine(")");
                                sw.WriteLine(")");
                                sw.WriteLine(")");
                                sw.WriteLine(")");
                                sw.WriteLine(")");
                                sw.WriteLine(")");
                                sw.WriteLine(")");
                                sw.WriteLine(")");
                                sw.WriteLine(")");
                                sw.WriteLine(")");
                                sw.WriteLine(")");
                                sw.WriteLine(")");
                                sw.WriteLine(")");
                                sw.WriteLine(")");
                                sw.WriteLine(")");
                                sw.WriteLine(")");
                                sw.WriteLine(")");
                                sw.WriteLine(")");
                                sw.WriteLine(")");
                                sw.WriteLine(")");
                                sw.WriteLine(")");
                                sw.WriteLine(")");
                                sw.WriteLine(")");
                                sw.WriteLine(")");
                                sw.WriteLine(")");
                                sw.WriteLine(")");
                                sw.WriteLine(")");
                                sw.WriteLine(")");
                                sw.WriteLine(")");
                                sw.WriteLine(")");
                                sw.WriteLine(")");
                                sw.WriteLine(")");
                                sw.WriteLine(")");
                                sw.WriteLine(")");
                                sw.WriteLine(")");
                                sw.WriteLine(")");
                                sw.WriteLine(")");
                                sw.WriteLine(")");
                                sw.WriteLine(")");
                                sw.WriteLine(")");
                                sw.WriteLine(")");
                                sw.WriteLine(")");
                                sw.WriteLine(")");
                                sw.WriteLine(")");
                                sw.WriteLine(")");
                                sw.WriteLine(")");
                                sw.WriteLine(")");
                                sw.WriteLine(")");
                                sw.WriteLine(")");
                                sw.WriteLine(")");
                                sw.WriteLine(")");
                                sw.WriteLine(")");
                                sw.WriteLine(")");
                                sw.WriteLine(")");
                                sw.WriteLine(")");
                                sw.WriteLine(")");
                                sw.WriteLine(")");
                                sw.WriteLine(")");
                                sw.WriteLine(")");
                                sw.WriteLine(")");
                                sw.WriteLine(")");
                                sw.WriteLine(")");
                                sw.WriteLine(")");
                                sw.WriteLine(")");
                                sw.WriteLine(")");
                                sw.WriteLine(")");
                                sw.WriteLine(")");
                                sw.WriteLine(")");
                                sw.WriteLine(")");
                                sw.WriteLine(")");
                                sw.WriteLine(")");
                                sw.WriteLine(")");
                                sw.WriteLine(")");
                                sw.WriteLine(")");
                                sw.WriteLine(")");
                                sw.WriteLine(")");
                                sw.WriteLine(")");
                                sw.WriteLine(")");
                                sw.WriteLine(")");
                                sw.WriteLine(")");
                                sw.WriteLine(")");
                                sw.WriteLine(")");
                                sw.WriteLine(")");
                                sw.WriteLine(")");
                                sw.WriteLine(")");
                                sw.WriteLine(")");
                                sw.WriteLine(")");
                                sw.WriteLine(")");
                                sw.WriteLine(")");
                                sw.WriteLine(")");
                                sw.WriteLine(")");
                                sw.WriteLine(")");
                                sw.WriteLine(")");
                                sw.WriteLine(")");
                                sw.WriteLine(")");
                                sw.WriteLine(")");
                                sw.WriteLine(")");
                                sw.WriteLine(")");
                                sw.WriteLine(")");
                                sw.WriteLine("(close filedw)");
                                sw.WriteLine("(close filed)");
                                sw.WriteLine(")");

                                // The main LISP is loaded once, under the license and
                                // eldLispLoaded conditions. DalbeLor.dll is NETLOADed first while
                                // vlaoffset is nil.
                                sw.WriteLine("(if (and (= eldLispLoaded nil) (= (getenv \"evalidlicense\") \"TRUE\"))");
                                // Both the main LISP in the install folder and the UI.dll in the
                                // product folder must be found. The UI.dll path here carries an
                                // escaped separator after the folder.
                                sw.WriteLine("(if (and (findfile \"" + directorypathnew + Vars.vvsfilename + ".lsp\") (findfile \"" + sArray[1].Replace("\\", "\\\\") + "\\\\" + Vars.vvsfilename + "UI.dll\"))");
                                sw.WriteLine("(progn");
                                // r19 and the later releases in this list use NETLOAD for
                                // DalbeLor.dll. Earlier ones, r11 included, use NETLOADCLASSIC.
                                if (sArray[2].ToLower().Contains("r19") || sArray[2].ToLower().Contains("r20") || sArray[2].ToLower().Contains("r21") || sArray[2].ToLower().Contains("r22") || sArray[2].ToLower().Contains("r24"))
                                    sw.WriteLine("(if (= vlaoffset nil) (command \"NETLOAD\" (findfile \"DalbeLor.dll\")))");
                                else
                                    sw.WriteLine("(if (= vlaoffset nil) (command \"NETLOADCLASSIC\" (findfile \"DalbeLor.dll\")))");

                                sw.WriteLine("    (load \"" + directorypathnew + Vars.vvsfilename + ".lsp\")))");
                                sw.WriteLine(")");
                                sw.WriteLine("(setvar \"SDI\" 0)");
                                sw.WriteLine("(setvar \"MENUBAR\" 1)");
                                sw.WriteLine("(setvar \"insunits\" 4)");
                                sw.WriteLine("(if (eq (getenv \"E-64680\") nil)(setenv \"E-64680\" \"E-64680----\"))");
                                sw.WriteLine("(if (findfile \"IxdeRoEL_getApplicationStatus.lsp\") (load \"IxdeRoEL_getApplicationStatus.lsp\"))");
                                // This loader calls el_irxmgd_loadc after loading the BATTE
                                // script, where the other loaders call el_brxmgd_loadc.
                                sw.WriteLine("(if (findfile \"" + directorypathnew + "IxdeRoEL_CBATTE.lsp\") (progn (load \"" + directorypathnew + "IxdeRoEL_CBATTE.lsp\") (el_irxmgd_loadc)))");
                            }
                        }
                        // The loader is copied into the product folder, overwriting the copy from
                        // any earlier install.
                        pcadlspfileinfo.CopyTo(sArray[1] + "\\" + progecadautocad2lspfilename, true);
                        // The host startup file is icaddoc.lsp, or pcaddoc.lsp for r17, in the
                        // product folder root rather than a Support subfolder.
                        string icadlspfile = "icaddoc.lsp";
                        if (sArray[2].ToLower().Contains("r17"))
                        {
                            icadlspfile = "pcaddoc.lsp";
                        }
                        // An existing startup file is read and, after folding doubled escapes,
                        // searched for the loader file name. This search is case-sensitive and
                        // checks the name alone.
                        if (File.Exists(sArray[1] + "\\" + icadlspfile))
                        {
                            using (FileStream fs = new FileStream(sArray[1] + "\\" + icadlspfile, FileMode.Open))
                            {
                                using (StreamReader sr = new StreamReader(fs))
                                {
                                    readlspfile = sr.ReadToEnd();
                                }
                            }
                            readlspfile = readlspfile.Replace("\\\\\\\\", "\\\\");
                            if (!readlspfile.Contains(progecadautocad2lspfilename))
                            {
                                // Opening with Append keeps the existing text and adds the three
                                // lines at its end, where the other hosts put them in front.
                                using (FileStream fs = new FileStream(sArray[1] + "\\" + icadlspfile, FileMode.Append))
                                {
                                    using (StreamWriter sw = new StreamWriter(fs))
                                    {
                                        sw.WriteLine("(setq elstartuplisploaded 0)");
                                        sw.WriteLine("(if (findfile \"" + sArray[1].Replace("\\", "\\\\") + "\\\\" + progecadautocad2lspfilename + "\") (load \"" + sArray[1].Replace("\\", "\\\\") + "\\\\" + progecadautocad2lspfilename + "\"))");
                                        sw.WriteLine("(if elstartuplisploaded (menucmd \"P1.7=\") (menucmd \"P1.7=~\"))");
                                    }
                                }
                            }
                        }
                        else
                        {
                            // When no startup file exists yet, one is created holding only the
                            // guarded load line, without the elstartuplisploaded and menucmd
                            // lines.
                            using (FileStream fs = new FileStream(sArray[1] + "\\" + icadlspfile, FileMode.Create))
                            {
                                using (StreamWriter sw = new StreamWriter(fs))
                                {
                                    sw.WriteLine("(if (findfile \"" + sArray[1].Replace("\\", "\\\\") + "\\\\" + progecadautocad2lspfilename + "\") (load \"" + sArray[1].Replace("\\", "\\\\") + "\\\\" + progecadautocad2lspfilename + "\"))");
                                }
                            }
                        }
                        LogBL.WriteLog("icad.lsp generated");
                        LogBL.WriteLog((new FileInfo(sArray[1] + "\\" + progecadautocad2lspfilename).FullName) + " copied");
                        FileInfo delcui = new FileInfo(Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + ".cui");
                        if (delcui.Exists)
                            delcui.Delete();
                        AppendToRichTextBox(uiprogress.richtbk_Progress, (new FileInfo(sArray[1] + "\\" + progecadautocad2lspfilename).FullName) + " generated and copied");
                    }
                    // These shared steps run for every checked product, including keys that
                    // matched no branch. The UI.dll.config in the install folder is loaded, edited
                    // and saved for each product, then copied into that product's folder.
                    XmlDocument vvsuiConfigDoc = new XmlDocument();
                    vvsuiConfigDoc.Load(Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "UI.dll.config");
                    // The host tag comes from the product folder text, not the key. A folder
                    // containing "zwcad" gives zwcad, "bricscad" gives bcad, "progecad" gives
                    // icad, and anything else gives acad. The tag goes into the first add element.
                    if (sArray[1].ToLower().Contains("zwcad"))
                    {
                        vvsuiConfigDoc.GetElementsByTagName("add")[0].Attributes["value"].Value ="zwcad";
                    }
                    else if (sArray[1].ToLower().Contains("bricscad"))
                    {
                        vvsuiConfigDoc.GetElementsByTagName("add")[0].Attributes["value"].Value = "bcad";
                    }
                    else
                    {
                        vvsuiConfigDoc.GetElementsByTagName("add")[0].Attributes["value"].Value = sArray[1].ToLower().Contains("progecad") ? "icad" : "acad";
                    }
                    // The second add element gets the install folder, with its trailing separator
                    // once any branch has normalised it.
                    vvsuiConfigDoc.GetElementsByTagName("add")[1].Attributes["value"].Value = Vars.IxdeRopath.ToString();
                    // The third add element gets "2012" for r18.2 or r11 keys, and "2013" for the
                    // long list of other tokens. r18.2 is tested first even though it also
                    // contains r18. A key with none of these tokens keeps the value already in the
                    // file, possibly one written for an earlier product.
                    if (sArray[2].ToLower().Contains("r18.2") || sArray[2].ToLower().Contains("r11"))
                        vvsuiConfigDoc.GetElementsByTagName("add")[2].Attributes["value"].Value = "2012";
                    else if (sArray[2].ToLower().Contains("r19.0") || sArray[2].ToLower().Contains("r19.1") || sArray[2].ToLower().Contains("r20") || sArray[2].ToLower().Contains("r21") || sArray[2].ToLower().Contains("r13") || sArray[2].ToLower().Contains("r22") || sArray[2].ToLower().Contains("r14") || sArray[2].ToLower().Contains("r23") || sArray[2].ToLower().Contains("r24") || sArray[2].ToLower().Contains("r15") || sArray[2].ToLower().Contains("r18") || sArray[2].ToLower().Contains("r16") || sArray[2].ToLower().Contains("r17") || sArray[2].ToLower().Contains("r19"))
                        vvsuiConfigDoc.GetElementsByTagName("add")[2].Attributes["value"].Value = "2013";
                    // IsAcad2015 is a class field reset for each product. It ends true only when
                    // the last product processed has an r20 key and the acad tag.
                    IsAcad2015 = false;
                    if (sArray[2].ToLower().Contains("r20"))
                    {
                        // The check reads back the tag just written, so only a folder that
                        // produced the acad tag counts.
                        if (vvsuiConfigDoc.GetElementsByTagName("add")[0].Attributes["value"].Value.ToLower() == "acad")
                        {
                            IsAcad2015 = true;
                        }
                    }
                    // Saving here, before the config is copied into the product folder further
                    // down, is what gives each product its own tag, path and release values.
                    vvsuiConfigDoc.Save(Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "UI.dll.config");
                    LogBL.WriteLog("Updated " + Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "UI.dll.config");

                    // eiutility.dll is also in the Files list, so an install-folder copy exists
                    // even when a branch extracted no variant. This copy is unconditional and
                    // throws if the file has gone.
                    File.Copy(Vars.IxdeRopath.ToString() + "\\eiutility.dll", sArray[1] + "\\eiutility.dll", true);
                    LogBL.WriteLog("Copied " + sArray[1] + "\\eiutility.dll");

                    // Optional assemblies are copied only when present in the install folder. They
                    // stay there across products, so a product processed after another can also
                    // receive a wrapper or interop file extracted for the earlier one.
                    if (File.Exists(Vars.IxdeRopath.ToString() + "\\EManagedWrapper.dll"))
                    {
                        File.Copy(Vars.IxdeRopath.ToString() + "\\EManagedWrapper.dll", sArray[1] + "\\EManagedWrapper.dll", true);
                        LogBL.WriteLog("Copied " + sArray[1] + "\\EManagedWrapper.dll");
                    }
                    if (File.Exists(Vars.IxdeRopath.ToString() + "\\Interop.IntelliCAD.dll"))
                    {
                        File.Copy(Vars.IxdeRopath.ToString() + "\\Interop.IntelliCAD.dll", sArray[1] + "\\Interop.IntelliCAD.dll", true);
                        LogBL.WriteLog("Copied " + sArray[1] + "\\Interop.IntelliCAD.dll");
                    }
                    if (File.Exists(Vars.IxdeRopath.ToString() + "\\Interop.ZWCAD.dll"))
                    {
                        File.Copy(Vars.IxdeRopath.ToString() + "\\Interop.ZWCAD.dll", sArray[1] + "\\Interop.ZWCAD.dll", true);
                        LogBL.WriteLog("Copied " + sArray[1] + "\\Interop.ZWCAD.dll");
                    }
                    if (File.Exists(Vars.IxdeRopath.ToString() + "\\Interop.BricscadApp.dll"))
                    {
                        File.Copy(Vars.IxdeRopath.ToString() + "\\Interop.BricscadApp.dll", sArray[1] + "\\Interop.BricscadApp.dll", true);
                        LogBL.WriteLog("Copied " + sArray[1] + "\\Interop.BricscadApp.dll");
                    }
                    if (File.Exists(Vars.IxdeRopath.ToString() + "\\Interop.BricscadDb.dll"))
                    {
                        File.Copy(Vars.IxdeRopath.ToString() + "\\Interop.BricscadDb.dll", sArray[1] + "\\Interop.BricscadDb.dll", true);
                        LogBL.WriteLog("Copied " + sArray[1] + "\\Interop.BricscadDb.dll");
                    }
                    if (File.Exists(Vars.IxdeRopath.ToString() + "\\BEManagedWrapper.dll"))
                    {
                        File.Copy(Vars.IxdeRopath.ToString() + "\\BEManagedWrapper.dll", sArray[1] + "\\BEManagedWrapper.dll", true);
                        LogBL.WriteLog("Copied " + sArray[1] + "\\BEManagedWrapper.dll");
                    }
                    // These modules are copied and then deleted from the install folder, so they
                    // end up only in product folders. A later product gets one again only if its
                    // own branch extracts it.
                    if (File.Exists(Vars.IxdeRopath.ToString() + "\\IxdeRoELCsBrxMgd.dll"))
                    {
                        File.Copy(Vars.IxdeRopath.ToString() + "\\IxdeRoELCsBrxMgd.dll", sArray[1] + "\\IxdeRoELCsBrxMgd.dll", true);
                        LogBL.WriteLog("Copied " + sArray[1] + "\\IxdeRoELCsBrxMgd.dll");
                        File.Delete(Vars.IxdeRopath.ToString() + "\\IxdeRoELCsBrxMgd.dll");
                    }
                    if (File.Exists(Vars.IxdeRopath.ToString() + "\\DalbeLor.dll"))
                    {
                        File.Copy(Vars.IxdeRopath.ToString() + "\\DalbeLor.dll", sArray[1] + "\\DalbeLor.dll", true);
                        LogBL.WriteLog("Copied " + sArray[1] + "\\DalbeLor.dll");
                        File.Delete(Vars.IxdeRopath.ToString() + "\\DalbeLor.dll");
                    }
                    if (File.Exists(Vars.IxdeRopath.ToString() + "\\IxdeRoELIFCIrxMgd.dll"))
                    {
                        File.Copy(Vars.IxdeRopath.ToString() + "\\IxdeRoELIFCIrxMgd.dll", sArray[1] + "\\IxdeRoELIFCIrxMgd.dll", true);
                        LogBL.WriteLog("Copied " + sArray[1] + "\\IxdeRoELIFCIrxMgd.dll");
                        File.Delete(Vars.IxdeRopath.ToString() + "\\IxdeRoELIFCIrxMgd.dll");
                    }
                    if (File.Exists(Vars.IxdeRopath.ToString() + "\\IxdeRoELIFCBrxMgd.dll"))
                    {
                        File.Copy(Vars.IxdeRopath.ToString() + "\\IxdeRoELIFCBrxMgd.dll", sArray[1] + "\\IxdeRoELIFCBrxMgd.dll", true);
                        LogBL.WriteLog("Copied " + sArray[1] + "\\IxdeRoELIFCBrxMgd.dll");
                        File.Delete(Vars.IxdeRopath.ToString() + "\\IxdeRoELIFCBrxMgd.dll");
                    }
                    if (File.Exists(Vars.IxdeRopath.ToString() + "\\IxdeRoELIFCarxMgd.dll"))
                    {
                        File.Copy(Vars.IxdeRopath.ToString() + "\\IxdeRoELIFCarxMgd.dll", sArray[1] + "\\IxdeRoELIFCarxMgd.dll", true);
                        LogBL.WriteLog("Copied " + sArray[1] + "\\IxdeRoELIFCarxMgd.dll");
                        File.Delete(Vars.IxdeRopath.ToString() + "\\IxdeRoELIFCarxMgd.dll");
                    }
                    if (File.Exists(Vars.IxdeRopath.ToString() + "\\Toolbars.xml"))
                    {
                        File.Copy(Vars.IxdeRopath.ToString() + "\\Toolbars.xml", sArray[1] + "\\Toolbars.xml", true);
                        LogBL.WriteLog("Copied " + sArray[1] + "\\Toolbars.xml");
                    }
                    // The IFC dependency assemblies are extracted on every product pass, then
                    // copied without existence checks. A failed extraction therefore ends the
                    // install through the outer catch.
                    readResDestifcxbim("Esent.Interop.dll", Vars.IxdeRopath.ToString() + "\\Esent.Interop.dll", assembly);
                    readResDestifcxbim("ICSharpCode.SharpZipLib.dll", Vars.IxdeRopath.ToString() + "\\ICSharpCode.SharpZipLib.dll", assembly);
                    readResDestifcxbim("Xbim.CobieExpress.dll", Vars.IxdeRopath.ToString() + "\\Xbim.CobieExpress.dll", assembly);
                    readResDestifcxbim("Xbim.Common.dll", Vars.IxdeRopath.ToString() + "\\Xbim.Common.dll", assembly);
                    readResDestifcxbim("Xbim.Geometry.Engine.Interop.dll", Vars.IxdeRopath.ToString() + "\\Xbim.Geometry.Engine.Interop.dll", assembly);
                    readResDestifcxbim("Xbim.Geometry.Engine201532.dll", Vars.IxdeRopath.ToString() + "\\Xbim.Geometry.Engine201532.dll", assembly);
                    readResDestifcxbim("Xbim.Geometry.Engine201564.dll", Vars.IxdeRopath.ToString() + "\\Xbim.Geometry.Engine201564.dll", assembly);
                    readResDestifcxbim("Xbim.Ifc.dll", Vars.IxdeRopath.ToString() + "\\Xbim.Ifc.dll", assembly);
                    readResDestifcxbim("Xbim.Ifc.Extensions.dll", Vars.IxdeRopath.ToString() + "\\Xbim.Ifc.Extensions.dll", assembly);
                    readResDestifcxbim("Xbim.Ifc2x3.dll", Vars.IxdeRopath.ToString() + "\\Xbim.Ifc2x3.dll", assembly);
                    readResDestifcxbim("Xbim.Ifc2x3.IO.dll", Vars.IxdeRopath.ToString() + "\\Xbim.Ifc2x3.IO.dll", assembly);
                    readResDestifcxbim("Xbim.Ifc4.dll", Vars.IxdeRopath.ToString() + "\\Xbim.Ifc4.dll", assembly);
                    readResDestifcxbim("Xbim.IO.dll", Vars.IxdeRopath.ToString() + "\\Xbim.IO.dll", assembly);
                    readResDestifcxbim("Xbim.Tessellator.dll", Vars.IxdeRopath.ToString() + "\\Xbim.Tessellator.dll", assembly);

                    // These copies run only when the managed IFC module is still in the install
                    // folder at this point in the pass.
                    if (File.Exists(Vars.IxdeRopath.ToString() + "\\IxdeRoELIFCBrxMgd.dll"))
                    {
                        File.Copy(Vars.IxdeRopath.ToString() + "\\IxdeRoELIFCBrxMgd.dll", sArray[1] + "\\IxdeRoELIFCBrxMgd.dll", true);
                    }                    
                    if (File.Exists(Vars.IxdeRopath.ToString() + "\\IxdeRoELIFCarxMgd.dll"))
                    {
                        File.Copy(Vars.IxdeRopath.ToString() + "\\IxdeRoELIFCarxMgd.dll", sArray[1] + "\\IxdeRoELIFCarxMgd.dll", true);                        
                    }
                    if (File.Exists(Vars.IxdeRopath.ToString() + "\\IxdeRoELIFCIrxMgd.dll"))
                    {
                        File.Copy(Vars.IxdeRopath.ToString() + "\\IxdeRoELIFCIrxMgd.dll", sArray[1] + "\\IxdeRoELIFCIrxMgd.dll", true);                        
                    }

                    File.Copy(Vars.IxdeRopath.ToString() + "\\Esent.Interop.dll", sArray[1] + "\\Esent.Interop.dll", true);
                    File.Copy(Vars.IxdeRopath.ToString() + "\\ICSharpCode.SharpZipLib.dll", sArray[1] + "\\ICSharpCode.SharpZipLib.dll", true);
                    File.Copy(Vars.IxdeRopath.ToString() + "\\Xbim.CobieExpress.dll", sArray[1] + "\\Xbim.CobieExpress.dll", true);
                    File.Copy(Vars.IxdeRopath.ToString() + "\\Xbim.Common.dll", sArray[1] + "\\Xbim.Common.dll", true);
                    File.Copy(Vars.IxdeRopath.ToString() + "\\Xbim.Geometry.Engine.Interop.dll", sArray[1] + "\\Xbim.Geometry.Engine.Interop.dll", true);
                    File.Copy(Vars.IxdeRopath.ToString() + "\\Xbim.Geometry.Engine201532.dll", sArray[1] + "\\Xbim.Geometry.Engine201532.dll", true);
                    File.Copy(Vars.IxdeRopath.ToString() + "\\Xbim.Geometry.Engine201564.dll", sArray[1] + "\\Xbim.Geometry.Engine201564.dll", true);
                    File.Copy(Vars.IxdeRopath.ToString() + "\\Xbim.Ifc.dll", sArray[1] + "\\Xbim.Ifc.dll", true);
                    File.Copy(Vars.IxdeRopath.ToString() + "\\Xbim.Ifc.Extensions.dll", sArray[1] + "\\Xbim.Ifc.Extensions.dll", true);
                    File.Copy(Vars.IxdeRopath.ToString() + "\\Xbim.Ifc2x3.dll", sArray[1] + "\\Xbim.Ifc2x3.dll", true);
                    File.Copy(Vars.IxdeRopath.ToString() + "\\Xbim.Ifc2x3.IO.dll", sArray[1] + "\\Xbim.Ifc2x3.IO.dll", true);
                    File.Copy(Vars.IxdeRopath.ToString() + "\\Xbim.Ifc4.dll", sArray[1] + "\\Xbim.Ifc4.dll", true);
                    File.Copy(Vars.IxdeRopath.ToString() + "\\Xbim.IO.dll", sArray[1] + "\\Xbim.IO.dll", true);
                    File.Copy(Vars.IxdeRopath.ToString() + "\\Xbim.Tessellator.dll", sArray[1] + "\\Xbim.Tessellator.dll", true);

                    // DotRas.dll is also in the Files list, but this copy checks that it exists
                    // first.
                    if (File.Exists(Vars.IxdeRopath.ToString() + "\\DotRas.dll"))
                    {
                        File.Copy(Vars.IxdeRopath.ToString() + "\\DotRas.dll", sArray[1] + "\\DotRas.dll", true);
                    }
                    // The font goes into the product's Fonts subfolder. File.Copy does not create
                    // folders, so that subfolder has to exist already.
                    File.Copy(Vars.IxdeRopath.ToString() + "\\isocp2.shx", sArray[1] + "\\Fonts\\isocp2.shx", true);
                    // The config saved above is copied over any earlier one in the product folder,
                    // where the product folder's UI.dll sits next to it.
                    File.Copy(Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "UI.dll.config", sArray[1] + "\\" + Vars.vvsfilename + "UI.dll.config", true);
                    LogBL.WriteLog("Copied " + sArray[1] + "\\" + Vars.vvsfilename + "UI.dll.config");
                    // IxdeRoRegisterEL.exe from the Files list is copied into every product
                    // folder, overwritten each time.
                    File.Copy(Vars.IxdeRopath.ToString() + "\\IxdeRoRegisterEL.exe", sArray[1] + "\\IxdeRoRegisterEL.exe", true);
                    try
                    {
                        // When the installer runs from anywhere other than the install folder, the
                        // running executable is copied there as PeldeNia.exe, with the paths
                        // compared without case. The UI.dll is extracted next to it. Any failure
                        // here is swallowed, so a locked target does not stop the install.
                        FileInfo setupfilepath = new FileInfo(Vars.IxdeRopath.ToString() + "\\PeldeNia.exe");
                        if (System.Windows.Forms.Application.ExecutablePath.ToLower() != setupfilepath.FullName.ToLower())
                        {
                            File.Copy(System.Windows.Forms.Application.ExecutablePath, setupfilepath.FullName, true);                           
                            readResDest(Vars.vvsfilename + "UI.dll", Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "UI.dll", assembly);
                        }
                    }
                    catch (Exception) { }
                    LogBL.WriteLog("Copied before UI.dll ");
                    // The UI.dll is written into the product folder, the place every generated
                    // loader tests before loading its menus and binaries.
                    readRes(Vars.vvsfilename + "UI.dll", sArray[1], assembly);                   
                    // The WPF controls and LTCFormEL.dll are copied into the product folder only
                    // when present in the install folder.
                    if (File.Exists(Vars.IxdeRopath.ToString() + "\\WPFControlsEL.dll")) File.Copy(Vars.IxdeRopath.ToString() + "\\WPFControlsEL.dll", sArray[1] + "\\WPFControlsEL.dll", true);
                    if (File.Exists(Vars.IxdeRopath.ToString() + "\\LTCFormEL.dll")) File.Copy(Vars.IxdeRopath.ToString() + "\\LTCFormEL.dll", sArray[1] + "\\LTCFormEL.dll", true);

                    if (File.Exists(sArray[1] + "\\IxdeRoEL.install")) File.Delete(sArray[1] + "\\IxdeRoEL.install");
                    // The install marker is copied, not moved, so it stays in the install folder
                    // for the next product's pass. Any existing target is deleted first.
                    File.Copy(Vars.IxdeRopath.ToString() + "\\IxdeRoEL.install", sArray[1] + "\\IxdeRoEL.install", true);
                    // Both status files are deleted from the product folder first. The helper is
                    // then moved with File.Move, which throws when the target already exists.
                    if (File.Exists(sArray[1] + "\\IxdeRoELgetApplicationStatus.dll")) File.Delete(sArray[1] + "\\IxdeRoELgetApplicationStatus.dll");
                    if (File.Exists(sArray[1] + "\\IxdeRoEL_getApplicationStatus.lsp")) File.Delete(sArray[1] + "\\IxdeRoEL_getApplicationStatus.lsp");
                    // The status LISP is copied the same way; the status helper, extracted per
                    // product when a build exists, is moved. The loaders find both on the search
                    // path in the product folder.
                    File.Copy(Vars.IxdeRopath.ToString() + "\\IxdeRoEL_getApplicationStatus.lsp", sArray[1] + "\\IxdeRoEL_getApplicationStatus.lsp", true);
                    if (File.Exists(Vars.IxdeRopath.ToString() + "\\IxdeRoELgetApplicationStatus.dll")) File.Move(Vars.IxdeRopath.ToString() + "\\IxdeRoELgetApplicationStatus.dll", sArray[1] + "\\IxdeRoELgetApplicationStatus.dll");
                    // Any BATTEUICommands.dll in the product folder is removed.
                    if (File.Exists(sArray[1] + "\\BATTEUICommands.dll")) File.Delete(sArray[1] + "\\BATTEUICommands.dll");
                    LogBL.WriteLog("Copied before print style folder " + sArray[1] + "\\" + Vars.vvsfilename + "UI.dll");

                    // When print style folders were collected, the ctb file is copied to each
                    // listed path. A path that names the source file itself is skipped, because
                    // copying a file onto itself throws.
                    if (Vars.PrintStyleFolder != null)
                    {
                        try
                        {
                            for (int i1 = 0; i1 < Vars.PrintStyleFolder.Count; i1++)
                            {
                                FileInfo sourceff = new FileInfo(Vars.IxdeRopath.ToString() + "\\SB20-2.ctb");
                                FileInfo destinationff = new FileInfo(Vars.PrintStyleFolder[i1]);
                                if (sourceff.FullName.ToLower() != destinationff.FullName.ToLower())
                                {
                                    File.Copy(sourceff.FullName, destinationff.FullName, true);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // A failure stops the remaining targets for this product. It is only
                            // logged, and the pass carries on.
                            LogBL.WriteLog("error in copy print style " + ex.Message + " " + ex.StackTrace);
                        }
                    }
                    // Print configuration files are refreshed only for keys containing "autocad"
                    // or "bricscad".
                    if (sArray[2].ToLower().Contains("autocad") || sArray[2].ToLower().Contains("bricscad"))
                    {
                        LogBL.WriteLog("before Copied print config acad and bcad");
                        try
                        {
                            foreach (string acadc in Vars.PrintConfigFiles)
                            {                                
                                FileInfo sourceffprintconfig = new FileInfo(acadc);
                                // The folder of the configured path is created when absent, so the
                                // copy into it can succeed.
                                if (!sourceffprintconfig.Directory.Exists)
                                {
                                    sourceffprintconfig.Directory.Create();
                                }
                                // The source is the install-folder file with the same name as the
                                // configured path. The configured file is overwritten only when
                                // that source exists, for example the renamed pc3 extracted in the
                                // autocad branch.
                                FileInfo destinationffprintconfig = new FileInfo(Vars.IxdeRopath.ToString() + "\\" + sourceffprintconfig.Name);
                                if (destinationffprintconfig.Exists)
                                {
                                    // Files ending in .pmp are not copied for keys containing
                                    // "bricscad", unless the key also contains "autocad". Every
                                    // other matching file is copied.
                                    if (sourceffprintconfig.Name.EndsWith(".pmp") && sArray[2].ToLower().Contains("bricscad"))
                                    {
                                        if (sArray[2].ToLower().Contains("autocad"))
                                            File.Copy(destinationffprintconfig.FullName, sourceffprintconfig.FullName, true);
                                    }
                                    else
                                        File.Copy(destinationffprintconfig.FullName, sourceffprintconfig.FullName, true);
                                }                                                               
                            }
                            LogBL.WriteLog("after Copied print config acad and bcad");
                        }
                        catch (Exception ex)
                        {
                            LogBL.WriteLog("error in copy print config : Ln 3623" + ex.Message + " " + ex.StackTrace);
                        }
                    }
                    
                    LogBL.WriteLog("Copied " + sArray[1] + "\\" + Vars.vvsfilename + "UI.dll");
                }
                var t6 = new Thread(() => UpdateProgress(uiprogress.lbl_Progress, "Copying File: " + Vars.vvsfilename + ".in..."));
                t6.Start();
                // The .in file is written only when at least one product was checked. CreateText
                // replaces any previous file and writes one "$"-joined entry per line, in checked
                // order. The log line after it is written either way.
                if (masterlistsoftware.Count > 0)
                {
                    FileInfo roksoftwarefileinfo = new FileInfo(Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + ".in");
                    StreamWriter swb = roksoftwarefileinfo.CreateText();
                    foreach (string v1 in masterlistsoftware)
                    {
                        swb.WriteLine(v1);
                    }
                    swb.Close();
                }
                
                LogBL.WriteLog("Generated " + Vars.vvsfilename + ".in");
                var t7 = new Thread(() => UpdateProgress(uiprogress.lbl_Progress, "Writing Registry info...."));              
                t7.Start();
                AppendToRichTextBox(uiprogress.richtbk_Progress, "Writing Registry info....");
                LogBL.WriteLog("before do register");
                // doRegister runs once, after every product has been processed.
                doRegister();
                LogBL.WriteLog("after do register");
                
                bool yesno = false;
                // When the printer is detected now, the method ends with true and no payload is
                // copied. Otherwise the payload is extracted and its setup is started.
                yesno = IsIxdeRoPDFPrinterInstalled();
                if (yesno == true)
                    return true;
                else
                {
                    // The counter resumes after the Files share. With the full payload, the loops
                    // carry the bar from (N + 1) × 100 / (N + 33) up to exactly 100 at the 33rd
                    // payload file, N being the length of Files.
                    int i = Files.Length + 1;
                    // DirectoryInfo.Create does nothing when the folder already exists, so a
                    // repeated install reuses it.
                    DirectoryInfo dinfo = new DirectoryInfo(Vars.IxdeRopath.ToString() + "\\IxdeRoPDFWriter");
                    dinfo.Create();
                    foreach (string name in custpdffiles)
                    {
                        // The top-level payload goes straight into IxdeRoPDFWriter through
                        // copyCUSTPDFW, with the same label, log, text-box and bar steps as the
                        // shared loop.
                        copyCUSTPDFW(name, Vars.IxdeRopath.ToString() + "\\IxdeRoPDFWriter\\" + name, assembly);
                        var t5 = new Thread(() => UpdateProgress(uiprogress.lbl_Progress, "Kopiera filer: " + name + "..."));
                        t5.Start();
                        LogBL.WriteLog("Kopiera filer: " + Vars.IxdeRopath.ToString() + "\\IxdeRoPDFWriter\\" + name + "...");
                        AppendToRichTextBox(uiprogress.richtbk_Progress, "Kopiera filer: " + (new FileInfo(Vars.IxdeRopath.ToString() + "\\IxdeRoPDFWriter\\" + name).FullName));
                        var t4 = new Thread(() => SetProgressBarValue(uiprogress.progressBar1, ((i * 100.0) / (Files.Length + custpdffiles.Length + custpdffiles1.Length + custpdffiles2.Length)) * 1.0));
                        t4.Start();
                        i++;
                        var t1 = new Thread(() => UpdateProgressLayout(uiprogress));
                    }
                    // The Driver folder and then Driver\X64 are created before their lists are
                    // written. Each list takes the same progress steps as the top-level one.
                    dinfo = new DirectoryInfo(Vars.IxdeRopath.ToString() + "\\IxdeRoPDFWriter\\Driver");
                    dinfo.Create();
                    foreach (string name in custpdffiles1)
                    {
                        copyCUSTPDFW1(name, Vars.IxdeRopath.ToString() + "\\IxdeRoPDFWriter\\Driver\\" + name, assembly);
                        var t5 = new Thread(() => UpdateProgress(uiprogress.lbl_Progress, "Kopiera filer: " + name + "..."));
                        t5.Start();
                        LogBL.WriteLog("Kopiera filer: " + Vars.IxdeRopath.ToString() + "\\IxdeRoPDFWriter\\Driver\\" + name + "...");
                        AppendToRichTextBox(uiprogress.richtbk_Progress, "Kopiera filer: " + (new FileInfo(Vars.IxdeRopath.ToString() + "\\IxdeRoPDFWriter\\Driver\\" + name).FullName));
                        var t4 = new Thread(() => SetProgressBarValue(uiprogress.progressBar1, ((i * 100.0) / (Files.Length + custpdffiles.Length + custpdffiles1.Length + custpdffiles2.Length)) * 1.0));
                        t4.Start();
                        i++;
                        var t1 = new Thread(() => UpdateProgressLayout(uiprogress));
                    }
                    dinfo = new DirectoryInfo(Vars.IxdeRopath.ToString() + "\\IxdeRoPDFWriter\\Driver\\X64");
                    dinfo.Create();
                    foreach (string name in custpdffiles2)
                    {
                        copyCUSTPDFW2(name, Vars.IxdeRopath.ToString() + "\\IxdeRoPDFWriter\\Driver\\X64\\" + name, assembly);
                        var t5 = new Thread(() => UpdateProgress(uiprogress.lbl_Progress, "Kopiera filer: " + name + "..."));
                        t5.Start();
                        LogBL.WriteLog("Kopiera filer: " + Vars.IxdeRopath.ToString() + "\\IxdeRoPDFWriter\\Driver\\X64\\" + name + "...");
                        AppendToRichTextBox(uiprogress.richtbk_Progress, "Kopiera filer: " + (new FileInfo(Vars.IxdeRopath.ToString() + "\\IxdeRoPDFWriter\\Driver\\X64\\" + name).FullName));
                        var t4 = new Thread(() => SetProgressBarValue(uiprogress.progressBar1, ((i * 100.0) / (Files.Length + custpdffiles.Length + custpdffiles1.Length + custpdffiles2.Length)) * 1.0));
                        t4.Start();
                        i++;
                        var t1 = new Thread(() => UpdateProgressLayout(uiprogress));
                    }
                    dinfo = new DirectoryInfo(Vars.IxdeRopath.ToString() + "\\IxdeRoPDFWriter");
                    if (!dinfo.Exists)
                        dinfo.Create();
                    var processInfo = new ProcessStartInfo();
                    // UseShellExecute is off, so Setup.exe is started directly, with the current
                    // directory as its working directory, as in the uninstall step.
                    processInfo.UseShellExecute = false;
                    processInfo.WorkingDirectory = Environment.CurrentDirectory;
                    // The payload's Setup.exe is started from the IxdeRoPDFWriter folder with the
                    // "-s" argument.
                    processInfo.FileName = dinfo.FullName + "\\Setup.exe";
                    processInfo.Arguments = "-s";
                    var startInfo = processInfo;
                    // The flag is set before the start attempt and stays set even when
                    // Process.Start fails. In that case only the exception message is shown.
                    Vars.cutepdfistalled = true;
                    
                    try
                    {
                        // The setup is started and not waited for, so this method returns while
                        // the setup may still be running.
                        Process.Start(startInfo);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                    }
                    LogBL.WriteLog("IxdeRo PDF Writer installation completed..");
                    // True is returned once the setup has been started, whatever its outcome.
                    return true;
                }
            }
            catch (Exception ex)
            {
                // Any exception anywhere in the sequence lands here. It is logged with its stack
                // trace and false is returned, while files and edits made before the failure stay
                // in place.
                LogBL.WriteLog("Error during install " + ex.Message + " " + ex.StackTrace);
                return false;
            }
        }
    }
}
