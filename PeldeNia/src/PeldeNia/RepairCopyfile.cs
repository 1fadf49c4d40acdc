/*
 * Repairs an add-on installation for one CAD program. The install folder named by Vars.IxdeRopath
 * is filled again through the readRes family of calls, each given the executing assembly, and then
 * modules, startup Lisp scripts and configuration are placed in the CAD program's own folder. The
 * single method copy takes the first entry of Vars.acadList and branches on the product and
 * release text in it (AutoCAD, ZWCAD, BricsCAD or progeCAD). In each branch it writes a loader
 * script for that product, copies it beside the CAD program and links it from the program's
 * startup Lisp file. State is shared through Vars and the fields dispatcher, isProgeCAD and
 * IsAcad2015, while short-lived threads pass status text and percentages to UpdateProgress and
 * SetProgressBarValue. Any exception ends the run with false and a log entry, and files already
 * written stay as they are.
 */
using PeldeNia.Class;
using Microsoft.Win32;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Xml;
using SysIOFile = System.IO.File;

namespace PeldeNia
{
    public partial class RepairCopyfile
    {
        /// <summary>
        /// Returns true once every step for the selected CAD entry has run and doRegister has
        /// returned. Returns false when the install folder cannot be created or when any step
        /// throws. If the folderControl check fails, the method does not return at all; it ends the
        /// process. The progress bar and label are never touched directly here; they are only
        /// handed to the progress threads.
        /// </summary>
        public Boolean copy(ProgressBar progressbar, Label progresslbl, Dispatcher _dispatcher)
        {
            try
            {
                // The dispatcher is stored in its field first, before deleteCUI runs and before
                // any progress thread is started.
                dispatcher = _dispatcher;
                // checkedIndex is rebuilt with the single index 0 on every call, so each loop over
                // it below handles exactly one entry: the first element of Vars.acadList. That
                // element is cast to string[] and read at indexes 0, 1 and 2. It therefore needs
                // at least three items, or the cast or the indexing throws into the outer catch.
                Vars.checkedIndex = new ArrayList();
                Vars.checkedIndex.Add(0);

                Regfun d = new Regfun();

                string[] nrfiles, nrfilesB;

                nrfiles = new string[] { "IxdeRoEL_CBATTE.lsp", "IxdeRo_BAtte_V4-22-01.lsp", "IxdeRoBATTE_v10.scr", "IxdeRoBATTE_v11.lsp", "IxdeRoBATTEUI.dll", "PlotSettingsDto.dll", "DemoApplication.exe",
                "DocumentFormat.OpenXml.dll", "EPPlus.dll", "EPPlus.Interfaces.dll", "EPPlus.System.Drawing.dll", "ExcelUtility.dll", "FilterDataGrid.dll"};

                nrfilesB = new string[] { };

                // PrintConfigFiles starts empty on every call. Only paths added to it later in
                // this run reach the print-configuration copy near the end of the main loop.
                Vars.PrintConfigFiles = new List<string>();
                foreach (int index in Vars.checkedIndex)
                {
                    string[] cadpath = (string[])Vars.acadList[index];
                }

                // deleteCUI runs before the install folder is checked and before any file is
                // written for this run.
                deleteCUI();

                // Every UI update in this method follows this pattern: a new thread is started for
                // one UpdateProgress or SetProgressBarValue call and is never joined. The copy
                // work goes on without waiting, and the updates may complete in any order. The
                // variable loadUpdateUIThreadS is simply reused for each new thread.
                Thread loadUpdateUIThreadS = new Thread(() => UpdateProgress(progresslbl, "Installerar..."));
                loadUpdateUIThreadS.Start();

                // A missing install folder is created here. If creation throws, for example
                // because of missing rights, the exception message is shown and false is returned
                // before anything has been written.
                if (!Directory.Exists(Vars.IxdeRopath))
                {
                    try
                    {
                        Directory.CreateDirectory(Vars.IxdeRopath);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("Användaren behöver fulla systemrättigheter till: " + ex.Message, Vars.vvsdirektVersion, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                        return false;
                    }
                }

                // folderControl is consulted even when the folder already existed. A false answer
                // shows an error and then ends the whole process through Environment.Exit(0), not
                // just this method. The caller never sees a return value in that case, and none of
                // the steps below run.
                if (!folderControl(Vars.IxdeRopath))
                {
                    MessageBox.Show("Error: Kan inte skapa mappen " + Vars.IxdeRopath.ToString(), Vars.vvsdirektVersion, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    System.Environment.Exit(0);
                }


                LogBL.WriteLog("Installerar...");
                // Each name here is passed to readRes with the install folder as target, one by
                // one and in this order. Later steps copy or move several of these files out of
                // the install folder without checking that they exist: eiutility.dll, isocp2.shx,
                // IxdeRoRegisterEL.exe, IxdeRoEL.install and IxdeRoEL_getApplicationStatus.lsp.
                // Dropping one of them from the list makes its step throw, and the repair then
                // returns false. The names built from Vars.eldirektfilename are formed at run
                // time. Files.Length is also the denominator of the progress percentage.
                string[] Files = new string[] { "IxdeRoEL_Startup.exe", "IxdeRoEL_symbols.lsp" , "IxdeRoEL_getApplicationStatus.lsp", "ELSLB.slb", "KNXSLB.slb", "ELToolbar.scr", "IxdeRoEL_Standard.xml", "isocp2.shx", "ELCustomSettings.config"
                    , "IxdeRoELUI.config", "IxdeRo.dwt","IxdeRoELIFC.dll", "Newtonsoft.Json.dll", "LTCFormEL.dll", "IxdeRo MEGA PDF_Template.dwt", "IxdeRo_BEAst.dwt", "MoreContent.html", "image001.jpg", "EL Sammanfoga-LtC.xlsx", "IxdeRo_SB20-2.dwt", "SB20-2.ctb", "BH90-EL-SBF1021-2.config", "IxdeRoEL.install", "IxdeRoEL.ico", "IxdeRoEL.cui", "Toolbars.xml", "IxdeRoRegisterEL.exe", "IxdeRoLicTransfer.exe",  "BH90-EL.config", "POINT40-EL.config", "BSAB96-EL.config", "DotRas.dll", "IXDERO_LICENSAVTAL_AVSEENDE_PROGRAMVARA.pdf"
                , "IxdeRo_EL_manual.pdf"
                , "cproperties.config", "eiutility.dll", "eld.dcl", Vars.eldirektfilename + ".dll"
                    , Vars.eldirektfilename + ".lsp", Vars.eldirektfilename + ".fas", Vars.eldirektfilename + ".mnu", Vars.eldirektfilename + "_icad.cui", "elduninst.exe", "properties.config"
                    , "uninst.isu", "Namnruta_BEAst.dwg", "A0.dwg", "A1L.dwg", "A1LL.dwg", "A2L.dwg", "A2LL.dwg", "A3L.dwg", "A3LL.dwg", "A3S.dwg", "A3XL.dwg", "A4L.dwg", "A4S.dwg", "ANDRTXT.dwg", "CD1100.dwg"
                    , "CD1200.dwg", "CD1400.dwg", "CD150.dwg", "CDN1.dwg", "CDN2.dwg", "CDN3.dwg", "CDN4.dwg", "CDN5.dwg", "CDN6.dwg", "CDRHA11.dwg", "CDRHA12.dwg", "CDRHA13.dwg", "CDRHA3.dwg", "CDRHA4.dwg", "ED-600-001.dwg", "ED-600-001E.dwg"
                    ,"ED-600-002.dwg", "ED-600-003.dwg", "ED-600-006.dwg", "ED-600-007.dwg", "ED-600-010.dwg", "ED-600-011.dwg", "ED-600-0111.dwg", "ED-600-012.dwg", "ED-600-0121.dwg", "ED-600-013.dwg", "ED-600-014.dwg", "ED-600-015.dwg"
                    ,"ED-600-016.dwg", "ED-600-017.dwg", "ED-600-018.dwg", "ED-600-019.dwg", "ED-600-020.dwg", "ED-600-C01.dwg", "ED-600-C01t.DWG", "ED-600-C02.dwg", "ED-600-C03.dwg", "ED-600-C04.dwg", "ED-600-C06.dwg"
                    ,"ED-600-C061.dwg", "ED-600-C062.dwg", "ED-600-C063.dwg", "ED-600-C07.dwg", "ED-600-C09.dwg", "ED-600-C10.dwg", "ED-600-C13.dwg", "ED-600-C14.dwg", "ED-600-C15.dwg", "ED-600-C16.dwg", "ED-600-C17.dwg"
                    ,"ED-600-C18.dwg", "ED-600-C19.dwg", "ED-600-C20.dwg", "ED-600-C21.dwg", "ED-600-C22.dwg", "ED-600-C23.dwg", "ED-600-C24.dwg", "ED-600-C25.dwg", "ED-600-C26.dwg", "ED-600-C27.dwg", "ED-600-C273.dwg"
                    ,"ED-600-C274.dwg", "ED-600T-001.dwg", "ED-600T-002.dwg", "ED-600T-002R.dwg", "ED-600T-003.dwg", "ED-600T-003R.dwg", "ED-600T-006.dwg", "ED-610-001.dwg", "ED-610-002.dwg", "ED-610-003.dwg", "ED-610-003C.dwg"
                    ,"ED-610-003R.dwg", "ED-610-004.dwg", "ED-610-005.dwg", "ED-610-006.dwg", "ED-620-001.dwg", "ED-620-002.dwg", "ED-620-003.dwg", "ED-620-005.dwg", "ED-620-009.dwg", "ED-620-010.dwg", "ED-620-011.dwg", "ED-620-012.dwg"
                    ,"ED-620-013.dwg", "ED-620-014.dwg", "ED-620-016.dwg", "ED-620-017.dwg", "ED-620-018.dwg", "ED-620-019.dwg", "ED-620-020.dwg", "ED-620-021.dwg", "ED-620-022.dwg", "ED-620-023.dwg", "ED-620-024.dwg", "ED-620-025.dwg"
                    ,"ED-620-026.dwg", "ED-620-027.dwg", "ED-620-028.dwg", "ED-620-029.dwg", "ED-620-030.dwg", "ED-620-031.dwg", "ED-620-032.dwg", "ED-620-033.dwg", "ED-620-034.dwg", "ED-620-035.dwg", "ED-620-039.dwg"
                    ,"ED-620-040.dwg", "ED-620-041.dwg", "ED-620-0411.dwg", "ED-620-0412.dwg", "ED-620-042.dwg", "ED-620-043.dwg", "ED-620-044.dwg", "ED-620-045.dwg", "ED-620-046.dwg", "ED-620-047.dwg", "ED-620-048.dwg"
                    ,"ED-620-049.dwg", "ED-620-050.dwg", "ED-620-080.dwg", "ED-620-081.dwg", "ED-620-082.dwg", "ED-631-001.dwg", "ED-631-001I.dwg", "ED-631-002.dwg", "ED-631-002I.dwg", "ED-631-003.dwg", "ED-631-003I.dwg", "ED-631-004.dwg"
                    ,"ED-631-005.dwg", "ED-631-006.dwg", "ED-631-007.dwg", "ED-631-008.dwg", "ED-631-009.dwg", "ED-631-010.dwg", "ED-631-011.dwg", "ED-631-012.dwg", "ED-631-013.dwg", "ED-631-014.dwg", "ED-631-015.dwg", "ED-631-016.dwg"
                    ,"ED-631-017.dwg", "ED-631-018.dwg", "ED-631-019.dwg", "ED-631-020.dwg", "ED-631-021.dwg", "ED-631-022.dwg", "ED-631-023.dwg", "ED-631-024.dwg", "ED-631-025.dwg", "ED-631-026.dwg", "ED-631-027.dwg", "ED-631-028.dwg"
                    ,"ED-631-029.dwg", "ED-631-030.dwg", "ED-631-031.dwg", "ED-631-032.dwg", "ED-631-033.dwg", "ED-631-034.dwg", "ED-631-035.dwg", "ED-631-036.dwg", "ED-631-037.dwg", "ED-631-038.dwg", "ED-631-039.dwg", "ED-631-040.dwg"
                    ,"ED-631-041.dwg", "ED-631-042.dwg", "ED-631-043.dwg", "ED-631-044.dwg", "ED-631-045.dwg", "ED-631-046.dwg", "ED-631-050.dwg", "ED-631-051.dwg", "ED-631-052.dwg", "ED-632-009.dwg", "ED-633-001.dwg", "ED-633-002.dwg"
                    ,"ED-633-003.dwg", "ED-633-004.dwg", "ED-633-005.dwg", "ED-633-006.dwg", "ED-633-007.dwg", "ED-633-008.dwg", "ED-633-009.dwg", "ED-633-010.dwg", "ED-633-011.dwg", "ED-633-012.dwg", "ED-634-001.dwg", "ED-634-002.dwg"
                    ,"ED-634-003.dwg", "ED-634-003g.dwg", "ED-634-004.dwg", "ED-634-004g.dwg", "ED-634-005.dwg", "ED-634-005g.dwg", "ED-634-006.dwg", "ED-634-006g.dwg", "ED-634-007.dwg", "ED-634-007g.dwg", "ED-634-008.dwg", "ED-634-008g.dwg"
                    ,"ED-634-009.dwg", "ED-641-001.dwg", "ED-641-002.dwg", "ED-641-003.dwg", "ED-641-004.dwg", "ED-641-005.dwg", "ED-641-006.dwg", "ED-641-007.dwg", "ED-641-008.dwg", "ED-641-009.dwg", "ED-641-010.dwg", "ED-641-011.dwg"
                    ,"ED-641-012.dwg", "ED-641-013.dwg", "ED-641-014.dwg", "ED-641-015.dwg", "ED-641-016.dwg", "ED-641-017.dwg", "ED-641-018.dwg", "ED-641-019.dwg", "ED-641-020.dwg", "ED-641-021.dwg", "ED-641-022.dwg", "ED-641-023.dwg"
                    ,"ED-641-024.dwg", "ED-641-025.dwg", "ED-641-026.dwg", "ED-641-027.dwg", "ED-641-028.dwg", "ED-641-029.dwg", "ED-641-030.dwg", "ED-641-031.dwg", "ED-641-032.dwg", "ED-641-033.dwg", "ED-641-034.dwg", "ED-641-035.dwg"
                    ,"ED-641-036.dwg", "ED-641-037.dwg", "ED-641-038.dwg", "ED-641-039.dwg", "ED-641-040.dwg", "ED-641-041.dwg", "ED-641-042.dwg", "ED-641-043.dwg", "ED-641-044.dwg", "ED-641-045.dwg", "ED-641-046.dwg", "ED-643-001.dwg"
                    ,"ED-643-002.dwg", "ED-643-003.dwg", "ED-643-004.dwg", "ED-643-005.dwg", "ED-643-006.dwg", "ED-643-007.dwg", "ED-643-008.dwg", "ED-643-009.dwg", "ED-643-010.dwg", "ED-643-011.dwg", "ED-643-012.dwg", "ED-643-082.dwg"
                    ,"ED-643-083.dwg", "ED-643-084.dwg", "ED-643-085.dwg", "ED-643-086.dwg", "ED-643-087.dwg", "ED-643-088.dwg", "ED-643-089.dwg", "ED-643-090.dwg", "ED-643-091.dwg", "ED-643-092.dwg", "ED-643-093.dwg", "ED-644-002.dwg"
                    ,"ED-644-003.dwg", "ED-644-004.dwg", "ED-644-005.dwg", "ED-644-006.dwg", "ED-644-007.dwg", "ED-644-008.dwg", "ED-644-009.dwg", "ED-644-010.dwg", "ED-644-011.dwg", "ED-644-012.dwg", "ED-644-013.dwg", "ED-644-014.dwg"
                    ,"ED-644-015.dwg", "ED-644-016.dwg", "ED-644-017.dwg", "ED-644-018.dwg", "ED-644-019.dwg", "ED-644-020.dwg", "ED-644-021.dwg", "ED-644-022.dwg", "ED-644-023.dwg", "ED-646-001.dwg", "ED-646-002.dwg", "ED-646-003.dwg"
                    ,"ED-646-004.dwg", "ED-646-005.dwg", "ED-646-006.dwg", "ED-646-007.dwg", "ED-646-008.dwg", "ED-646-009.dwg", "ED-646-010.dwg", "ED-646-011.dwg", "ED-646-012.dwg", "ED-646-013.dwg", "ED-646-014.dwg", "ED-646-015.dwg"
                    ,"ED-646-016.dwg", "ED-646-017.dwg", "ED-646-018.dwg", "ED-646-019.dwg", "ED-646-020.dwg", "ED-646-021.dwg", "ED-646-022.dwg", "ED-646-023.dwg", "ED-646-024.dwg", "ED-646-025.dwg", "ED-646-026.dwg", "ED-646-027.dwg"
                    ,"ED-646-100.dwg", "ED-646-101.dwg", "ED-682-001.dwg", "ED-682-002.dwg", "ED-682-003.dwg", "ED-682-004.dwg", "ED-682-005.dwg", "ED-682-006.dwg", "ED-682-007.dwg", "ED-682-008.dwg", "ED-682-009.dwg", "ED-682-010.dwg"
                    ,"ED-682-011.dwg", "ED-682-012.dwg", "ED-682-013.dwg", "ED-682-014.dwg", "ED-682-015.dwg", "ED-682-016.dwg", "ED-682-017.dwg", "ED-682-018.dwg", "ED-682-019.dwg", "ED-682-020.dwg", "ED-682-021.dwg", "ED-682-022.dwg"
                    ,"ED-682-023.dwg", "ED-682C-001.dwg", "ED-682C-002.dwg", "ED-682C-003.dwg", "ED-682C-004.dwg", "ED-682C-005.dwg", "ED-682C-006.dwg", "ED-682C-007.dwg", "ED-682C-008.dwg", "ED-682C-009.dwg", "ED-682C-010.dwg"
                    ,"ED-682C-011.dwg", "ED-682C-012.dwg", "ED-682C-013.dwg", "ED-682C-014.dwg", "ED-682C-015.dwg", "ED-682C-016.dwg", "ED-682C-017.dwg", "ED-682C-018.dwg", "ED-682C-021.dwg", "ED-KNX-0001.dwg", "ED-KNX-0002.dwg"
                    ,"ED-KNX-0003.dwg", "ED-KNX-0004.dwg", "ED-KNX-0005.dwg", "ED-KNX-0006.dwg", "ED-KNX-0007.dwg", "ED-KNX-0008.dwg", "ED-KNX-0009.dwg", "ED-KNX-0010.dwg", "ED-KNX-0011.dwg", "ED-KNX-0012.dwg", "ED-KNX-0013.dwg", "ED-KNX-0014.dwg"
                    ,"ED-KNX-0015.dwg", "ED-KNX-0016.dwg", "ED-KNX-0017.dwg", "ED-KNX-0018.dwg", "ED-KNX-0019.dwg", "ED-KNX-0020.dwg", "ED-KNX-0021.dwg", "ED-KNX-0022.dwg", "ED-KNX-0023.dwg", "ED-KNX-0024.dwg", "ED-KNX-0025.dwg", "ED-KNX-0026.dwg"
                    ,"ED-KNX-0027.dwg", "ED-KNX-0028.dwg", "ED-KNX-0029.dwg", "ED-KNX-0030.dwg", "ED-KNX-0031.dwg", "ED-KNX-0032.dwg", "ED-KNX-0033.dwg", "ED-KNX-0034.dwg", "ED-KNX-0035.dwg", "ED-KNX-0036.dwg", "ED-KNX-0037.dwg"
                    ,"ED-KNX-0038.dwg", "ED-KNX-0039.dwg", "ED-KNX-0040.dwg", "ED-KNX-0041.dwg", "ED-KNX-0042.dwg", "ED-KNX-0043.dwg", "ED-KNX-0044.dwg", "ED-KNX-0045.dwg", "ED-KNX-0046.dwg", "ED-KNX-0047.dwg", "ED-KNX-0048.dwg"
                    ,"ED-KNX-0049.dwg", "ED-KNX-0050.dwg", "ED-KNX-0051.dwg", "ED-KNX-0052.dwg", "ED-KNX-0053.dwg", "ED-KNX-0054.dwg", "ED-KNX-0055.dwg", "ED-KNX-0056.dwg", "ED-KNX-0057.dwg", "ED-KNX-0058.dwg", "ED-KNX-0059.dwg"
                    ,"ED-KNX-0060.dwg", "ED-KNX-0061.dwg", "ED-KNX-0062.dwg", "ED-KNX-0063.dwg", "ED-KNX-0064.dwg", "ED-KNX-0065.dwg", "ED-KNX-0066.dwg", "ED-KNX-0068.dwg", "ED-KNX-0069.dwg", "ED-KNX-00691.dwg", "ED-KNX-00692.dwg"
                    ,"ED-KNX-00693.dwg", "ED-KNX-00694.dwg", "ED-KNX-0070.dwg", "ED-KNX-0071.dwg", "ED-KNX-0072.dwg", "ED-KNX-0073.dwg", "ED-KNX-0074.dwg", "ED-KNX-0075.dwg", "ED-KNX-0076.dwg", "ED-KNX-0077.dwg", "ED-KNX-M001.dwg"
                    ,"ED-KNX-M002.dwg", "ED-KNX-M003.dwg", "ED-KNX-M004.dwg", "ED-KNX-M005.dwg", "ED-KNX-M006.dwg", "ED-KNX-M007.dwg", "ED-SOR-001.dwg", "ED-SOR-002.dwg", "ED-SOR-003.dwg", "ED-SOR-004.dwg", "ED-SOR-005.dwg"
                    ,"ED-SOR-006.dwg", "ED-SOR-007.dwg", "ED-SOR-008.dwg", "ED-SOR-009.dwg", "ED-SOR-010.dwg", "ED-SOR-100.dwg", "ED-SOR-101.dwg", "ED-VVS-001.dwg", "ED-VVS-002.dwg", "ED-VVS-003.dwg", "ED-VVS-004.dwg", "ED-VVS-005.dwg"
                    ,"ED-VVS-006.dwg", "ED-VVS-007.dwg", "ED-VVS-008.dwg", "ED-VVS-009.dwg", "ED-VVS-101.dwg", "ED-VVS-102.dwg", "ED-VVS-103.dwg", "ED-VVS-104.dwg", "ED-VVS-105.dwg", "ED-VVS-106.dwg", "ED-VVS-107.dwg", "ED-VVS-108.dwg"
                    ,"ED641-0501.dwg", "ED641-0502.dwg", "ED641-0503.dwg", "ED641-0504.dwg", "ED641-0505.dwg", "ED641-0506.dwg", "ED641-0507.dwg", "ED641-0508.dwg", "ED641-0509.dwg", "ED641-0510.dwg", "ED641-0601.dwg", "ED641-0602.dwg"
                    ,"ED641-0603.dwg", "ED641-0604.dwg", "ED641-0605.dwg", "ED641-0606.dwg", "ED641-0607.dwg", "ED641-0608.dwg", "ED641-0609.dwg", "ED641-0610.dwg", "ED641-0611.dwg", "ED641-0701.dwg", "ED641-0702.dwg", "ED641-0703.dwg"
                    ,"ED641-0704.dwg", "ED641-0705.dwg", "ED641-0706.dwg", "ED641-0707.dwg", "ED641-0708.dwg", "ED641-0709.dwg", "ED641-0710.dwg", "ED641-0711.dwg", "ED641-0712.dwg", "ED641-0713.dwg", "ED641-0714.dwg", "ED641-0715.dwg"
                    ,"ED641-0716.dwg", "ED641-0717.dwg", "ED641-0718.dwg", "ED641-0719.dwg", "ED641-0720.dwg", "ED641-1601.dwg", "ED641-1602.dwg", "ED641-1603.dwg", "ED641-1604.dwg", "ED641-1605.dwg", "ED641-1606.dwg", "ED641-1607.dwg"
                    ,"ED641-1801.dwg", "ED641-1802.dwg", "ED641-1803.dwg", "ED641-1804.dwg", "ED641-1805.dwg", "ED641-1806.dwg", "ED641-1807.dwg", "ED641-1808.dwg", "ED641-1809.dwg", "ED641-1810.dwg", "ED641-1811.dwg", "ED641-1812.dwg"
                    ,"ED641-1813.dwg", "ED641-1814.dwg", "ED643-0401.dwg", "ED643-0402.dwg", "ED643-0403.dwg", "ED643-0404.dwg", "ED643-0405.dwg", "ED643-0406.dwg", "ED643-0407.dwg", "ED643-0408.dwg", "ED643-0409.dwg", "ED643-0410.dwg"
                    ,"ED643-0411.dwg", "ED643-0412.dwg", "ED643-0413.dwg", "ED644-0801.dwg", "ED644-0802.dwg", "ED644-0803.dwg", "ED644-0804.dwg", "ED644-0805.dwg", "ED644-0806.dwg", "ED644-0807.dwg", "ED644-0808.dwg", "ED644-0809.dwg"
                    ,"ED644-0810.dwg", "ED644-0811.dwg", "ED644-0812.dwg", "ED644-0813.dwg", "ED644-0814.dwg", "ED644-0815.dwg", "ED644-0820.dwg", "ED644-0821.dwg", "ED644-0822.dwg", "ED644-0823.dwg", "ED644-0824.dwg", "ED644-0825.dwg"
                    ,"ED644-0826.dwg", "ED644-0827.dwg", "ED644-0828.dwg", "ED644-0829.dwg", "ED644-0830.dwg", "ED644-0831.dwg", "ED644-0832.dwg", "ED644-0833.dwg", "ED644-0834.dwg", "ED644-0835.dwg", "ED644-1001.dwg", "ED644-1002.dwg"
                    ,"ED644-1003.dwg", "ED644-1004.dwg", "ED644-1005.dwg", "ED644-1006.dwg", "ED644-1007.dwg", "ED644-1008.dwg", "ED644-1009.dwg", "ED644-1010.dwg", "ED644-1011.dwg", "ED644-1012.dwg", "ED644-1013.dwg", "ED644-1014.dwg"
                    ,"ED644-1015.dwg", "ED644-1016.dwg", "ED644-1017.dwg", "ED644-1018.dwg", "ED644-1019.dwg", "ED644-1020.dwg", "ED644-1021.dwg", "ED644-1022.dwg", "ED644-1023.dwg", "ED644-1024.dwg", "ED644-1025.dwg", "ED644-1026.dwg"
                    ,"ED644-1027.dwg", "ED644-1028.dwg", "ED644-1029.dwg", "ED644-1030.dwg", "ED644-1040.dwg", "ED644-1041.dwg", "ED644-1042.dwg", "ED644-1043.dwg", "ED644-1044.dwg", "ED644-1045.dwg", "ED644-1046.dwg", "ED644-1047.dwg"
                    ,"ED644-1048.dwg", "ED644-1049.dwg", "ED644-1050.dwg", "ED644-1051.dwg", "ED644-1052.dwg", "ED644-1053.dwg", "ED644-1054.dwg", "ED644-1055.dwg", "ED644-1056.dwg", "ED644-1057.dwg", "ED644-1058.dwg", "ED644-1059.dwg"
                    ,"ED644-1070.dwg", "ED644-1071.dwg", "ED644-1072.dwg", "ED644-1073.dwg", "ED644-1074.dwg", "ED644-1075.dwg", "ED644-1076.dwg", "ED644-1077.dwg", "ED644-1078.dwg", "ED644-1079.dwg", "ED644-1080.dwg", "ED644-1081.dwg"
                    ,"ED644-1082.dwg", "ED644-1083.dwg", "ED644-1084.dwg", "ED644-1085.dwg", "ED644-1086.dwg", "ED644-1087.dwg", "ED644-1088.dwg", "ED644-1089.dwg", "ED644-1090.dwg", "ED644-1091.dwg", "ED644-1092.dwg", "ED644-1093.dwg"
                    ,"ED644-1101.dwg", "ED644-1102.dwg", "ED644-1103.dwg", "ED644-1104.dwg", "ED644-1105.dwg", "ED644-1106.dwg", "ED644-1107.dwg", "ED644-1108.dwg", "ED644-1109.dwg", "ED644-1110.dwg", "ED644-1111.dwg", "ED644-1112.dwg"
                    ,"ED644-1113.dwg", "ED644-1114.dwg", "ED644-1115.dwg", "ED644-1116.dwg", "ED644-1117.dwg", "ED644-1118.dwg", "ED644-1119.dwg", "ED644-1130.dwg", "ED644-1131.dwg", "ED644-1132.dwg", "ED644-1133.dwg", "ED644-1134.dwg"
                    ,"ED644-1135.dwg", "ED644-1136.dwg", "ED644-1137.dwg", "ED644-1201.dwg", "ED644-1202.dwg", "ED644-1203.dwg", "ED644-1205.dwg", "ED644-1206.dwg", "ED644-1207.dwg", "ED644-1221.dwg", "ED644-1222.dwg", "ED644-1223.dwg"
                    ,"ED644-1224.dwg", "ED644-1225.dwg", "ED644-1226.dwg", "ED644-1227.dwg", "ED644-1228.dwg", "ED644-1229.dwg", "ED644-1230.dwg", "ED644-1231.dwg", "ED644-1232.dwg", "ED644-1301.dwg", "ED644-1302.dwg", "ED644-1303.dwg"
                    ,"ED644-1304.dwg", "ED644-1305.dwg", "ED644-1306.dwg", "ED644-1307.dwg", "ED644-1308.dwg", "ED644-1309.dwg", "ED644-1310.dwg", "ED644-1311.dwg", "ED644-1312.dwg", "ED644-1313.dwg", "ED644-1314.dwg", "ED644-1314G.dwg"
                    ,"ED644-1315.dwg", "ED644-1318.dwg", "ED644-1321.dwg", "ED644-1322.dwg", "ED644-1323.dwg", "ED644-1324.dwg", "ED644-1325.dwg", "ED644-1326.dwg", "ED644-1327.dwg", "ED644-1328.dwg", "ED644-1329.dwg", "ED644-1330.dwg"
                    ,"ED644-1331.dwg", "ED644-1332.dwg", "ED644-1333.dwg", "ED644-1401.dwg", "ED644-1402.dwg", "ED644-1403.dwg", "ED644-1404.dwg", "ED644-1405.dwg", "ED644-1406.dwg", "ED644-1407.dwg", "ED644-1408.dwg", "ED644-1409.dwg"
                    ,"ED644-1410.dwg", "ED644-1411.dwg", "ED644-1412.dwg", "ED644-1413.dwg", "ED644-1414.dwg", "ED644-1415.dwg", "ED644-1416.dwg", "ED644-1417.dwg", "ED644-1418.dwg", "ED644-1419.dwg", "ED644-1420.dwg", "ED644-1421.dwg"
                    ,"ED644-1430.dwg", "ED644-1431.dwg", "ED644-1432.dwg", "ED644-1433.dwg", "ED644-1434.dwg", "ED644-1435.dwg", "ED644-1436.dwg", "ED644-1437.dwg", "ED644-1438.dwg", "ED644-1439.dwg", "ED644-1501.dwg", "ED644-1502.dwg"
                    ,"ED644-1503.dwg", "ED644-1504.dwg", "ED644-1505.dwg", "ED644-1506.dwg", "ED644-1507.dwg", "ED644-1508.dwg", "ED644-1509.dwg", "ED644-1510.dwg", "ED644-1511.dwg", "ED646-0901.dwg", "ED646-0902.dwg", "ED646-0903.dwg"
                    ,"ED646-0904.dwg", "ED646-0905.dwg", "ED646-0906.dwg", "ED646-0907.dwg", "ED646-0908.dwg", "ED646-0909.dwg", "ED646-0910.dwg", "ED646-0911.dwg", "ED646-0912.dwg", "ED646-0913.dwg", "ED646-0914.dwg", "ED646-0915.dwg"
                    ,"ED646-0916.dwg", "ED646-0917.dwg", "ED646-0918.dwg", "ED646-0919.dwg", "ED646-0920.dwg", "ED646-0921.dwg", "ED646-0922.dwg", "ED646-0923.dwg", "ED646-0924.dwg", "ED646-0924D.dwg", "ED646-0924H.dwg", "ED646-0925.dwg"
                    ,"ED646-0926.dwg", "ED646-0927.dwg", "ED646-0928.dwg", "ED646-0929.dwg", "ED646-0930.dwg", "ED646-0940.dwg", "ED646-0941.dwg", "ED646-0942.dwg", "ED646-0943.dwg", "ED646-0944.dwg", "ED646-0945.dwg", "ED646-0946.dwg"
                    ,"ED646-0947.dwg", "ED646-0948.dwg", "ED646-0949.dwg", "ED646-0950.dwg", "ED646-0951.dwg", "ED646-0952.dwg", "ED646-0953.dwg", "ED646-0954.dwg", "ED646-0955.dwg", "ED646-0956.dwg", "ED646-0957.dwg", "ED646-0958.dwg"
                    ,"ED646-0959.dwg", "ED646-0960.dwg", "ED646-0970.dwg", "ED646-0971.dwg", "ED646-0972.dwg", "ED646-0973.dwg", "ED646-0974.dwg", "ED646-0975.dwg", "ED646-0976.dwg", "ED646-0977.dwg", "ED646-0978.dwg", "ED646-0979.dwg"
                    ,"ED646-0980.dwg", "ED646-0981.dwg", "ED646-0982.dwg", "ED646-0983.dwg", "ED646-0984.dwg", "ED646-0985.dwg", "ED646-0986.dwg", "ED646-0987.dwg", "ED646-0988.dwg", "ED646-0989.dwg", "ED646-0990.dwg", "EDLine.dwg"
                    ,"EDLT-600T-006.dwg", "REF1.dwg", "REF2.dwg", "REF3.dwg", "REF4.dwg", "REF5.dwg", "REF6.dwg", "REF7.dwg", "revpil.dwg", "TD320M.dwg", "ED-620-011.dwg", "ED-620-013.dwg", "ED-620-013A.dwg", "ED-620-014.dwg" , "ED-620-022.dwg", "ED-620-024.dwg"
                    ,"ED-620-024A.dwg", "ED-620-025.dwg", "ED-620-030.dwg", "ED-620-030A.dwg", "ED-620-048.dwg", "ED-620-048A.dwg", "ED-660-004.dwg", "ED-660-005.dwg", "ED-660-006.dwg", "ED-660-007.dwg", "ED-660-A001.dwg"
                    ,"ED-660-A002.dwg", "ED-660-A003.dwg", "ED-660-P001.dwg", "ED-660-P002.dwg", "ED-660-P003.dwg", "ED-660-P004.dwg", "ED-660-P005.dwg", "ED-660-P006.dwg", "ED-660-P007.dwg", "ED-660-P010.dwg", "ED-660-P011.dwg", "ED-660-P012.dwg"
                    , "ED643-0405.dwg"
                    ,"ED641-0721.dwg"
                    ,"ED644-1009F.dwg"
                    ,"ED644-1009i.dwg"
                    ,"ED644-1009IF.dwg"
                    ,"ED644-1094.dwg"
                    ,"ED644-1095.dwg"
                    ,"ED644-1311i.dwg"
                    ,"ED644-1334.dwg"
                    ,"ED644-1335.dwg"
                    ,"ED644-1336.dwg"
                    ,"ED644-1337.dwg"
                    ,"ED641-0722.dwg"
                    ,"ED644-1096.dwg"
                    ,"ED644-1338.dwg"
                    ,"ED644-1339.dwg"
                    ,"ED644-1340.dwg"
                    ,"ED644-1341.dwg"
                    ,"ED644-1342.dwg"
                    ,"ED646-0991.dwg"
                    ,"ED644-1901.dwg"
                    ,"ED644-1902.dwg"
                    ,"ED644-1903.dwg"
                    ,"ED644-1904.dwg"
                    ,"ED644-1905.dwg"
                    ,"ED644-1906.dwg"
                    ,"ED644-1907.dwg"
                    ,"ED644-1908.dwg"
                    ,"ED644-1910.dwg"
                    ,"ED644-1911.dwg"
                    ,"ED644-1912.dwg"
                    ,"ED644-1913.dwg"
                    ,"ED644-1914.dwg"
                    ,"ED644-1915.dwg"
                    ,"ED644-1916.dwg"
                    ,"ED644-1917.dwg"
                    ,"ED644-1918.dwg"
                    ,"ED644-1919.dwg"
                    ,"ED644-1920.dwg"
                    ,"ED644-1921.dwg"
                    ,"ED644-1922.dwg"
                    ,"ED644-1923.dwg"
                    ,"ED644-1924.dwg"
                    ,"ED644-1925.dwg"
                    ,"ED644-1926.dwg"
                    ,"ED644-1927.dwg"
                    ,"ED644-1928.dwg"
                    ,"ED644-1929.dwg"
                    ,"ED644-1930.dwg"
                    ,"ED644-1931.dwg"
                    ,"ED644-1932.dwg"
                    ,"ED644-1933.dwg"
                    ,"ED644-1934.dwg"
                    ,"ED644-1935.dwg"
                    ,"ED644-1936.dwg"
                    ,"ED644-1937.dwg"
                    ,"ED644-1938.dwg"
                    ,"ED644-1939.dwg"
                    ,"ED644-1138.dwg"
                    ,"ED644-1139.dwg"
                    ,"ED644-1140.dwg"
                    ,"ED644-1141.dwg"
                    ,"ED644-1142.dwg"
                    ,"ED644-1143.dwg"
                    ,"ED644-1144.dwg"
                    ,"ED644-1145.dwg"
                    ,"ED644-1146.dwg"
                    ,"ED644-1147.dwg"
                    ,"ED644-1148.dwg"
                    ,"ED620-014U.dwg"
                    , "ED644-1097.dwg"
                    , "ED644-1098.dwg"
                    , "ED644-0501.dwg"
                    , "ED644-0501G.dwg"
                    , "ED644-0502.dwg"
                    , "ED644-0502G.dwg"
                    , "ED644-0503.dwg"
                    , "ED644-0504.dwg"
                };

                // The executing assembly is fetched once and passed to every readRes and
                // readResDest call below.
                Assembly asm = Assembly.GetExecutingAssembly();

                string[] resNames = asm.GetManifestResourceNames();

                ArrayList files = new ArrayList();

                // cc counts the names handled so far and starts at 1, so the percentage sent for
                // the first name already includes that name.
                int cc = 1;
                foreach (string name in Files)
                {
                    // readRes receives the bare file name and the install folder. Later code
                    // expects the file at Vars.IxdeRopath plus a backslash plus that same name, so
                    // the name must reach the folder unchanged.
                    readRes(name, Vars.IxdeRopath.ToString(), asm);

                    loadUpdateUIThreadS = new Thread(() => UpdateProgress(progresslbl, "Kopiera filer: " + name + "..."));
                    loadUpdateUIThreadS.Start();
                    LogBL.WriteLog("Kopiera filer: " + Vars.IxdeRopath.ToString() + "\\" + name + "...");
                    // The value sent is cc * 100 / Files.Length. With 400 names, cc = 100 gives 25
                    // and cc = 400 gives 100. The trailing * 1.0 leaves the value as it is.
                    loadUpdateUIThreadS = new Thread(() => SetProgressBarValue(progressbar, ((cc) * 100.00 / Files.Length) * 1.0));
                    loadUpdateUIThreadS.Start();
                    cc = cc + 1;
                }

                loadUpdateUIThreadS = new Thread(() => UpdateProgress(progresslbl, "Kopiera filer: PeldeNia.exe..."));
                loadUpdateUIThreadS.Start();

                // Each selected entry is stored as its three parts joined by '$' in the order 1,
                // 0, 2, so an entry {"a", "b", "c"} becomes "b$a$c". These lines go into the .in
                // file after the main loop.
                foreach (int index in Vars.checkedIndex)
                {
                    string[] cadpath = (string[])Vars.acadList[index];
                    files.Add(cadpath[1] + "$" + cadpath[0] + "$" + cadpath[2]);
                }

                // Main loop, one pass per selected entry. The branch is chosen from the
                // lower-cased text of cadpath[2], tested in the order autocad, zwcad, bricscad,
                // progecad, and the first match wins. Text matching none of them goes straight to
                // the shared steps after the branches. cadpath[1] is used as the CAD program's
                // folder, where the copied modules, scripts and configuration go.
                foreach (int index in Vars.checkedIndex)
                {
                    string[] cadpath = (string[])Vars.acadList[index];
                    // d.doInstall receives the folder and the text of this entry, and it runs
                    // before any file of the entry is written.
                    d.doInstall(cadpath[1], cadpath[2]);

                    // lspadd will name the startup Lisp file that gets a load line for the
                    // generated script. Each branch sets it from the release text.
                    String lspadd = string.Empty;
                    LogBL.WriteLog("Search Path added ");

                    FileInfo fileicadelDllbkpqq;

                    // AutoCAD branch; isProgeCAD is cleared for this entry. The release marker in
                    // cadpath[2] picks both the startup file name and the reader variant for the
                    // module. r18.2 gives acad2012doc.lsp, r19.0 acad2013.lsp, r19.1 acad2014.lsp,
                    // r20 acad2015.lsp, r20.1 acad2016.lsp, r21 acad2017.lsp, r22 acad2018.lsp,
                    // r23 acad2019.lsp and r23.1 acad2020.lsp. r24.1 to r24.3 give acad2022 to
                    // acad2024, and any other r24 gives acad2021.
                    if (cadpath[2].ToLower().Contains("autocad"))
                    {
                        LogBL.WriteLog("autocad ");
                        isProgeCAD = false;
                        if (cadpath[2].ToLower().Contains("r18.2"))
                        {
                            LogBL.WriteLog("r18.2 ");
                            lspadd = "acad2012doc.lsp";
                            // The 64-bit module is chosen only when the OS is 64-bit and the text
                            // does not contain wow6432node, which marks a 32-bit registration on
                            // 64-bit Windows. Such an entry therefore gets the 32-bit module. The
                            // same test recurs in every branch and inside the generated scripts.
                            // The two must agree, because the scripts look for the file name this
                            // choice produced.
                            if (Vars.Is64BitOperatingSystem && !cadpath[2].ToLower().Contains("wow6432node"))
                            {
                                LogBL.WriteLog("Is64BitOperatingSystem ");
                                // For r18.2 the module goes through readRes with only the install
                                // folder as target. The later releases use readResDest with a full
                                // target path. The log line records the same path in both cases.
                                readRes(Vars.vvsfilename + "64.arx", Vars.IxdeRopath.ToString(), asm);
                                LogBL.WriteLog("Copied " + Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "64.arx");
                            }
                            else
                            {
                                LogBL.WriteLog("x86 ");
                                readRes(Vars.vvsfilename + "32.arx", Vars.IxdeRopath.ToString(), asm);
                                LogBL.WriteLog("Copied " + Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "32.arx");
                            }
                        }
                        else if (cadpath[2].ToLower().Contains("r19.0"))
                        {
                            // r19.0 and r19.1 differ only in the startup file name, and both take
                            // the module through the plain readResDest. Neither writes
                            // eiutility.dll in its branch, so the copy into the CAD folder further
                            // down relies on the one from the first file list.
                            lspadd = "acad2013.lsp";
                            if (Vars.Is64BitOperatingSystem && !cadpath[2].ToLower().Contains("wow6432node"))
                            {
                                readResDest(Vars.vvsfilename + "64.arx", Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "64.arx", asm);
                                LogBL.WriteLog("Copied " + Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "64.arx");
                            }
                            else
                            {
                                readResDest(Vars.vvsfilename + "32.arx", Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "32.arx", asm);
                                LogBL.WriteLog("Copied " + Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "32.arx");
                            }
                        }
                        else if (cadpath[2].ToLower().Contains("r19.1"))
                        {
                            lspadd = "acad2014.lsp";
                            if (Vars.Is64BitOperatingSystem && !cadpath[2].ToLower().Contains("wow6432node"))
                            {
                                readResDest(Vars.vvsfilename + "64.arx", Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "64.arx", asm);
                                LogBL.WriteLog("Copied " + Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "64.arx");
                            }
                            else
                            {
                                readResDest(Vars.vvsfilename + "32.arx", Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "32.arx", asm);
                                LogBL.WriteLog("Copied " + Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "32.arx");
                            }
                        }
                        else if (cadpath[2].ToLower().Contains("r20") || cadpath[2].ToLower().Contains("r21"))
                        {
                            // r20.1 must be tested before r20: the text "r20.1" also contains
                            // "r20", so with the order reversed an r20.1 entry would get
                            // acad2015.lsp instead of acad2016.lsp. The r21 test sits between the
                            // two for the same kind of reason.
                            if (cadpath[2].ToLower().Contains("r20.1"))
                                lspadd = "acad2016.lsp";
                            else if (cadpath[2].ToLower().Contains("r21"))
                                lspadd = "acad2017.lsp";
                            else if (cadpath[2].ToLower().Contains("r20"))
                                lspadd = "acad2015.lsp";

                            // Within this group the reader variant follows the release: r21 uses
                            // the 2017 variants and r20 the 2015 ones, for both the module and
                            // eiutility.dll. The bitness test only changes the module's file name.
                            if (Vars.Is64BitOperatingSystem && !cadpath[2].ToLower().Contains("wow6432node"))
                            {
                                if (cadpath[2].ToLower().Contains("r21"))
                                {
                                    readResDestAC2017(Vars.vvsfilename + "64.arx", Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "64.arx", asm);
                                    readResDestAC2017("eiutility.dll", Vars.IxdeRopath.ToString() + "\\eiutility.dll", asm);
                                }
                                else
                                {
                                    readResDestAC2015(Vars.vvsfilename + "64.arx", Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "64.arx", asm);
                                    readResDestAC2015("eiutility.dll", Vars.IxdeRopath.ToString() + "\\eiutility.dll", asm);
                                }
                                LogBL.WriteLog("Copied " + Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "64.arx");
                            }
                            else
                            {
                                if (cadpath[2].ToLower().Contains("r21"))
                                {
                                    readResDestAC2017(Vars.vvsfilename + "32.arx", Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "32.arx", asm);
                                    readResDestAC2017("eiutility.dll", Vars.IxdeRopath.ToString() + "\\eiutility.dll", asm);
                                }
                                else
                                {
                                    readResDestAC2015(Vars.vvsfilename + "32.arx", Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "32.arx", asm);
                                    readResDestAC2015("eiutility.dll", Vars.IxdeRopath.ToString() + "\\eiutility.dll", asm);
                                }
                                LogBL.WriteLog("Copied " + Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "32.arx");
                            }
                        }
                        else if (cadpath[2].ToLower().Contains("r22"))
                        {
                            // r22 writes its module with the 2018 reader but takes eiutility.dll
                            // from the 2017 reader. The r23 and r24 branches below do the same.
                            lspadd = "acad2018.lsp";
                            if (Vars.Is64BitOperatingSystem && !cadpath[2].ToLower().Contains("wow6432node"))
                            {
                                readResDestAC2018(Vars.vvsfilename + "64.arx", Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "64.arx", asm);
                                readResDestAC2017("eiutility.dll", Vars.IxdeRopath.ToString() + "\\eiutility.dll", asm);
                                LogBL.WriteLog("Copied " + Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "64.arx");
                            }
                            else
                            {
                                readResDestAC2018(Vars.vvsfilename + "32.arx", Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "32.arx", asm);
                                readResDestAC2017("eiutility.dll", Vars.IxdeRopath.ToString() + "\\eiutility.dll", asm);
                                LogBL.WriteLog("Copied " + Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "32.arx");
                            }
                        }
                        else if (cadpath[2].ToLower().Contains("r23"))
                        {
                            // r23.1 also rewrites the CAD program's acad.exe.config so that its
                            // startup element asks for the v4.0 runtime with
                            // useLegacyV2RuntimeActivationPolicy set to true. Plain r23 leaves
                            // that file alone and uses acad2019.lsp. Load throws when the config
                            // file is missing, which ends the whole repair through the outer
                            // catch.
                            if (cadpath[2].ToLower().Contains("r23.1"))
                            {
                                lspadd = "acad2020.lsp";

                                FileInfo fileInfo23_1 = new FileInfo(cadpath[1] + "\\acad.exe.config");
                                XmlDocument xDocument23_1 = new XmlDocument();
                                xDocument23_1.Load(fileInfo23_1.FullName);
                                // GetElementsByTagName searches the whole document by exact,
                                // case-sensitive name, and only the first startup element found is
                                // examined.
                                XmlNodeList xml_list23_1 = xDocument23_1.GetElementsByTagName("startup");
                                // config_created ends up true when the startup section has to be
                                // rebuilt. That happens when there is no startup element, or when
                                // it has a useLegacyV2RuntimeActivationPolicy attribute other than
                                // true. It also happens when its first child is not
                                // supportedRuntime, or when the startup element carries a version
                                // attribute other than v4.0. An empty startup element has no first
                                // child, the indexer returns null, and the section is rebuilt.
                                bool config_created = false;
                                if (xml_list23_1.Count != 0)
                                {
                                    if (xml_list23_1[0].Attributes["useLegacyV2RuntimeActivationPolicy"] != null && xml_list23_1[0].Attributes["useLegacyV2RuntimeActivationPolicy"].Value.ToLower() != "true")
                                    {
                                        config_created = true;
                                    }
                                    if (xml_list23_1[0].ChildNodes[0] != null && xml_list23_1[0].ChildNodes[0].Name.ToLower() =="supportedruntime")
                                    {

                                        if (xml_list23_1[0].Attributes["version"] != null && xml_list23_1[0].Attributes["version"].Value.ToLower() != "v4.0")
                                        {
                                            config_created = true;
                                        }
                                    }
                                    else
                                    {
                                        config_created = true;
                                    }
                                    if (config_created)
                                    {
                                        XmlNodeList xConfigNodes23_1 = xDocument23_1.GetElementsByTagName("configuration");
                                        // The old section is removed from the first configuration
                                        // element before the new one is added, so the file never
                                        // ends up with two startup sections. RemoveChild throws
                                        // when the startup element is not a direct child of that
                                        // element, and the outer catch turns this into a false
                                        // result.
                                        xConfigNodes23_1[0].RemoveChild(xml_list23_1[0]);
                                    }
                                }
                                else
                                {
                                    config_created = true;
                                }
                                if (config_created)
                                {
                                    XmlNodeList xConfigNodes23_1 = xDocument23_1.GetElementsByTagName("configuration");
                                    string innertext23_1 = xConfigNodes23_1[0].InnerXml;
                                    // The new section is placed in front of the existing inner XML
                                    // of configuration. For example, a configuration holding just
                                    // <runtime/> becomes <startup
                                    // useLegacyV2RuntimeActivationPolicy="true"><supportedRuntime
                                    // version="v4.0"/></startup><runtime/>. Setting InnerXml
                                    // reparses the combined string into child nodes.
                                    xConfigNodes23_1[0].InnerXml = "<startup useLegacyV2RuntimeActivationPolicy=\"true\"><supportedRuntime version=\"v4.0\"/></startup>" + innertext23_1;
                                    // Save writes back to the same path in the CAD folder, so the
                                    // edit persists for the CAD program.
                                    xDocument23_1.Save(fileInfo23_1.FullName);
                                }

                            }
                            else
                                lspadd = "acad2019.lsp";
                            // For r23, only the 64-bit path tells r23.1 apart by using the 2020
                            // reader. On the 32-bit path, r23 and r23.1 both use the 2019 reader.
                            if (Vars.Is64BitOperatingSystem && !cadpath[2].ToLower().Contains("wow6432node"))
                            {
                                if (cadpath[2].ToLower().Contains("r23.1"))
                                    readResDestAC2020(Vars.vvsfilename + "64.arx", Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "64.arx", asm);
                                else
                                    readResDestAC2019(Vars.vvsfilename + "64.arx", Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "64.arx", asm);
                                readResDestAC2017("eiutility.dll", Vars.IxdeRopath.ToString() + "\\eiutility.dll", asm);

                                LogBL.WriteLog("Copied " + Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "64.arx");

                            }
                            else
                            {
                                readResDestAC2019(Vars.vvsfilename + "32.arx", Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "32.arx", asm);
                                readResDestAC2017("eiutility.dll", Vars.IxdeRopath.ToString() + "\\eiutility.dll", asm);
                                LogBL.WriteLog("Copied " + Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "32.arx");
                            }
                        }
                        else if (cadpath[2].ToLower().Contains("r24"))
                        {

                            // r24 releases pick the startup name by minor release and then run the
                            // same acad.exe.config rewrite as r23.1.
                            if (cadpath[2].ToLower().Contains("r24"))
                            {
                                if (cadpath[2].ToLower().Contains("r24.1"))
                                {
                                    lspadd = "acad2022.lsp";
                                }
                                else if (cadpath[2].ToLower().Contains("r24.2"))
                                {
                                    lspadd = "acad2023.lsp";
                                }
                                else if (cadpath[2].ToLower().Contains("r24.3"))
                                {
                                    lspadd = "acad2024.lsp";
                                }
                                else
                                {
                                    lspadd = "acad2021.lsp";
                                }

                                // The rules are identical to the r23.1 block: rebuild on a missing
                                // or differing startup section, put the v4.0 section first, and
                                // save in place.
                                FileInfo fileInfo24 = new FileInfo(cadpath[1] + "\\acad.exe.config");
                                XmlDocument xDocument24 = new XmlDocument();
                                xDocument24.Load(fileInfo24.FullName);
                                XmlNodeList xml_list24 = xDocument24.GetElementsByTagName("startup");
                                bool config_created = false;
                                if (xml_list24.Count != 0)
                                {
                                    if (xml_list24[0].Attributes["useLegacyV2RuntimeActivationPolicy"] != null && xml_list24[0].Attributes["useLegacyV2RuntimeActivationPolicy"].Value.ToLower() != "true")
                                    {
                                        config_created = true;
                                    }
                                    if (xml_list24[0].ChildNodes[0] != null && xml_list24[0].ChildNodes[0].Name.ToLower() == "supportedruntime")
                                    {

                                        if (xml_list24[0].Attributes["version"] != null && xml_list24[0].Attributes["version"].Value.ToLower() != "v4.0")
                                        {
                                            config_created = true;
                                        }
                                    }
                                    else
                                    {
                                        config_created = true;
                                    }
                                    if (config_created)
                                    {
                                        XmlNodeList xConfigNodes24 = xDocument24.GetElementsByTagName("configuration");
                                        xConfigNodes24[0].RemoveChild(xml_list24[0]);
                                    }
                                }
                                else
                                {
                                    config_created = true;
                                }
                                if (config_created)
                                {
                                    XmlNodeList xConfigNodes24 = xDocument24.GetElementsByTagName("configuration");
                                    string innertext24 = xConfigNodes24[0].InnerXml;
                                    xConfigNodes24[0].InnerXml = "<startup useLegacyV2RuntimeActivationPolicy=\"true\"><supportedRuntime version=\"v4.0\"/></startup>" + innertext24;
                                    xDocument24.Save(fileInfo24.FullName);
                                }

                            }

                            // For r24 only the 64-bit module name is written, through the 2021
                            // reader, with no bitness test in this branch.
                            readResDestAC2021(Vars.vvsfilename + "64.arx", Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "64.arx", asm);
                            readResDestAC2017("eiutility.dll", Vars.IxdeRopath.ToString() + "\\eiutility.dll", asm);

                            LogBL.WriteLog("Copied " + Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "64.arx");
                        }

                        // Every AutoCAD release gets these files. The PDF plotter configuration
                        // pair is stored under new names beginning "IxdeRo DWG To MEGA PDF ACAD".
                        // WPFControlsEL.dll and the IFC module go to the install folder. The IFC
                        // module is later copied into the CAD folder and then deleted from the
                        // install folder.
                        readResDestAC2015("DWG To PDF ACAD.pc3", Vars.IxdeRopath.ToString() + "\\IxdeRo DWG To MEGA PDF ACAD.pc3", asm);
                        readResDestAC2015("DWG To PDF ACAD.pmp", Vars.IxdeRopath.ToString() + "\\IxdeRo DWG To MEGA PDF ACAD.pmp", asm);
                        readResDestAC2015("WPFControlsEL.dll", Vars.IxdeRopath.ToString() + "\\WPFControlsEL.dll", asm);
                        readResDestifcxbim("IxdeRoELIFCarxMgd.dll", Vars.IxdeRopath.ToString() + "\\IxdeRoELIFCarxMgd.dll", asm);

                        // The status DLL variant follows the release: any text containing r20 uses
                        // the 2015 reader, r24.2 the 2023 reader, and every other AutoCAD release
                        // the 2017 reader. The DLL is moved into the CAD folder near the end of
                        // the loop.
                        if (cadpath[2].ToLower().Contains("r20"))
                            readResDestAC2015("IxdeRoELgetApplicationStatus.dll", Vars.IxdeRopath.ToString() + "\\IxdeRoELgetApplicationStatus.dll", asm);
                        else if (cadpath[2].ToLower().Contains("r24.2"))
                            readResDestAC2023("IxdeRoELgetApplicationStatus.dll", Vars.IxdeRopath.ToString() + "\\IxdeRoELgetApplicationStatus.dll", asm);
                        else
                            readResDestAC2017("IxdeRoELgetApplicationStatus.dll", Vars.IxdeRopath.ToString() + "\\IxdeRoELgetApplicationStatus.dll", asm);
                        String selispath3 = string.Empty;
                        Boolean isLspupdated3 = false;

                        StringBuilder sb3 = new StringBuilder();

                        // The startup file for this release is expected in the Support subfolder
                        // of the CAD folder.
                        FileInfo fileacaddoc3 = new FileInfo(cadpath[1] + "\\Support\\" + lspadd);

                        try
                        {
                            // A missing startup file is first created containing just (princ), so
                            // the read below has a file to open. Failures while creating or
                            // reading are only logged. selispath3 then stays empty, and the
                            // rewrite below treats it as a file with no load line.
                            if (!fileacaddoc3.Exists)
                            {
                                SysIOFile.WriteAllText(fileacaddoc3.FullName, "(princ)", Encoding.UTF8);
                            }

                            using (FileStream fs = new FileStream(fileacaddoc3.FullName, FileMode.Open))
                            {
                                using (StreamReader sr = new StreamReader(fs))
                                {
                                    selispath3 = sr.ReadToEnd();
                                }

                            }
                        }
                        catch (Exception ex)
                        {

                            LogBL.WriteLog(ex.Message + " " + ex.StackTrace + " create/read " + fileacaddoc3.FullName);
                        }
                        // The install path gets a trailing backslash once and is assigned back to
                        // Vars.IxdeRopath. All later code in this run, including the same step in
                        // the other branches, sees the new form.
                        if (!Vars.IxdeRopath.ToString().EndsWith("\\"))
                        {
                            Vars.IxdeRopath = Vars.IxdeRopath.ToString() + "\\";
                        }
                        // The path becomes an AutoLISP string body: each backslash is doubled, and
                        // any group of four that results is folded back to two. For C:\IxdeRo\ the
                        // result is C:\\IxdeRo\\. For C:\IxdeRo\\ the doubling leaves four
                        // backslashes at the end, and these fold back to two.
                        string add = Vars.IxdeRopath.ToString().Replace("\\", "\\\\");
                        add = add.Replace("\\\\\\\\", "\\\\");

                        // The generated script is written to the install folder as
                        // <vvsfilename>2_acad.lsp. It is later copied into the CAD folder, which
                        // is where the startup file's load line points.
                        FileInfo fileabc = new FileInfo(Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "2_acad.lsp");
                        add = add.Replace("\\\\\\\\", "\\\\");

                        // FileMode.Create truncates any old script. The writer uses
                        // Encoding.Default, unlike the startup-file writers below, which keep the
                        // StreamWriter default.
                        using (FileStream fs = new FileStream(fileabc.FullName, FileMode.Create))
                        {
                            using (StreamWriter sw = new StreamWriter(fs, Encoding.Default))
                            {

                                // The script is a chain of three cases built from nested ifs. In
                                // the first case, the install marker IxdeRoEL.install can be found
                                // but the UI DLL is missing from the CAD folder. The script then
                                // clears el_ui_loaded, el_validation_loaded and
                                // el_searchpath_loaded, records a reason and shows an alert. The
                                // CAD folder is joined to the DLL name with no separator, so this
                                // path is correct only when cadpath[1] ends with a backslash.
                                sw.WriteLine("(if (and (findfile \"IxdeRoEL.install\") (not (findfile \"" + cadpath[1].Replace("\\", "\\\\") + Vars.vvsfilename + "UI.dll\")))");
                                sw.WriteLine("(progn");
                                sw.WriteLine("(setenv \"el_ui_loaded\" \"0\")");
                                sw.WriteLine("(setenv \"el_validation_loaded\" \"0\")");
                                sw.WriteLine("(setenv \"el_validation_failed_reason\" \"ixderoelui.dll missing\")");
                                sw.WriteLine("(setenv \"el_searchpath_loaded\" \"0\")");
                                // The alert line ends with three closing parentheses. They close
                                // strcat, alert and progn but leave the surrounding if open, so
                                // the next if written becomes its else branch. The same
                                // construction links the second case to the third.
                                sw.WriteLine("(alert (strcat \"IxdeRo EL har sluta fungera korrekt\" \"\n\n" + cadpath[1].Replace("\\", "\\\\") + Vars.vvsfilename + "UI.dll fil är raderad.\" \"\n\nInstruktion för att reparera IxdeRo EL installationen.\" \"\n\nSäng IxdeRo EL och CAD program.\" \"\nStarta IxdeRo EL Verktyg.\" \"\nReparationsprocessen kommer att startas automatiskt.\")))");
                                // The second case is reached only when the UI DLL is present. Here
                                // the ARX module named by the bitness test is missing from the
                                // install folder, so el_arx_loaded is cleared as well and the
                                // alert names the missing file.
                                if (Vars.Is64BitOperatingSystem && !cadpath[2].ToLower().Contains("wow6432node"))
                                    sw.WriteLine("(if (and (findfile \"IxdeRoEL.install\") (not (findfile \"" + Vars.IxdeRopath.Replace("\\", "\\\\") + Vars.vvsfilename + "64.arx\")))");
                                else
                                    sw.WriteLine("(if (and (findfile \"IxdeRoEL.install\") (not (findfile \"" + Vars.IxdeRopath.Replace("\\", "\\\\") + Vars.vvsfilename + "32.arx\")))");
                                sw.WriteLine("(progn");
                                sw.WriteLine("(setenv \"el_arx_loaded\" \"0\")");
                                sw.WriteLine("(setenv \"el_ui_loaded\" \"0\")");
                                sw.WriteLine("(setenv \"el_validation_loaded\" \"0\")");
                                sw.WriteLine("(setenv \"el_validation_failed_reason\" \"ixderoel.arx missing\")");
                                sw.WriteLine("(setenv \"el_searchpath_loaded\" \"0\")");
                                if (Vars.Is64BitOperatingSystem && !cadpath[2].ToLower().Contains("wow6432node"))
                                    sw.WriteLine("(alert (strcat \"IxdeRo EL har sluta fungera korrekt\" \"\n\n" + Vars.IxdeRopath.Replace("\\", "\\\\") + Vars.vvsfilename + "64.arx fil är raderad.\" \"\n\nInstruktion för att reparera IxdeRo EL installationen.\" \"\n\nSäng IxdeRo EL och CAD program.\" \"\nStarta IxdeRo EL Verktyg.\" \"\nReparationsprocessen kommer att startas automatiskt.\")))");
                                else
                                    sw.WriteLine("(alert (strcat \"IxdeRo EL har sluta fungera korrekt\" \"\n\n" + Vars.IxdeRopath.Replace("\\", "\\\\") + Vars.vvsfilename + "32.arx fil är raderad.\" \"\n\nInstruktion för att reparera IxdeRo EL installationen.\" \"\n\nSäng IxdeRo EL och CAD program.\" \"\nStarta IxdeRo EL Verktyg.\" \"\nReparationsprocessen kommer att startas automatiskt.\")))");
                                // The third case is the normal start-up path, reached only when
                                // both files exist. Its progn is closed by the three parentheses
                                // written at the end, which also close the two ifs opened for the
                                // first and second cases.
                                sw.WriteLine("(progn");
                                // A menu group named eld that is already loaded is unloaded on
                                // every start before anything else is loaded.
                                sw.WriteLine("        (setq oldmnuloaded (menugroup \"eld\")) (if oldmnuloaded (command \"_menuunload\" \"eld\")) ");
                                // This step runs once. When <vvsfilename>_menuunload.lsp is in the
                                // install folder and the matching .done file is not, the eld2 menu
                                // group is unloaded and the .done file is written containing
                                // (princ). Once the .done file exists, the step is skipped on
                                // later starts.
                                sw.WriteLine(" (if (and (findfile \"" + add + Vars.vvsfilename + "_menuunload.lsp\") (not (findfile \"" + add + Vars.vvsfilename + "_menuunload.done\")))");
                                sw.WriteLine("   (progn");
                                sw.WriteLine("        (if (menugroup \"eld2\") (command \"_menuunload\" \"eld2\"))");
                                sw.WriteLine("        (setq unloadfile (open \"" + add + Vars.vvsfilename + "_menuunload.done\" \"w\"))");
                                sw.WriteLine("        (write-line \"(princ)\" unloadfile)");
                                sw.WriteLine("        (close unloadfile)");
                                sw.WriteLine("    )");
                                sw.WriteLine("  )");
                                // Characters 13 to 16 of (ver) hold the release year. The install
                                // folder is added to TRUSTEDPATHS only for the years listed, so
                                // loading of the add-on is not blocked there.
                                sw.WriteLine(" (if (or (= (substr (ver) 13 4) \"2014\") (= (substr (ver) 13 4) \"2015\") (= (substr (ver) 13 4) \"2016\") (= (substr (ver) 13 4) \"2017\") (= (substr (ver) 13 4) \"2018\") (= (substr (ver) 13 4) \"2019\") (= (substr (ver) 13 4) \"2020\") (= (substr (ver) 13 4) \"2021\") (= (substr (ver) 13 4) \"2022\") (= (substr (ver) 13 4) \"2023\")) " + Copyfile.TrustInstallFolder(add) + ") ");
                                // loaded records whether the eld2 menu group is present at this
                                // point, before any menu is loaded.
                                sw.WriteLine("(setq loaded (menugroup \"eld2\"))");
                                // If eld2 is not loaded, the .mnu from the install folder is
                                // loaded when it and the UI DLL both exist; otherwise eld2 is
                                // unloaded if it has appeared. If eld2 was already loaded, the
                                // line after next supplies the else branch: it unloads eld2 again
                                // when the UI DLL or the .mnu has gone, and closes this if.
                                sw.WriteLine("(if (= loaded nil)");
                                sw.WriteLine("(if (and (findfile \"" + cadpath[1].Replace("\\", "\\\\") + Vars.vvsfilename + "UI.dll\") (findfile \"" + add + Vars.vvsfilename + ".mnu\")) (command \"_menuload\" \"" + add + Vars.vvsfilename + ".mnu\") (if (or (= (findfile \"" + cadpath[1].Replace("\\", "\\\\") + Vars.vvsfilename + "UI.dll\") nil) (= (findfile \"" + add + Vars.vvsfilename + ".cuix\") nil)) (if (menugroup \"eld2\") (command \"_menuunload\" \"eld2\"))))");
                                sw.WriteLine("(if (or (= (findfile \"" + cadpath[1].Replace("\\", "\\\\") + Vars.vvsfilename + "UI.dll\") nil) (= (findfile \"" + add + Vars.vvsfilename + ".mnu\") nil)) (if (menugroup \"eld2\") (command \"_menuunload\" \"eld2\"))))");
                                // When eld2 is loaded and its POP1 menu is not on the menu bar,
                                // menucmd inserts it at position P6.
                                sw.WriteLine("(if (menugroup \"eld2\") (if (= (menucmd \"eld2.pop1=?\") nil) (menucmd \"P6=+eld2.POP1\")))");
                                if (Vars.Is64BitOperatingSystem && !cadpath[2].ToLower().Contains("wow6432node"))
                                {
                                    // (arx) returns the list of loaded ARX applications. The
                                    // module is arxloaded only when its file name is not in that
                                    // list and both the module and the UI DLL exist.
                                    sw.WriteLine("(if (= (member \"" + Vars.vvsfilename + "64.arx\" (arx)) nil)");
                                    sw.WriteLine("(if (and (findfile \"" + cadpath[1].Replace("\\", "\\\\") + Vars.vvsfilename + "UI.dll\") (findfile \"" + add + Vars.vvsfilename + "64.arx\")) (arxload \"" + add + Vars.vvsfilename + "64.arx\"))");
                                    sw.WriteLine(")");
                                }
                                else
                                {
                                    sw.WriteLine("(if (= (member \"" + Vars.vvsfilename + "32.arx\" (arx)) nil)");
                                    sw.WriteLine("(if (and (findfile \"" + cadpath[1].Replace("\\", "\\\\") + Vars.vvsfilename + "UI.dll\") (findfile \"" + add + Vars.vvsfilename + "32.arx\")) (arxload \"" + add + Vars.vvsfilename + "32.arx\"))");
                                    sw.WriteLine(")");
                                }
                                // The compiled <vvsfilename>.fas is loaded only when eldLispLoaded
                                // is still nil and the environment value evalidlicense reads
                                // exactly TRUE. The UI DLL and the .fas file must also both exist.
                                sw.WriteLine("(if (and (= eldLispLoaded nil) (= (getenv \"evalidlicense\") \"TRUE\"))");
                                sw.WriteLine("(if (and (findfile \"" + cadpath[1].Replace("\\", "\\\\") + Vars.vvsfilename + "UI.dll\") (findfile \"" + add + Vars.vvsfilename + ".fas\")) (load \"" + add + Vars.vvsfilename + ".fas\"))");
                                sw.WriteLine(")");
                                // INSUNITS 4 sets the insertion units to millimetres each time the
                                // normal path runs. elstartuplisploaded is then set to 1, and the
                                // startup file's menucmd line reads it.
                                sw.WriteLine("(setvar \"insunits\" 4)");
                                sw.WriteLine("(setq elstartuplisploaded 1)");
                                sw.WriteLine(")");
                                sw.WriteLine(")");
                                sw.WriteLine(")");
                                // These three lines lie outside the three-case chain, so they run
                                // on every load, even after an alert. The E-64680 environment
                                // value only receives its default when it is unset, so an existing
                                // value survives.
                                sw.WriteLine("(if (eq (getenv \"E-64680\") nil)(setenv \"E-64680\" \"E-64680----\"))");
                                // The status Lisp is loaded by bare name through the search path;
                                // it is moved into the CAD folder near the end of the loop. The
                                // CBATTE script is loaded from the install folder, and its
                                // el_brxmgd_loadc function is called right after.
                                sw.WriteLine("(if (findfile \"IxdeRoEL_getApplicationStatus.lsp\") (load \"IxdeRoEL_getApplicationStatus.lsp\"))");
                                sw.WriteLine("(if (findfile \"" + add + "IxdeRoEL_CBATTE.lsp\") (progn (load \"" + add + "IxdeRoEL_CBATTE.lsp\") (el_brxmgd_loadc)))");

                            }
                        }

                        // The script is copied into the CAD folder, overwriting any older copy.
                        // The load line added to the startup file points at this copy, not at the
                        // one in the install folder.
                        fileabc.CopyTo(cadpath[1] + "\\" + Vars.vvsfilename + "2_acad.lsp", true);

                        // Before the check, groups of four backslashes in the old startup text are
                        // folded to two, so a load line written earlier with an over-escaped path
                        // still matches.
                        selispath3 = selispath3.Replace("\\\\\\\\", "\\\\");

                        // The startup file is rewritten only when it lacks the exact load form for
                        // this script's path, compared in lower case, so running the repair again
                        // does not add a second load line. With cadpath[1] = C:\Cad\ and
                        // vvsfilename X, the text searched for is (load "c:\\cad\\x2_acad.lsp").
                        if (!selispath3.ToLower().Contains("(load \"" + cadpath[1].Replace("\\", "\\\\").ToLower() + Vars.vvsfilename.ToLower() + "2_acad.lsp\")"))
                        {
                            // FileMode.Create empties the file, and the three loader lines are
                            // written before the old content. The add-on script therefore runs
                            // first when the startup file loads, and nothing of the original
                            // content is dropped.
                            using (FileStream fs = new FileStream(cadpath[1] + "\\Support\\" + lspadd, FileMode.Create))
                            {
                                using (StreamWriter sw = new StreamWriter(fs))
                                {
                                    // elstartuplisploaded is reset to 0 before the script loads;
                                    // the script sets it to 1 at the end of its normal path. The
                                    // third line chooses between the menucmd forms "P1.7=" and
                                    // "P1.7=~" from that value.
                                    sw.WriteLine("(setq elstartuplisploaded 0)");
                                    sw.WriteLine("(if (findfile \"" + cadpath[1].Replace("\\", "\\\\") + Vars.vvsfilename + "2_acad.lsp\") (load \"" + cadpath[1].Replace("\\", "\\\\") + Vars.vvsfilename + "2_acad.lsp\"))");
                                    sw.WriteLine("(if elstartuplisploaded (menucmd \"P1.7=\") (menucmd \"P1.7=~\"))");

                                    // The old content, with its backslashes already folded,
                                    // follows the loader lines unchanged.
                                    sw.Write(selispath3);
                                }
                            }
                        }

                        // Menu files meant for the other products are removed from the install
                        // folder. FileInfo.Delete does nothing when the file is absent, so the
                        // unguarded first call does not throw for a missing file.
                        fileicadelDllbkpqq = new FileInfo(Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "_icad.mnu");
                        fileicadelDllbkpqq.Delete();

                        fileicadelDllbkpqq = new FileInfo(Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "_icad.cui");
                        if (fileicadelDllbkpqq.Exists) fileicadelDllbkpqq.Delete();

                        fileicadelDllbkpqq = new FileInfo(Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "_icon.mnu");
                        if (fileicadelDllbkpqq.Exists) fileicadelDllbkpqq.Delete();

                        fileicadelDllbkpqq = new FileInfo(Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + ".cui");
                        if (fileicadelDllbkpqq.Exists) fileicadelDllbkpqq.Delete();

                        // The log names the startup file even when it did not need rewriting.
                        LogBL.WriteLog(cadpath[1] + "\\Support\\" + lspadd + " Updated");
                    }
                    else if (cadpath[2].ToLower().Contains("zwcad"))
                    {
                        // ZWCAD branch. It writes a single module name, <vvsfilename>32.zrx,
                        // whatever the bitness, together with eiutility.dll and Interop.ZWCAD.dll.
                        // The startup file is Support\ZWCAD2015.lsp in the CAD folder.
                        LogBL.WriteLog("zwcad ");
                        isProgeCAD = false;
                        lspadd = "ZWCAD2015.lsp";

                        readResDestZW(Vars.vvsfilename + "32.zrx", Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "32.zrx", asm);
                        readResDestZW("eiutility.dll", Vars.IxdeRopath.ToString() + "\\eiutility.dll", asm);
                        readResDestZW("Interop.ZWCAD.dll", Vars.IxdeRopath.ToString() + "\\Interop.ZWCAD.dll", asm);

                        String zwcadissprogecad3 = string.Empty;
                        Boolean zwcadprogecadupd3 = false;

                        StringBuilder zwcadsb3 = new StringBuilder();

                        FileInfo zwcadfileacaddoc3 = new FileInfo(cadpath[1] + "\\Support\\" + lspadd);

                        // This is the same create-then-read step as in the AutoCAD branch: a
                        // missing file gets (princ), and a failure is only logged and leaves the
                        // text empty.
                        try
                        {
                            if (!zwcadfileacaddoc3.Exists)
                            {
                                SysIOFile.WriteAllText(zwcadfileacaddoc3.FullName, "(princ)", Encoding.UTF8);
                            }

                            using (FileStream fs = new FileStream(zwcadfileacaddoc3.FullName, FileMode.Open))
                            {
                                using (StreamReader sr = new StreamReader(fs))
                                {
                                    zwcadissprogecad3 = sr.ReadToEnd();
                                }

                            }
                        }
                        catch (Exception ex)
                        {

                            LogBL.WriteLog(ex.Message + " " + ex.StackTrace + " create/read " + zwcadfileacaddoc3.FullName);
                        }


                        if (!Vars.IxdeRopath.ToString().EndsWith("\\"))
                        {
                            Vars.IxdeRopath = Vars.IxdeRopath.ToString() + "\\";
                        }
                        // The escaping is the same as in the AutoCAD branch; the worked example
                        // there applies.
                        string zwadd = Vars.IxdeRopath.ToString().Replace("\\", "\\\\");
                        zwadd = zwadd.Replace("\\\\\\\\", "\\\\");

                        // The ZWCAD script <vvsfilename>_zcad.lsp has no missing-file alerts and
                        // no three-case chain, so all its top-level forms run on each load.
                        FileInfo zwfileabc = new FileInfo(Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "_zcad.lsp");
                        StreamWriter zwsw = zwfileabc.CreateText();
                        // The old-menu unload and the one-time .done step are the same as in the
                        // AutoCAD script.
                        zwsw.WriteLine("        (setq oldmnuloaded (menugroup \"eld\")) (if oldmnuloaded (command \"_menuunload\" \"eld\")) ");
                        zwsw.WriteLine(" (if (and (findfile \"" + zwadd + Vars.vvsfilename + "_menuunload.lsp\") (not (findfile \"" + zwadd + Vars.vvsfilename + "_menuunload.done\")))");
                        zwsw.WriteLine("   (progn");
                        zwsw.WriteLine("        (if (menugroup \"eld2\") (command \"_menuunload\" \"eld2\"))");
                        zwsw.WriteLine("        (setq unloadfile (open \"" + zwadd + Vars.vvsfilename + "_menuunload.done\" \"w\"))");
                        zwsw.WriteLine("        (write-line \"(princ)\" unloadfile)");
                        zwsw.WriteLine("        (close unloadfile)");
                        zwsw.WriteLine("    )");
                        zwsw.WriteLine("  )");
                        // Only the 2014 year string adds the install folder to TRUSTEDPATHS here.
                        zwsw.WriteLine(" (if (= (substr (ver) 13 4) \"2014\") " + Copyfile.TrustInstallFolder(zwadd) + ") ");
                        // The menu handling follows the AutoCAD script, except that the unload
                        // fallback inside the load attempt tests only the UI DLL.
                        zwsw.WriteLine("(setq loaded (menugroup \"eld2\"))");
                        zwsw.WriteLine("(if (= loaded nil)");
                        zwsw.WriteLine("(if (and (findfile \"" + cadpath[1].Replace("\\", "\\\\") + Vars.vvsfilename + "UI.dll\") (findfile \"" + zwadd + Vars.vvsfilename + ".mnu\")) (command \"_menuload\" \"" + zwadd + Vars.vvsfilename + ".mnu\") (if (or (= (findfile \"" + cadpath[1].Replace("\\", "\\\\") + Vars.vvsfilename + "UI.dll\") nil)) (if (menugroup \"eld2\") (command \"_menuunload\" \"eld2\"))))");
                        zwsw.WriteLine("(if (or (= (findfile \"" + cadpath[1].Replace("\\", "\\\\") + Vars.vvsfilename + "UI.dll\") nil) (= (findfile \"" + zwadd + Vars.vvsfilename + ".mnu\") nil)) (if (menugroup \"eld2\") (command \"_menuunload\" \"eld2\"))))");
                        zwsw.WriteLine("(if (menugroup \"eld2\") (if (= (menucmd \"eld2.pop1=?\") nil) (menucmd \"P6=+eld2.POP1\")))");
                        // The ZRX module is loaded through arxload when its name is not in the
                        // (arx) list and both it and the UI DLL exist.
                        zwsw.WriteLine("(if (= (member \"" + Vars.vvsfilename + "32.zrx\" (arx)) nil)");
                        zwsw.WriteLine("(if (and (findfile \"" + cadpath[1].Replace("\\", "\\\\") + Vars.vvsfilename + "UI.dll\") (findfile \"" + zwadd + Vars.vvsfilename + "32.zrx\")) (arxload \"" + zwadd + Vars.vvsfilename + "32.zrx\"))");
                        zwsw.WriteLine(")");
                        // ZWCAD loads the plain <vvsfilename>.lsp source, not the .fas, under the
                        // same eldLispLoaded and evalidlicense conditions.
                        zwsw.WriteLine("(if (and (= eldLispLoaded nil) (= (getenv \"evalidlicense\") \"TRUE\"))");
                        zwsw.WriteLine("(if (and (findfile \"" + cadpath[1].Replace("\\", "\\\\") + Vars.vvsfilename + "UI.dll\") (findfile \"" + zwadd + Vars.vvsfilename + ".lsp\")) (load \"" + zwadd + Vars.vvsfilename + ".lsp\"))");
                        zwsw.WriteLine(")");
                        zwsw.WriteLine("(setvar \"insunits\" 4)");
                        // Close flushes and releases the writer; the copy on the next statement
                        // needs the finished file.
                        zwsw.Close();

                        // The script is copied into the CAD folder with overwrite, and the startup
                        // file's load line points at that copy.
                        zwfileabc.CopyTo(cadpath[1] + "\\" + Vars.vvsfilename + "_zcad.lsp", true);

                        zwcadissprogecad3 = zwcadissprogecad3.Replace("\\\\\\\\", "\\\\");

                        // This is the same repeat-proof prepend as in the AutoCAD branch, keyed on
                        // the load form for <vvsfilename>_zcad.lsp.
                        if (!zwcadissprogecad3.ToLower().Contains("(load \"" + cadpath[1].Replace("\\", "\\\\").ToLower() + Vars.vvsfilename.ToLower() + "_zcad.lsp\")"))
                        {
                            using (FileStream fs = new FileStream(cadpath[1] + "\\Support\\" + lspadd, FileMode.Create))
                            {
                                using (StreamWriter sw = new StreamWriter(fs))
                                {
                                    sw.WriteLine("(setq elstartuplisploaded 0)");
                                    sw.WriteLine("(if (findfile \"" + cadpath[1].Replace("\\", "\\\\") + Vars.vvsfilename + "_zcad.lsp\") (load \"" + cadpath[1].Replace("\\", "\\\\") + Vars.vvsfilename + "_zcad.lsp\"))");
                                    sw.WriteLine("(if elstartuplisploaded (menucmd \"P1.7=\") (menucmd \"P1.7=~\"))");

                                    sw.Write(zwcadissprogecad3);
                                }
                            }
                        }


                        FileInfo fileicadelDllbkpqqzw;

                        // Only the _icad.mnu file is removed in this branch, and Delete does not
                        // throw when it is absent.
                        fileicadelDllbkpqqzw = new FileInfo(Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "_icad.mnu");
                        fileicadelDllbkpqqzw.Delete();

                        LogBL.WriteLog(cadpath[1] + "\\Support\\" + lspadd + " Updated");
                    }
                    else if (cadpath[2].ToLower().Contains("bricscad"))
                    {
                        // BricsCAD branch. Menu files of the other products are removed first.
                        // Then the BRX module and BEManagedWrapper.dll are written with a reader
                        // chosen by the version marker v17 to v24 in cadpath[2], falling back to
                        // the generic reader for any other text.
                        LogBL.WriteLog("bricscad ");
                        isProgeCAD = false;
                        FileInfo fileicadelDllbkpqq7;

                        fileicadelDllbkpqq7 = new FileInfo(Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "_icad.cui");
                        if (fileicadelDllbkpqq7.Exists) fileicadelDllbkpqq7.Delete();

                        fileicadelDllbkpqq7 = new FileInfo(Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "_icad.mnu");
                        if (fileicadelDllbkpqq7.Exists) fileicadelDllbkpqq7.Delete();

                        fileicadelDllbkpqq7 = new FileInfo(Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + ".mnu");
                        if (fileicadelDllbkpqq7.Exists) fileicadelDllbkpqq7.Delete();

                        // BricsCAD's startup file is on_doc_load.lsp, directly in the CAD folder
                        // rather than in a Support subfolder.
                        lspadd = "on_doc_load.lsp";
                        if (Vars.Is64BitOperatingSystem && !cadpath[2].ToLower().Contains("wow6432node"))
                        {
                            if (cadpath[2].ToLower().Contains("v17"))
                            {
                                readResDestBCADV17(Vars.vvsfilename + "64.brx", Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "64.brx", asm);
                                readResDestBCADV17("BEManagedWrapper.dll", Vars.IxdeRopath.ToString() + "\\BEManagedWrapper.dll", asm);
                            }
                            else if (cadpath[2].ToLower().Contains("v18"))
                            {
                                readResDestBCADV18(Vars.vvsfilename + "64.brx", Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "64.brx", asm);
                                readResDestBCADV18("BEManagedWrapper.dll", Vars.IxdeRopath.ToString() + "\\BEManagedWrapper.dll", asm);
                            }
                            else if (cadpath[2].ToLower().Contains("v19"))
                            {
                                readResDestBCADV19(Vars.vvsfilename + "64.brx", Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "64.brx", asm);
                                readResDestBCADV19("BEManagedWrapper.dll", Vars.IxdeRopath.ToString() + "\\BEManagedWrapper.dll", asm);
                            }
                            else if (cadpath[2].ToLower().Contains("v20"))
                            {
                                readResDestBCADV20(Vars.vvsfilename + "64.brx", Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "64.brx", asm);
                                readResDestBCADV20("BEManagedWrapper.dll", Vars.IxdeRopath.ToString() + "\\BEManagedWrapper.dll", asm);
                            }
                            else if (cadpath[2].ToLower().Contains("v21"))
                            {
                                readResDestBCADV21(Vars.vvsfilename + "64.brx", Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "64.brx", asm);
                                readResDestBCADV21("BEManagedWrapper.dll", Vars.IxdeRopath.ToString() + "\\BEManagedWrapper.dll", asm);
                            }
                            else if (cadpath[2].ToLower().Contains("v22"))
                            {
                                readResDestBCADV22(Vars.vvsfilename + "64.brx", Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "64.brx", asm);
                                readResDestBCADV22("BEManagedWrapper.dll", Vars.IxdeRopath.ToString() + "\\BEManagedWrapper.dll", asm);
                            }
                            else if (cadpath[2].ToLower().Contains("v23"))
                            {
                                readResDestBCADV23(Vars.vvsfilename + "64.brx", Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "64.brx", asm);
                                readResDestBCADV23("BEManagedWrapper.dll", Vars.IxdeRopath.ToString() + "\\BEManagedWrapper.dll", asm);
                            }
                            else if (cadpath[2].ToLower().Contains("v24"))
                            {
                                readResDestBCADV24(Vars.vvsfilename + "64.brx", Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "64.brx", asm);
                                readResDestBCADV24("BEManagedWrapper.dll", Vars.IxdeRopath.ToString() + "\\BEManagedWrapper.dll", asm);
                            }
                            else
                            {
                                readResDestBCAD(Vars.vvsfilename + "64.brx", Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "64.brx", asm);
                                readResDestBCAD("BEManagedWrapper.dll", Vars.IxdeRopath.ToString() + "\\BEManagedWrapper.dll", asm);
                            }
                            LogBL.WriteLog("Copied " + Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "64.brx");
                        }
                        else
                        {
                            // On the 32-bit path only v17 to v21 have their own readers; v22 to
                            // v24 fall back to the generic one.
                            if (cadpath[2].ToLower().Contains("v17"))
                            {
                                readResDestBCADV17(Vars.vvsfilename + "32.brx", Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "32.brx", asm);
                                // The 32-bit wrapper is read as BEManagedWrapper32.dll but stored
                                // as BEManagedWrapper.dll. Every later step, including the copy
                                // into the CAD folder, uses that one fixed name.
                                readResDestBCADV17("BEManagedWrapper32.dll", Vars.IxdeRopath.ToString() + "\\BEManagedWrapper.dll", asm);
                            }
                            else if (cadpath[2].ToLower().Contains("v18"))
                            {
                                readResDestBCADV18(Vars.vvsfilename + "32.brx", Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "32.brx", asm);
                                readResDestBCADV18("BEManagedWrapper32.dll", Vars.IxdeRopath.ToString() + "\\BEManagedWrapper.dll", asm);
                            }
                            else if (cadpath[2].ToLower().Contains("v19"))
                            {
                                readResDestBCADV19(Vars.vvsfilename + "32.brx", Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "32.brx", asm);
                                readResDestBCADV19("BEManagedWrapper32.dll", Vars.IxdeRopath.ToString() + "\\BEManagedWrapper.dll", asm);
                            }
                            else if (cadpath[2].ToLower().Contains("v20"))
                            {
                                readResDestBCADV20(Vars.vvsfilename + "32.brx", Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "32.brx", asm);
                                readResDestBCADV20("BEManagedWrapper32.dll", Vars.IxdeRopath.ToString() + "\\BEManagedWrapper.dll", asm);
                            }
                            else if (cadpath[2].ToLower().Contains("v21"))
                            {
                                readResDestBCADV21(Vars.vvsfilename + "32.brx", Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "32.brx", asm);
                                readResDestBCADV21("BEManagedWrapper32.dll", Vars.IxdeRopath.ToString() + "\\BEManagedWrapper.dll", asm);
                            }
                            else
                            {
                                readResDestBCAD(Vars.vvsfilename + "32.brx", Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "32.brx", asm);
                                readResDestBCAD("BEManagedWrapper32.dll", Vars.IxdeRopath.ToString() + "\\BEManagedWrapper.dll", asm);
                            }
                            LogBL.WriteLog("Copied " + Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "32.brx");
                        }
                        // The interop pair follows the same version markers. On the 32-bit path
                        // the x86 names are stored under the plain names Interop.BricscadApp.dll
                        // and Interop.BricscadDb.dll. Any other version gets the generic reader
                        // with no bitness choice.
                        if (cadpath[2].ToLower().Contains("v20"))
                        {
                            if (Vars.Is64BitOperatingSystem && !cadpath[2].ToLower().Contains("wow6432node"))
                            {
                                readResDestBCADV20("Interop.BricscadApp.dll", Vars.IxdeRopath.ToString() + "\\Interop.BricscadApp.dll", asm);
                                readResDestBCADV20("Interop.BricscadDb.dll", Vars.IxdeRopath.ToString() + "\\Interop.BricscadDb.dll", asm);
                            }
                            else
                            {
                                readResDestBCADV20("Interop.BricscadAppx86.dll", Vars.IxdeRopath.ToString() + "\\Interop.BricscadApp.dll", asm);
                                readResDestBCADV20("Interop.BricscadDbx86.dll", Vars.IxdeRopath.ToString() + "\\Interop.BricscadDb.dll", asm);
                            }
                        }
                        else if (cadpath[2].ToLower().Contains("v21"))
                        {
                            if (Vars.Is64BitOperatingSystem && !cadpath[2].ToLower().Contains("wow6432node"))
                            {
                                readResDestBCADV21("Interop.BricscadApp.dll", Vars.IxdeRopath.ToString() + "\\Interop.BricscadApp.dll", asm);
                                readResDestBCADV21("Interop.BricscadDb.dll", Vars.IxdeRopath.ToString() + "\\Interop.BricscadDb.dll", asm);
                            }
                            else
                            {
                                readResDestBCADV21("Interop.BricscadAppx86.dll", Vars.IxdeRopath.ToString() + "\\Interop.BricscadApp.dll", asm);
                                readResDestBCADV21("Interop.BricscadDbx86.dll", Vars.IxdeRopath.ToString() + "\\Interop.BricscadDb.dll", asm);
                            }
                        }
                        else if (cadpath[2].ToLower().Contains("v22"))
                        {
                            if (Vars.Is64BitOperatingSystem && !cadpath[2].ToLower().Contains("wow6432node"))
                            {
                                readResDestBCADV22("Interop.BricscadApp.dll", Vars.IxdeRopath.ToString() + "\\Interop.BricscadApp.dll", asm);
                                readResDestBCADV22("Interop.BricscadDb.dll", Vars.IxdeRopath.ToString() + "\\Interop.BricscadDb.dll", asm);
                            }
                            else
                            {
                                readResDestBCADV22("Interop.BricscadAppx86.dll", Vars.IxdeRopath.ToString() + "\\Interop.BricscadApp.dll", asm);
                                readResDestBCADV22("Interop.BricscadDbx86.dll", Vars.IxdeRopath.ToString() + "\\Interop.BricscadDb.dll", asm);
                            }
                        }

                        else if (cadpath[2].ToLower().Contains("v23"))
                        {
                            if (Vars.Is64BitOperatingSystem && !cadpath[2].ToLower().Contains("wow6432node"))
                            {
                                readResDestBCADV23("Interop.BricscadApp.dll", Vars.IxdeRopath.ToString() + "\\Interop.BricscadApp.dll", asm);
                                readResDestBCADV23("Interop.BricscadDb.dll", Vars.IxdeRopath.ToString() + "\\Interop.BricscadDb.dll", asm);
                            }
                            else
                            {
                                readResDestBCADV23("Interop.BricscadAppx86.dll", Vars.IxdeRopath.ToString() + "\\Interop.BricscadApp.dll", asm);
                                readResDestBCADV23("Interop.BricscadDbx86.dll", Vars.IxdeRopath.ToString() + "\\Interop.BricscadDb.dll", asm);
                            }
                        }

                        else if (cadpath[2].ToLower().Contains("v24"))
                        {
                            if (Vars.Is64BitOperatingSystem && !cadpath[2].ToLower().Contains("wow6432node"))
                            {
                                readResDestBCADV24("Interop.BricscadApp.dll", Vars.IxdeRopath.ToString() + "\\Interop.BricscadApp.dll", asm);
                                readResDestBCADV24("Interop.BricscadDb.dll", Vars.IxdeRopath.ToString() + "\\Interop.BricscadDb.dll", asm);
                            }
                            else
                            {
                                readResDestBCADV24("Interop.BricscadAppx86.dll", Vars.IxdeRopath.ToString() + "\\Interop.BricscadApp.dll", asm);
                                readResDestBCADV24("Interop.BricscadDbx86.dll", Vars.IxdeRopath.ToString() + "\\Interop.BricscadDb.dll", asm);
                            }
                        }

                        else
                        {
                            readResDestBCAD("Interop.BricscadApp.dll", Vars.IxdeRopath.ToString() + "\\Interop.BricscadApp.dll", asm);
                            readResDestBCAD("Interop.BricscadDb.dll", Vars.IxdeRopath.ToString() + "\\Interop.BricscadDb.dll", asm);
                        }
                        // Every BricsCAD version gets these files from the generic reader.
                        // IxdeRoELCsBrxMgd.dll and the IFC module are later copied into the CAD
                        // folder and deleted from the install folder.
                        readResDestBCAD("DWG To PDF BCAD.pc3", Vars.IxdeRopath.ToString() + "\\IxdeRo DWG To MEGA PDF BCAD.pc3", asm);

                        readResDestBCAD("eiutility.dll", Vars.IxdeRopath.ToString() + "\\eiutility.dll", asm);
                        readResDestBCAD("IxdeRoEL2_refresh.lsp", Vars.IxdeRopath.ToString() + "\\IxdeRoEL2_refresh.lsp", asm);
                        readResDestBCAD("IxdeRoELCsBrxMgd.dll", Vars.IxdeRopath.ToString() + "\\IxdeRoELCsBrxMgd.dll", asm);
                        readResDestBCAD("WPFControlsEL.dll", Vars.IxdeRopath.ToString() + "\\WPFControlsEL.dll", asm);
                        readResDestifcxbim("IxdeRoELIFCBrxMgd.dll", Vars.IxdeRopath.ToString() + "\\IxdeRoELIFCBrxMgd.dll", asm);

                        readResDestBCAD("IxdeRoELgetApplicationStatus.dll", Vars.IxdeRopath.ToString() + "\\IxdeRoELgetApplicationStatus.dll", asm);
                        String selispath4 = string.Empty;
                        Boolean isLspupdated4 = false;

                        StringBuilder sb4 = new StringBuilder();

                        // The path points at on_doc_load.lsp in the CAD folder. A missing file is
                        // created with (princ), and read errors are only logged, as in the other
                        // branches.
                        FileInfo fileacaddoc4 = new FileInfo(cadpath[1] + "\\" + lspadd);

                        try
                        {
                            if (!fileacaddoc4.Exists)
                            {
                                SysIOFile.WriteAllText(fileacaddoc4.FullName, "(princ)", Encoding.UTF8);
                            }

                            using (FileStream fs = new FileStream(fileacaddoc4.FullName, FileMode.Open))
                            {
                                using (StreamReader sr = new StreamReader(fs))
                                {
                                    selispath4 = sr.ReadToEnd();
                                }

                            }
                        }
                        catch (Exception ex)
                        {

                            LogBL.WriteLog(ex.Message + " " + ex.StackTrace + " create/read " + fileacaddoc4.FullName);
                        }
                        if (!Vars.IxdeRopath.ToString().EndsWith("\\"))
                        {
                            Vars.IxdeRopath = Vars.IxdeRopath.ToString() + "\\";
                        }
                        // The escaping is the same as in the other branches; spath ends with an
                        // escaped separator.
                        String spath = Vars.IxdeRopath.ToString().Replace("\\", "\\\\");
                        spath = spath.Replace("\\\\\\\\", "\\\\");

                        // The BricsCAD script <vvsfilename>2_bcad.lsp is written to the install
                        // folder and then copied into the CAD folder.
                        FileInfo fileabc2 = new FileInfo(Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "2_bcad.lsp");

                        using (FileStream fs = new FileStream(fileabc2.FullName, FileMode.Create))
                        {
                            using (StreamWriter sw = new StreamWriter(fs, Encoding.Default))
                            {
                                // IsBplotActive gets the default "0" when unset. The rest of the
                                // script is skipped while it holds any other value, including the
                                // lines that run on every load in the AutoCAD version. Its
                                // outermost if and progn are closed by the last two lines written.
                                sw.WriteLine("(if (eq (getenv \"IsBplotActive\") nil) (setenv \"IsBplotActive\" \"0\"))");
                                sw.WriteLine("(if (= (getenv \"IsBplotActive\") \"0\") ");
                                sw.WriteLine("(progn");
                                 // The alert for a missing UI DLL is guarded by
                                 // eluialertdisplayed, which is set to t when the alert fires, so
                                 // the alert does not repeat while that variable stays set. The
                                 // same three-case chain as in the AutoCAD script follows, built
                                 // the same way.
                                 sw.WriteLine("(if (and (= eluialertdisplayed nil) (findfile \"IxdeRoEL.install\") (not (findfile \"" + cadpath[1].Replace("\\", "\\\\") + Vars.vvsfilename + "UI.dll\")))");
                                sw.WriteLine("(progn");
                                sw.WriteLine("(setq eluialertdisplayed t)");
                                sw.WriteLine("(setenv \"el_ui_loaded\" \"0\")");
                                sw.WriteLine("(setenv \"el_validation_loaded\" \"0\")");
                                sw.WriteLine("(setenv \"el_validation_failed_reason\" \"ixderoelui.dll missing\")");
                                sw.WriteLine("(setenv \"el_searchpath_loaded\" \"0\")");
                                sw.WriteLine("(alert (strcat \"IxdeRo EL har sluta fungera korrekt\" \"\n\n" + cadpath[1].Replace("\\", "\\\\") + Vars.vvsfilename + "UI.dll fil är raderad.\" \"\n\nInstruktion för att reparera IxdeRo EL installationen.\" \"\n\nSäng IxdeRo EL och CAD program.\" \"\nStarta IxdeRo EL Verktyg.\" \"\nReparationsprocessen kommer att startas automatiskt.\")))");
                                // The second case tests for the BRX module named by the bitness
                                // test, and its alert is guarded by elbrxalertdisplayed in the
                                // same way.
                                if (Vars.Is64BitOperatingSystem && !cadpath[2].ToLower().Contains("wow6432node"))
                                    sw.WriteLine("(if (and (= elbrxalertdisplayed nil) (findfile \"IxdeRoEL.install\") (not (findfile \"" + Vars.IxdeRopath.Replace("\\", "\\\\") + Vars.vvsfilename + "64.brx\")))");
                                else
                                    sw.WriteLine("(if (and (= elbrxalertdisplayed nil) (findfile \"IxdeRoEL.install\") (not (findfile \"" + Vars.IxdeRopath.Replace("\\", "\\\\") + Vars.vvsfilename + "32.brx\")))");
                                sw.WriteLine("(progn");
                                sw.WriteLine("(setq elbrxalertdisplayed t)");
                                sw.WriteLine("(setenv \"el_arx_loaded\" \"0\")");
                                sw.WriteLine("(setenv \"el_ui_loaded\" \"0\")");
                                sw.WriteLine("(setenv \"el_validation_loaded\" \"0\")");
                                sw.WriteLine("(setenv \"el_validation_failed_reason\" \"ixderoel.arx missing\")");
                                sw.WriteLine("(setenv \"el_searchpath_loaded\" \"0\")");
                                if (Vars.Is64BitOperatingSystem && !cadpath[2].ToLower().Contains("wow6432node"))
                                    sw.WriteLine("(alert (strcat \"IxdeRo EL har sluta fungera korrekt\" \"\n\n" + Vars.IxdeRopath.Replace("\\", "\\\\") + Vars.vvsfilename + "64.brx fil är raderad.\" \"\n\nInstruktion för att reparera IxdeRo EL installationen.\" \"\n\nSäng IxdeRo EL och CAD program.\" \"\nStarta IxdeRo EL Verktyg.\" \"\nReparationsprocessen kommer att startas automatiskt.\")))");
                                else
                                    sw.WriteLine("(alert (strcat \"IxdeRo EL har sluta fungera korrekt\" \"\n\n" + Vars.IxdeRopath.Replace("\\", "\\\\") + Vars.vvsfilename + "32.brx fil är raderad.\" \"\n\nInstruktion för att reparera IxdeRo EL installationen.\" \"\n\nSäng IxdeRo EL och CAD program.\" \"\nStarta IxdeRo EL Verktyg.\" \"\nReparationsprocessen kommer att startas automatiskt.\")))");
                                sw.WriteLine("(progn");
                                // The load steps of the normal path run only while elstartup is
                                // nil, and elstartup is set to t first. A repeated load of the
                                // script therefore skips them while elstartup stays set.
                                sw.WriteLine("(if (= elstartup nil)");
                                sw.WriteLine("(progn");
                                sw.WriteLine("(setq elstartup t)");
                                sw.WriteLine("        (setq oldmnuloaded (menugroup \"eld\")) (if oldmnuloaded (command \"_menuunload\" \"eld\")) ");
                                sw.WriteLine(" (if (and (findfile \"" + spath + Vars.vvsfilename + "_menuunload.lsp\") (not (findfile \"" + spath + Vars.vvsfilename + "_menuunload.done\")))");
                                sw.WriteLine("   (progn");
                                sw.WriteLine("        (if (menugroup \"eld2\") (command \"_menuunload\" \"eld2\"))");
                                sw.WriteLine("        (setq unloadfile (open \"" + spath + Vars.vvsfilename + "_menuunload.done\" \"w\"))");
                                sw.WriteLine("        (write-line \"(princ)\" unloadfile)");
                                sw.WriteLine("        (close unloadfile)");
                                sw.WriteLine("    )");
                                sw.WriteLine("  )");
                                // As in the ZWCAD script, only the 2014 year string reaches
                                // Copyfile.TrustInstallFolder here, unlike the ten-year list in
                                // the AutoCAD script.
                                sw.WriteLine(" (if (= (substr (ver) 13 4) \"2014\") " + Copyfile.TrustInstallFolder(spath) + ") ");
                                sw.WriteLine("(setq loaded (menugroup \"eld2\"))");
                                sw.WriteLine("(if (= loaded nil)");
                                // BricsCAD loads the menu from <vvsfilename>.cui in the install
                                // folder, where the other scripts use .mnu.
                                sw.WriteLine("(if (and (findfile \"" + cadpath[1].Replace("\\", "\\\\") + Vars.vvsfilename + "UI.dll\") (findfile \"" + spath + Vars.vvsfilename + ".cui\")) (command \"_menuload\" \"" + spath + Vars.vvsfilename + ".cui\") (if (or (= (findfile \"" + cadpath[1].Replace("\\", "\\\\") + Vars.vvsfilename + "UI.dll\") nil)) (if (menugroup \"eld2\") (command \"_menuunload\" \"eld2\"))))");
                                sw.WriteLine("(if (or (= (findfile \"" + cadpath[1].Replace("\\", "\\\\") + Vars.vvsfilename + "UI.dll\") nil) (= (findfile \"" + spath + Vars.vvsfilename + ".cui\") nil)) (if (menugroup \"eld2\") (command \"_menuunload\" \"eld2\"))))");
                                sw.WriteLine("(if (menugroup \"eld2\") (if (= (menucmd \"eld2.pop1=?\") nil) (menucmd \"P6=+eld2.POP1\")))");
                                if (Vars.Is64BitOperatingSystem && !cadpath[2].ToLower().Contains("wow6432node"))
                                {
                                    // Here the module name is lower-cased before it is looked up
                                    // in the (arx) list; the AutoCAD script uses the name as
                                    // written.
                                    sw.WriteLine("(if (= (member \"" + Vars.vvsfilename.ToLower() + "64.brx\" (arx)) nil)");
                                    sw.WriteLine("(if (and (findfile \"" + cadpath[1].Replace("\\", "\\\\") + Vars.vvsfilename + "UI.dll\") (findfile \"" + spath + Vars.vvsfilename + "64.brx\")) (arxload \"" + spath + Vars.vvsfilename + "64.brx\"))");
                                    sw.WriteLine(")");
                                }
                                else
                                {
                                    sw.WriteLine("(if (= (member \"" + Vars.vvsfilename.ToLower() + "32.brx\" (arx)) nil)");
                                    sw.WriteLine("(if (and (findfile \"" + cadpath[1].Replace("\\", "\\\\") + Vars.vvsfilename + "UI.dll\") (findfile \"" + spath + Vars.vvsfilename + "32.brx\")) (arxload \"" + spath + Vars.vvsfilename + "32.brx\"))");
                                    sw.WriteLine(")");
                                }
                                // When IxdeRoELCsBrxMgd.dll is in the CAD folder, it is NETLOADed
                                // only if the first six characters of (ver) read "LispEx" and
                                // bcadel is nil. CMDECHO is set to 0 around the command and back
                                // to 1 afterwards.
                                sw.WriteLine("(if (findfile \"" + cadpath[1].Replace("\\", "\\\\") + "IxdeRoELCsBrxMgd.dll\")");
                                sw.WriteLine("(if (= (substr (ver) 1 6) \"LispEx\") (progn (setvar \"cmdecho\" 0)(if (= bcadel nil) (command \"NETLOAD\" \"" + cadpath[1].Replace("\\", "\\\\") + "IxdeRoELCsBrxMgd.dll\")(princ))(setvar \"cmdecho\" 1)))");
                                sw.WriteLine(")");
                                // The license-gated load matches ZWCAD's: it loads the .lsp
                                // source, not the .fas.
                                sw.WriteLine("(if (and (= eldLispLoaded nil) (= (getenv \"evalidlicense\") \"TRUE\"))");
                                sw.WriteLine("(if (and (findfile \"" + cadpath[1].Replace("\\", "\\\\") + Vars.vvsfilename + "UI.dll\") (findfile \"" + spath + Vars.vvsfilename + ".lsp\")) (load \"" + spath + Vars.vvsfilename + ".lsp\"))");
                                sw.WriteLine(")");
                                sw.WriteLine("(setvar \"insunits\" 4)");
                                sw.WriteLine("(setq elstartuplisploaded 1)");
                                // These five parentheses close, in order: the progn and if of the
                                // elstartup guard, the progn of the normal path, and the ifs of
                                // the second and first cases.
                                sw.WriteLine(")");
                                sw.WriteLine(")");
                                sw.WriteLine(")");
                                sw.WriteLine(")");
                                sw.WriteLine(")");
                                // These three lines sit inside the IsBplotActive block. Unlike in
                                // the AutoCAD script, they are skipped while IsBplotActive is not
                                // "0".
                                sw.WriteLine("(if (eq (getenv \"E-64680\") nil)(setenv \"E-64680\" \"E-64680----\"))");
                                sw.WriteLine("(if (findfile \"IxdeRoEL_getApplicationStatus.lsp\") (load \"IxdeRoEL_getApplicationStatus.lsp\"))");
                                sw.WriteLine("(if (findfile \"" + spath + "IxdeRoEL_CBATTE.lsp\") (progn (load \"" + spath + "IxdeRoEL_CBATTE.lsp\") (el_brxmgd_loadc)))");
                                // The last two parentheses close the IsBplotActive progn and its
                                // if.
                                sw.WriteLine(")");
                                sw.WriteLine(")");
                            }
                        }
                        // The script is copied into the CAD folder with overwrite, next to
                        // on_doc_load.lsp.
                        fileabc2.CopyTo(cadpath[1] + "\\" + Vars.vvsfilename + "2_bcad.lsp", true);

                        // Any (setvar "ACADLSPASDOC" 1) in exactly this casing is stripped from
                        // the old text. The rewrite below puts one back at the very start when no
                        // other spelling of it remains, so the setting ends up first in the file.
                        // ACADLSPASDOC 1 makes the startup Lisp load into every drawing rather
                        // than only the first.
                        selispath4 = selispath4.Replace("\\\\\\\\", "\\\\");
                        selispath4 = selispath4.Replace(@"(setvar ""ACADLSPASDOC"" 1)", string.Empty);
                        // Both branches rewrite on_doc_load.lsp. When the load form for this
                        // script's copy in the CAD folder is missing, the loader lines go after
                        // the ACADLSPASDOC setting and before the old text. For example, an old
                        // file holding only (princ) becomes the setting, then the three loader
                        // lines, then (princ).
                        if (!selispath4.ToLower().Contains("(load \"" + cadpath[1].Replace("\\", "\\\\").ToLower() + Vars.vvsfilename.ToLower() + "2_bcad.lsp\")"))
                        {
                            using (FileStream fs = new FileStream(cadpath[1] + "\\" + lspadd, FileMode.Create))
                            {
                                using (StreamWriter sw = new StreamWriter(fs))
                                {
                                    if (!selispath4.ToLower().Contains("(setvar \"acadlspasdoc\" 1)"))
                                    {
                                        // Write is used, not WriteLine, so the setting shares its
                                        // line with the next form; AutoLISP still reads them as
                                        // two separate forms.
                                        sw.Write("(setvar \"ACADLSPASDOC\" 1)");
                                    }
                                    sw.WriteLine("(setq elstartuplisploaded 0)");
                                    sw.WriteLine("(if (findfile \"" + cadpath[1].Replace("\\", "\\\\") + Vars.vvsfilename + "2_bcad.lsp\") (load \"" + cadpath[1].Replace("\\", "\\\\") + Vars.vvsfilename + "2_bcad.lsp\"))");
                                    sw.WriteLine("(if elstartuplisploaded (menucmd \"P1.7=\") (menucmd \"P1.7=~\"))");
                                    sw.Write(selispath4);
                                }
                            }
                        }
                        else
                        {
                            // The load form is already present, but the file is still rewritten so
                            // that the ACADLSPASDOC setting moves to the front.
                            using (FileStream fs = new FileStream(cadpath[1] + "\\" + lspadd, FileMode.Create))
                            {
                                using (StreamWriter sw = new StreamWriter(fs))
                                {
                                    if (!selispath4.ToLower().Contains("(setvar \"acadlspasdoc\" 1)"))
                                    {
                                        sw.Write("(setvar \"ACADLSPASDOC\" 1)");
                                    }
                                    sw.Write(selispath4);
                                }
                            }
                        }

                        // BricsCAD's on_start.lsp in the CAD folder gets the same treatment, with
                        // two differences. The file is created and read outside any try, so a
                        // failure here ends the whole repair. The test below only looks for the
                        // script's file name followed by a quote, whatever path precedes it.
                        string bcadLsPonstart = "on_start.lsp";

                        string selispath5 = string.Empty;

                        FileInfo bcadLspStart = new FileInfo(cadpath[1] + "\\" + bcadLsPonstart);

                        if (!bcadLspStart.Exists)
                        {
                            SysIOFile.WriteAllText(bcadLspStart.FullName, "(princ)", Encoding.UTF8);
                        }

                        using (FileStream fs = new FileStream(bcadLspStart.FullName, FileMode.Open))
                        {
                            using (StreamReader sr = new StreamReader(fs))
                            {
                                selispath5 = sr.ReadToEnd();
                            }

                        }
                        // The stripping and folding are the same as for on_doc_load.lsp, so the
                        // setting again ends up at the front.
                        selispath5 = selispath5.Replace(@"(setvar ""ACADLSPASDOC"" 1)", string.Empty);
                        selispath5 = selispath5.Replace("\\\\\\\\", "\\\\");
                        // When the name is missing, one load line is placed after the setting and
                        // before the old text; it comes without the elstartuplisploaded lines.
                        if (!selispath5.ToLower().Contains(Vars.vvsfilename.ToLower() + "2_bcad.lsp\""))
                        {
                            using (FileStream fs = new FileStream(cadpath[1] + "\\" + bcadLsPonstart, FileMode.Create))
                            {
                                using (StreamWriter sw = new StreamWriter(fs))
                                {
                                    if (!selispath5.ToLower().Contains("(setvar \"acadlspasdoc\" 1)"))
                                    {
                                        sw.Write("(setvar \"ACADLSPASDOC\" 1)");
                                    }
                                    sw.WriteLine("(if (findfile \"" + cadpath[1].Replace("\\", "\\\\") + Vars.vvsfilename + "2_bcad.lsp\") (load \"" + cadpath[1].Replace("\\", "\\\\") + Vars.vvsfilename + "2_bcad.lsp\"))");
                                    sw.Write(selispath5);
                                }
                            }
                        }
                        else
                        {
                            // The name is present, so only the ACADLSPASDOC setting is moved to
                            // the front.
                            using (FileStream fs = new FileStream(cadpath[1] + "\\" + bcadLsPonstart, FileMode.Create))
                            {
                                using (StreamWriter sw = new StreamWriter(fs))
                                {
                                    if (!selispath5.ToLower().Contains("(setvar \"acadlspasdoc\" 1)"))
                                    {
                                        sw.Write("(setvar \"ACADLSPASDOC\" 1)");
                                    }
                                    sw.Write(selispath5);
                                }
                            }
                        }

                        FileInfo fileicadelDllbkpqq2;


                        // Menu files of the other products are removed again; the unguarded first
                        // Delete does not throw for a missing file.
                        fileicadelDllbkpqq2 = new FileInfo(Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "_icad.mnu");
                        fileicadelDllbkpqq2.Delete();

                        fileicadelDllbkpqq2 = new FileInfo(Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "_icad.cui");
                        if (fileicadelDllbkpqq2.Exists) fileicadelDllbkpqq2.Delete();

                        fileicadelDllbkpqq2 = new FileInfo(Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "_icon.mnu");
                        if (fileicadelDllbkpqq2.Exists) fileicadelDllbkpqq2.Delete();

                        LogBL.WriteLog(cadpath[1] + "\\" + lspadd + " Updated");
                    }
                    else if (cadpath[2].ToLower().Contains("progecad"))
                    {
                        // progeCAD branch, the only one that sets isProgeCAD to true. The script
                        // name and the module set depend on the release marker. r11 gets
                        // <vvsfilename>2_icad2011.lsp and only the 32-bit DLL. r13 to r22 and r24
                        // get <vvsfilename>2_icad2013.lsp and the fuller set below.
                        isProgeCAD = true;

                        cc = Files.Length + 1;
                        string[] r13Files = nrfilesB;
                        foreach (string name in r13Files)
                        {
                            readRes(name, Vars.IxdeRopath.ToString(), asm);

                            File.Copy(Vars.IxdeRopath.ToString() + "\\" + name, cadpath[1] + "\\" + name, true);
                            LogBL.WriteLog("Copied " + Vars.IxdeRopath.ToString() + "\\" + name);

                            loadUpdateUIThreadS = new Thread(() => UpdateProgress(progresslbl, "Kopiera filer: " + name + "..."));
                            loadUpdateUIThreadS.Start();
                            LogBL.WriteLog("Kopiera filer: " + Vars.IxdeRopath.ToString() + "\\" + name + "...");
                            loadUpdateUIThreadS = new Thread(() => SetProgressBarValue(progressbar, ((cc) * 100.00 / Files.Length) * 1.0));
                            loadUpdateUIThreadS.Start();
                            cc = cc + 1;

                        }

                        // This is the same trailing-backslash step as in the other branches, and
                        // the result is again stored in Vars.IxdeRopath.
                        if (!Vars.IxdeRopath.ToString().EndsWith("\\"))
                        {
                            Vars.IxdeRopath = Vars.IxdeRopath.ToString() + "\\";
                        }
                        // The escaping is the same as in the other branches; r13add ends with an
                        // escaped separator.
                        String r13add = Vars.IxdeRopath.ToString().Replace("\\", "\\\\");
                        r13add = r13add.Replace("\\\\\\\\", "\\\\");

                        string r13filestr = string.Empty;
                        string r13fileaddpath = string.Empty;
                        if (cadpath[2].ToLower().Contains("r11"))
                        {
                            r13fileaddpath = Vars.vvsfilename + "2_icad2011.lsp";
                            readRes(Vars.vvsfilename + "32.dll", Vars.IxdeRopath.ToString(), asm);
                        }
                        else if (cadpath[2].ToLower().Contains("r13") || cadpath[2].ToLower().Contains("r14") || cadpath[2].ToLower().Contains("r15") || cadpath[2].ToLower().Contains("r16") || cadpath[2].ToLower().Contains("r17") || cadpath[2].ToLower().Contains("r18") || cadpath[2].ToLower().Contains("r19") || cadpath[2].ToLower().Contains("r20") || cadpath[2].ToLower().Contains("r21") || cadpath[2].ToLower().Contains("r22") || cadpath[2].ToLower().Contains("r24"))
                        {
                            // For the newer releases, the progeCAD variants of the toolbar script
                            // and the standard XML replace the generic ones. The target is deleted
                            // first, because FileInfo.MoveTo does not overwrite an existing file;
                            // Delete does nothing when the target is absent.
                            readRes("ELToolbar_pcad.scr", Vars.IxdeRopath.ToString(), asm);

                            readRes("IxdeRoEL_Standard_pcad.xml", Vars.IxdeRopath.ToString(), asm);

                            FileInfo rnbfileicadpath = new FileInfo(Vars.IxdeRopath.ToString() + "\\ELToolbar_pcad.scr");
                            FileInfo rnbfileicadpath2 = new FileInfo(Vars.IxdeRopath.ToString() + "\\ELToolbar.scr");
                            rnbfileicadpath2.Delete();
                            rnbfileicadpath.MoveTo(rnbfileicadpath2.FullName);

                            rnbfileicadpath = new FileInfo(Vars.IxdeRopath.ToString() + "\\IxdeRoEL_Standard_pcad.xml");
                            rnbfileicadpath2 = new FileInfo(Vars.IxdeRopath.ToString() + "\\IxdeRoEL_Standard.xml");
                            rnbfileicadpath2.Delete();
                            rnbfileicadpath.MoveTo(rnbfileicadpath2.FullName);

                            r13fileaddpath = Vars.vvsfilename + "2_icad2013.lsp";
                            // Each release marker picks its own readers for the main DLL and
                            // EManagedWrapper.dll. The 64-bit wrapper is read as
                            // EManagedWrapperx64.dll and stored as EManagedWrapper.dll, so the
                            // copy into the CAD folder finds one fixed name. r17 gets only the
                            // module, the wrapper and the interop DLL.
                            if (cadpath[2].ToLower().Contains("r17"))
                            {
                                if (Vars.Is64BitOperatingSystem && !cadpath[2].ToLower().Contains("wow6432node"))
                                {
                                    readResDesticad2017(Vars.vvsfilename + "64.dll", Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "64.dll", asm);
                                    readResDesticad2017("EManagedWrapperx64.dll", Vars.IxdeRopath.ToString() + "\\EManagedWrapper.dll", asm);
                                }
                                else
                                {
                                    readResDesticad2017(Vars.vvsfilename + "32.dll", Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "32.dll", asm);
                                    readResDesticad2017("EManagedWrapper.dll", Vars.IxdeRopath.ToString() + "\\EManagedWrapper.dll", asm);
                                }
                                readResDesticad2017("Interop.IntelliCAD.dll", Vars.IxdeRopath.ToString() + "\\Interop.IntelliCAD.dll", asm);
                            }
                            else if (cadpath[2].ToLower().Contains("r18"))
                            {
                                // From r18 on, WPFControlsEL.dll, DalbeLor.dll and the status DLL
                                // are added. DalbeLor.dll is later moved into the CAD folder,
                                // where the script NETLOADs it.
                                if (Vars.Is64BitOperatingSystem && !cadpath[2].ToLower().Contains("wow6432node"))
                                {
                                    readResDesticad2018(Vars.vvsfilename + "64.dll", Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "64.dll", asm);
                                    readResDesticad2018("EManagedWrapperx64.dll", Vars.IxdeRopath.ToString() + "\\EManagedWrapper.dll", asm);
                                }
                                else
                                {
                                    readResDesticad2018(Vars.vvsfilename + "32.dll", Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "32.dll", asm);
                                    readResDesticad2018("EManagedWrapper.dll", Vars.IxdeRopath.ToString() + "\\EManagedWrapper.dll", asm);
                                }
                                readResDesticad2018("Interop.IntelliCAD.dll", Vars.IxdeRopath.ToString() + "\\Interop.IntelliCAD.dll", asm);

                                readResDesticad2018("WPFControlsEL.dll", Vars.IxdeRopath.ToString() + "\\WPFControlsEL.dll", asm);

                                readResDesticad2018("DalbeLor.dll", Vars.IxdeRopath.ToString() + "\\DalbeLor.dll", asm);
                                readResDesticad2018("IxdeRoELgetApplicationStatus.dll", Vars.IxdeRopath.ToString() + "\\IxdeRoELgetApplicationStatus.dll", asm);
                            }
                            else if (cadpath[2].ToLower().Contains("r19"))
                            {
                                if (Vars.Is64BitOperatingSystem && !cadpath[2].ToLower().Contains("wow6432node"))
                                {
                                    readResDesticad2019(Vars.vvsfilename + "64.dll", Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "64.dll", asm);
                                    // r19 reads its wrapper with the 2018 reader, while its main
                                    // DLL, interop and shared DLLs use the 2019 reader.
                                    readResDesticad2018("EManagedWrapperx64.dll", Vars.IxdeRopath.ToString() + "\\EManagedWrapper.dll", asm);
                                }
                                else
                                {
                                    readResDesticad2019(Vars.vvsfilename + "32.dll", Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "32.dll", asm);
                                    readResDesticad2018("EManagedWrapper.dll", Vars.IxdeRopath.ToString() + "\\EManagedWrapper.dll", asm);
                                }
                                readResDesticad2019("Interop.IntelliCAD.dll", Vars.IxdeRopath.ToString() + "\\Interop.IntelliCAD.dll", asm);

                                readResDesticad2019("WPFControlsEL.dll", Vars.IxdeRopath.ToString() + "\\WPFControlsEL.dll", asm);

                                readResDesticad2019("DalbeLor.dll", Vars.IxdeRopath.ToString() + "\\DalbeLor.dll", asm);
                                readResDesticad2019("IxdeRoELgetApplicationStatus.dll", Vars.IxdeRopath.ToString() + "\\IxdeRoELgetApplicationStatus.dll", asm);
                            }
                            else if (cadpath[2].ToLower().Contains("r20"))
                            {
                                if (Vars.Is64BitOperatingSystem && !cadpath[2].ToLower().Contains("wow6432node"))
                                {
                                    readResDesticad2020(Vars.vvsfilename + "64.dll", Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "64.dll", asm);
                                    readResDesticad2020("EManagedWrapperx64.dll", Vars.IxdeRopath.ToString() + "\\EManagedWrapper.dll", asm);
                                }
                                else
                                {
                                    readResDesticad2020(Vars.vvsfilename + "32.dll", Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "32.dll", asm);
                                    readResDesticad2020("EManagedWrapper.dll", Vars.IxdeRopath.ToString() + "\\EManagedWrapper.dll", asm);
                                }
                                readResDesticad2020("Interop.IntelliCAD.dll", Vars.IxdeRopath.ToString() + "\\Interop.IntelliCAD.dll", asm);

                                readResDesticad2020("WPFControlsEL.dll", Vars.IxdeRopath.ToString() + "\\WPFControlsEL.dll", asm);

                                readResDesticad2020("DalbeLor.dll", Vars.IxdeRopath.ToString() + "\\DalbeLor.dll", asm);
                                readResDesticad2020("IxdeRoELgetApplicationStatus.dll", Vars.IxdeRopath.ToString() + "\\IxdeRoELgetApplicationStatus.dll", asm);
                            }
                            else if (cadpath[2].ToLower().Contains("r21"))
                            {
                                if (Vars.Is64BitOperatingSystem && !cadpath[2].ToLower().Contains("wow6432node"))
                                {
                                    readResDesticad2021(Vars.vvsfilename + "64.dll", Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "64.dll", asm);
                                    readResDesticad2021("EManagedWrapperx64.dll", Vars.IxdeRopath.ToString() + "\\EManagedWrapper.dll", asm);
                                }
                                else
                                {
                                    readResDesticad2021(Vars.vvsfilename + "32.dll", Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "32.dll", asm);
                                    readResDesticad2021("EManagedWrapper.dll", Vars.IxdeRopath.ToString() + "\\EManagedWrapper.dll", asm);
                                }
                                // r21 uses its own reader for the main DLL and the wrapper, but
                                // the 2020 reader for the interop, WPF, DalbeLor and status DLLs.
                                readResDesticad2020("Interop.IntelliCAD.dll", Vars.IxdeRopath.ToString() + "\\Interop.IntelliCAD.dll", asm);

                                readResDesticad2020("WPFControlsEL.dll", Vars.IxdeRopath.ToString() + "\\WPFControlsEL.dll", asm);

                                readResDesticad2020("DalbeLor.dll", Vars.IxdeRopath.ToString() + "\\DalbeLor.dll", asm);
                                readResDesticad2020("IxdeRoELgetApplicationStatus.dll", Vars.IxdeRopath.ToString() + "\\IxdeRoELgetApplicationStatus.dll", asm);
                            }
                            else if (cadpath[2].ToLower().Contains("r22"))
                            {
                                if (Vars.Is64BitOperatingSystem && !cadpath[2].ToLower().Contains("wow6432node"))
                                {
                                    readResDesticad2022(Vars.vvsfilename + "64.dll", Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "64.dll", asm);
                                    readResDesticad2022("EManagedWrapperx64.dll", Vars.IxdeRopath.ToString() + "\\EManagedWrapper.dll", asm);
                                }
                                else
                                {
                                    readResDesticad2022(Vars.vvsfilename + "32.dll", Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "32.dll", asm);
                                    readResDesticad2022("EManagedWrapper.dll", Vars.IxdeRopath.ToString() + "\\EManagedWrapper.dll", asm);
                                }
                                readResDesticad2022("Interop.IntelliCAD.dll", Vars.IxdeRopath.ToString() + "\\Interop.IntelliCAD.dll", asm);

                                readResDesticad2022("WPFControlsEL.dll", Vars.IxdeRopath.ToString() + "\\WPFControlsEL.dll", asm);

                                readResDesticad2022("DalbeLor.dll", Vars.IxdeRopath.ToString() + "\\DalbeLor.dll", asm);
                                readResDesticad2022("IxdeRoELgetApplicationStatus.dll", Vars.IxdeRopath.ToString() + "\\IxdeRoELgetApplicationStatus.dll", asm);
                            }
                            else if (cadpath[2].ToLower().Contains("r24"))
                            {
                                if (Vars.Is64BitOperatingSystem && !cadpath[2].ToLower().Contains("wow6432node"))
                                {
                                    readResDesticad2024(Vars.vvsfilename + "64.dll", Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "64.dll", asm);
                                    readResDesticad2024("EManagedWrapperx64.dll", Vars.IxdeRopath.ToString() + "\\EManagedWrapper.dll", asm);
                                }
                                else
                                {
                                    readResDesticad2024(Vars.vvsfilename + "32.dll", Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "32.dll", asm);
                                    readResDesticad2024("EManagedWrapper.dll", Vars.IxdeRopath.ToString() + "\\EManagedWrapper.dll", asm);
                                }
                                readResDesticad2024("Interop.IntelliCAD.dll", Vars.IxdeRopath.ToString() + "\\Interop.IntelliCAD.dll", asm);

                                readResDesticad2024("WPFControlsEL.dll", Vars.IxdeRopath.ToString() + "\\WPFControlsEL.dll", asm);

                                readResDesticad2024("DalbeLor.dll", Vars.IxdeRopath.ToString() + "\\DalbeLor.dll", asm);
                                readResDesticad2024("IxdeRoELgetApplicationStatus.dll", Vars.IxdeRopath.ToString() + "\\IxdeRoELgetApplicationStatus.dll", asm);
                            }
                            else
                            {
                                // Releases in the group without their own test here, such as r13
                                // to r16, fall to this branch. They get the 32-bit DLL only,
                                // whatever the bitness, with the interop DLL through readRes and
                                // WPFControlsEL.dll through the 2018 reader.
                                readResDest(Vars.vvsfilename + "32.dll", Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "32.dll", asm);
                                readResDest("EManagedWrapper.dll", Vars.IxdeRopath.ToString() + "\\EManagedWrapper.dll", asm);
                                readRes("Interop.IntelliCAD.dll", Vars.IxdeRopath.ToString(), asm);
                                readResDesticad2018("WPFControlsEL.dll", Vars.IxdeRopath.ToString() + "\\WPFControlsEL.dll", asm);
                            }
                            // eiutility.dll for progeCAD: r22 and r24 have their own readers, and
                            // every other release in this group uses the 2018 one.
                            if (cadpath[2].ToLower().Contains("r22"))
                            {
                                readResDesticad2022("eiutility.dll", Vars.IxdeRopath.ToString() + "\\eiutility.dll", asm);
                            }
                            else if (cadpath[2].ToLower().Contains("r24"))
                            {
                                readResDesticad2024("eiutility.dll", Vars.IxdeRopath.ToString() + "\\eiutility.dll", asm);
                            }
                            else
                            {
                                readResDesticad2018("eiutility.dll", Vars.IxdeRopath.ToString() + "\\eiutility.dll", asm);
                            }
                            readResDestifcxbim("IxdeRoELIFCIrxMgd.dll", Vars.IxdeRopath.ToString() + "\\IxdeRoELIFCIrxMgd.dll", asm);

                            // The progeCAD menu is read as <vvsfilename>_icad.mnu and renamed to
                            // <vvsfilename>.mnu, the name the generated script loads. Any old .mnu
                            // is deleted first, since MoveTo does not overwrite.
                            readRes(Vars.vvsfilename + "_icad.mnu", Vars.IxdeRopath.ToString(), asm);
                            FileInfo rnbfileicadpath3 = new FileInfo(Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "_icad.mnu");
                            FileInfo rnbfileicadpath4 = new FileInfo(Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + ".mnu");


                            if (rnbfileicadpath4.Exists) rnbfileicadpath4.Delete();
                            if (rnbfileicadpath3.Exists) rnbfileicadpath3.MoveTo(rnbfileicadpath4.FullName);

                            // r17 discards that .mnu and uses the _icad_2017.mnu variant, renamed
                            // to .mnu instead. Both paths then delete <vvsfilename>_icad.cui from
                            // the install folder.
                            if (cadpath[2].ToLower().Contains("r17"))
                            {
                                rnbfileicadpath4.Delete();
                                readRes(Vars.vvsfilename + "_icad_2017.mnu", Vars.IxdeRopath.ToString(), asm);
                                FileInfo rnbfileicadpath17 = new FileInfo(Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "_icad_2017.mnu");
                                FileInfo rnbfileicadpath174 = new FileInfo(Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + ".mnu");

                                if (rnbfileicadpath174.Exists) rnbfileicadpath174.Delete();
                                if (rnbfileicadpath17.Exists) rnbfileicadpath17.MoveTo(rnbfileicadpath174.FullName);

                                FileInfo rnbfileicadpath175 = new FileInfo(Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "_icad.cui");
                                if (rnbfileicadpath175.Exists) rnbfileicadpath175.Delete();

                            }
                            else
                            {
                                FileInfo rnbfileicadpath6 = new FileInfo(Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "_icad.cui");
                                if (rnbfileicadpath6.Exists) rnbfileicadpath6.Delete();
                            }
                            // The icon menu is read into the install folder and copied into the
                            // CAD folder, overwriting any older copy.
                            readRes(Vars.vvsfilename + "_icon.mnu", Vars.IxdeRopath.ToString(), asm);
                            FileInfo rnbfileicadpath5 = new FileInfo(Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "_icon.mnu");
                            FileInfo rnbfileicadpath6b = new FileInfo(cadpath[1] + "\\" + Vars.vvsfilename + "_icon.mnu");

                            rnbfileicadpath5.CopyTo(rnbfileicadpath6b.FullName, true);
                        }

                        // The progeCAD script is written to the install folder under the name
                        // chosen above and is copied into the CAD folder after it is finished.
                        FileInfo r13fileicadpath = new FileInfo(r13add + "\\" + r13fileaddpath);

                        // FileMode.Create truncates the script, and Encoding.Default is used as in
                        // the AutoCAD script.
                        using (FileStream fs = new FileStream(r13fileicadpath.FullName, FileMode.Create))
                        {
                            using (StreamWriter sw = new StreamWriter(fs, Encoding.Default))
                            {

                                // This is the same three-case chain as in the AutoCAD script, with
                                // one difference. An escaped backslash is written between the CAD
                                // folder and the file name, so cadpath[1] may lack a trailing
                                // separator. The second case looks for the DLL module, named by
                                // the usual bitness test, in the install folder.
                                sw.WriteLine("(if (and (findfile \"IxdeRoEL.install\") (not (findfile \"" + cadpath[1].Replace("\\", "\\\\") + "\\\\" + Vars.vvsfilename + "UI.dll\")))");
                                sw.WriteLine("(progn");
                                sw.WriteLine("(setenv \"el_ui_loaded\" \"0\")");
                                sw.WriteLine("(setenv \"el_validation_loaded\" \"0\")");
                                sw.WriteLine("(setenv \"el_validation_failed_reason\" \"ixderoelui.dll missing\")");
                                sw.WriteLine("(setenv \"el_searchpath_loaded\" \"0\")");
                                sw.WriteLine("(alert (strcat \"IxdeRo EL har sluta fungera korrekt\" \"\n\n" + cadpath[1].Replace("\\", "\\\\") + "\\\\" + Vars.vvsfilename + "UI.dll fil är raderad.\" \"\n\nInstruktion för att reparera IxdeRo EL installationen.\" \"\n\nSäng IxdeRo EL och CAD program.\" \"\nStarta IxdeRo EL Verktyg.\" \"\nReparationsprocessen kommer att startas automatiskt.\")))");
                                if (Vars.Is64BitOperatingSystem && !cadpath[2].ToLower().Contains("wow6432node"))
                                    sw.WriteLine("(if (and (findfile \"IxdeRoEL.install\") (not (findfile \"" + Vars.IxdeRopath.Replace("\\", "\\\\") + Vars.vvsfilename + "64.dll\")))");
                                else
                                    sw.WriteLine("(if (and (findfile \"IxdeRoEL.install\") (not (findfile \"" + Vars.IxdeRopath.Replace("\\", "\\\\") + Vars.vvsfilename + "32.dll\")))");
                                sw.WriteLine("(progn");
                                sw.WriteLine("(setenv \"el_arx_loaded\" \"0\")");
                                sw.WriteLine("(setenv \"el_ui_loaded\" \"0\")");
                                sw.WriteLine("(setenv \"el_validation_loaded\" \"0\")");
                                sw.WriteLine("(setenv \"el_validation_failed_reason\" \"ixderoel.dll missing\")");
                                sw.WriteLine("(setenv \"el_searchpath_loaded\" \"0\")");
                                if (Vars.Is64BitOperatingSystem && !cadpath[2].ToLower().Contains("wow6432node"))
                                    sw.WriteLine("(alert (strcat \"IxdeRo EL har sluta fungera korrekt\" \"\n\n" + Vars.IxdeRopath.Replace("\\", "\\\\") + Vars.vvsfilename + "64.dll fil är raderad.\" \"\n\nInstruktion för att reparera IxdeRo EL installationen.\" \"\n\nSäng IxdeRo EL och CAD program.\" \"\nStarta IxdeRo EL Verktyg.\" \"\nReparationsprocessen kommer att startas automatiskt.\")))");
                                else
                                    sw.WriteLine("(alert (strcat \"IxdeRo EL har sluta fungera korrekt\" \"\n\n" + Vars.IxdeRopath.Replace("\\", "\\\\") + Vars.vvsfilename + "32.dll fil är raderad.\" \"\n\nInstruktion för att reparera IxdeRo EL installationen.\" \"\n\nSäng IxdeRo EL och CAD program.\" \"\nStarta IxdeRo EL Verktyg.\" \"\nReparationsprocessen kommer att startas automatiskt.\")))");
                                // Normal path: the same old-menu unload and one-time .done
                                // handling as in the other scripts, but with no TRUSTEDPATHS step.
                                sw.WriteLine("(progn");
                                sw.WriteLine("        (setq oldmnuloaded (menugroup \"eld\")) (if oldmnuloaded (command \"_menuunload\" \"eld\")) ");
                                sw.WriteLine(" (if (and (findfile \"" + r13add + Vars.vvsfilename + "_menuunload.lsp\") (not (findfile \"" + r13add + Vars.vvsfilename + "_menuunload.done\")))");
                                sw.WriteLine("   (progn");
                                sw.WriteLine("        (if (menugroup \"eld2\") (command \"_menuunload\" \"eld2\"))");
                                sw.WriteLine("        (setq unloadfile (open \"" + r13add + Vars.vvsfilename + "_menuunload.done\" \"w\"))");
                                sw.WriteLine("        (write-line \"(princ)\" unloadfile)");
                                sw.WriteLine("        (close unloadfile)");
                                sw.WriteLine("    )");
                                sw.WriteLine("  )");
                                sw.WriteLine("(setq loaded (menugroup \"eld2\"))");
                                // lspicad is t only when the UI DLL is found in the CAD folder.
                                sw.WriteLine("(if (= (findfile \"" + cadpath[1].Replace("\\", "\\\\") + "\\\\" + Vars.vvsfilename + "UI.dll\") nil) (setq lspicad nil) (setq lspicad t))");
                                // When the UI DLL is present and eld2 is not loaded, the menu is
                                // loaded and loaded is set to t. If the menu file or the DLL is
                                // missing, eld2 is unloaded and loaded is set to nil. Otherwise,
                                // the else branch unloads eld2 and clears loaded if the UI DLL is
                                // gone. r17 loads <vvsfilename>.cui, the other releases .mnu.
                                sw.WriteLine("(if (and (= lspicad t) (= loaded nil))");
                                if (cadpath[2].ToLower().Contains("r17"))
                                {
                                    sw.WriteLine("(if (and (findfile \"" + r13add + Vars.vvsfilename + ".cui\") (findfile \"" + cadpath[1].Replace("\\", "\\\\") + "\\\\" + Vars.vvsfilename + "UI.dll\")) (progn (setq loaded t) (command \"_menuload\" \"" + r13add + Vars.vvsfilename + ".cui\")) (progn (setq loaded nil) (if (menugroup \"eld2\") (command \"_menuunload\" \"eld2\"))))");
                                    sw.WriteLine("(if (= (findfile \"" + cadpath[1].Replace("\\", "\\\\") + "\\\\" + Vars.vvsfilename + "UI.dll\") nil) (progn (setq loaded nil) (if (menugroup \"eld2\") (command \"_menuunload\" \"eld2\")))))");
                                }
                                else
                                {
                                    sw.WriteLine("(if (and (findfile \"" + r13add + Vars.vvsfilename + ".mnu\") (findfile \"" + cadpath[1].Replace("\\", "\\\\") + "\\\\" + Vars.vvsfilename + "UI.dll\")) (progn (setq loaded t) (command \"_menuload\" \"" + r13add + Vars.vvsfilename + ".mnu\")) (progn (setq loaded nil) (if (menugroup \"eld2\") (command \"_menuunload\" \"eld2\"))))");
                                    sw.WriteLine("(if (= (findfile \"" + cadpath[1].Replace("\\", "\\\\") + "\\\\" + Vars.vvsfilename + "UI.dll\") nil) (progn (setq loaded nil) (if (menugroup \"eld2\") (command \"_menuunload\" \"eld2\")))))");
                                }

                                // The DLL is loaded only when loaded is non-nil, so a menu that
                                // did not load also blocks the module. For r13 and later, the full
                                // path is lower-cased with (strcase ... t) before it is looked up
                                // in the (ads) list of loaded applications. For r11 the path is
                                // compared as written.
                                if (cadpath[2].ToLower().Contains("r13") || cadpath[2].ToLower().Contains("r14") || cadpath[2].ToLower().Contains("r15") || cadpath[2].ToLower().Contains("r16") || cadpath[2].ToLower().Contains("r17") || cadpath[2].ToLower().Contains("r18") || cadpath[2].ToLower().Contains("r19") || cadpath[2].ToLower().Contains("r20") || cadpath[2].ToLower().Contains("r21") || cadpath[2].ToLower().Contains("r22") || cadpath[2].ToLower().Contains("r24"))
                                {
                                    if (Vars.Is64BitOperatingSystem && !cadpath[2].ToLower().Contains("wow6432node"))
                                    {
                                        sw.WriteLine("(if (/= loaded nil) (if (= (member (strcase \"" + r13add + Vars.vvsfilename + "64.dll\" t) (ads)) nil)");
                                    }
                                    else
                                    {
                                        sw.WriteLine("(if (/= loaded nil) (if (= (member (strcase \"" + r13add + Vars.vvsfilename + "32.dll\" t) (ads)) nil)");
                                    }
                                }
                                else
                                {
                                    sw.WriteLine("(if (/= loaded nil) (if (= (member \"" + r13add + Vars.vvsfilename + "32.dll\" (ads)) nil)");
                                }
                                // eld_dll_loaded is set to t before xload is tried, whether or not
                                // the files are found. xload runs only when the DLL and the UI DLL
                                // both exist. The three parentheses written next close this progn
                                // and both ifs.
                                if (Vars.Is64BitOperatingSystem && !cadpath[2].ToLower().Contains("wow6432node"))
                                {
                                    sw.WriteLine("(progn (setq eld_dll_loaded t) (if (and (findfile \"" + r13add + Vars.vvsfilename + "64.dll\") (findfile \"" + cadpath[1].Replace("\\", "\\\\") + "\\\\" + Vars.vvsfilename + "UI.dll\")) (xload \"" + r13add + Vars.vvsfilename + "64.dll\"))");
                                }
                                else
                                {
                                    sw.WriteLine("(progn (setq eld_dll_loaded t) (if (and (findfile \"" + r13add + Vars.vvsfilename + "32.dll\") (findfile \"" + cadpath[1].Replace("\\", "\\\\") + "\\\\" + Vars.vvsfilename + "UI.dll\")) (xload \"" + r13add + Vars.vvsfilename + "32.dll\"))");
                                }
                                sw.WriteLine(")))");
                                // elstartuplisploaded 1 marks the end of the normal path. The
                                // three following parentheses close its progn and the ifs of the
                                // second and first cases.
                                sw.WriteLine("(setq elstartuplisploaded 1)");
                                sw.WriteLine(")");
                                sw.WriteLine(")");
                                sw.WriteLine(")");
                                //--------------CPropertyCopy--------------
                                sw.WriteLine("(defun copycproperties(/ line filed)");
                                sw.WriteLine("(setq filed (open \"" + r13add + "cproperties.config\" \"r\")");
                                sw.WriteLine("filedw(open \"" + r13add + "tempcproperties.config\" \"w\") xmlstring nil)");
                                sw.WriteLine("(while");
                                sw.WriteLine("(setq line (read-line filed))");
                                sw.WriteLine("(write-line line filedw)");
                                sw.WriteLine(")");
                                sw.WriteLine("(close filedw)");
                                sw.WriteLine("(close filed)");
                                sw.WriteLine(")");
                                // textreadwrite copies tempcproperties.config back over
                                // cproperties.config. Each line is compared by its leading
                                // characters with a known SETENV element. On a match, the line is
                                // replaced by one carrying the current getenv value of that name;
                                // otherwise it is written unchanged.
                                sw.WriteLine("(defun textreadwrite (/ line filed)");
                                sw.WriteLine("(setq filed (open \"" + r13add + "tempcproperties.config\" \"r\")");
                                sw.WriteLine("filedw(open \"" + r13add + "cproperties.config\" \"w\"))");
                                sw.WriteLine("(while");
                                sw.WriteLine("(setq line (read-line filed))");
                                // Each substr length equals the exact length of the text it is
                                // compared with. The fixed parts are two spaces, <SETENV, a space,
                                // ENV=", the closing quote, a space and VALUE=, which total 23
                                // characters, and the name adds its own length. For
                                // EL_LADDER_SCALE that gives 23 + 15 = 38. A renamed entry needs
                                // its length changed to match.
                                sw.WriteLine("(if (= (substr line 1 38) \"  <SETENV ENV=\\\"EL_LADDER_SCALE\\\" VALUE=\")");
                                sw.WriteLine("(write-line (strcat \"  <SETENV ENV=\\\"EL_LADDER_SCALE\\\" VALUE=\\\"\" (getenv \"EL_LADDER_SCALE\") \"\\\" />\") filedw)");
                                // Each test opens an if whose then part is the write-line on the
                                // next line, and the if is left open. The following test therefore
                                // becomes its else branch, so at most one replacement is written
                                // per line.
                                sw.WriteLine("(if (= (substr line 1 38) \"  <SETENV ENV=\\\"EL_LADDER_WIDTH\\\" VALUE=\")");
                                sw.WriteLine("(write-line (strcat \"  <SETENV ENV=\\\"EL_LADDER_WIDTH\\\" VALUE=\\\"\" (getenv \"EL_LADDER_WIDTH\") \"\\\" />\") filedw)");
                                // Another worked length: Radiator_langdbredd has 19 characters, so
                                // 23 + 19 = 42.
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
                                // This is the final else of the chain: a line matched by no test
                                // is written back as it was.
                                sw.WriteLine("(write-line line filedw)");
                                // 109 closing parentheses are written: one for each of the 108
                                // test-and-write pairs above and one for the while. Adding or
                                // removing a SETENV pair means changing this count, or the
                                // generated Lisp no longer balances.
                                for (int closeCount = 0; closeCount < 109; closeCount++)
                                {
                                    sw.WriteLine(")");
                                }
                                // Both files are closed and the defun is ended. The function names
                                // and the two file paths are fixed strings that include the
                                // install folder.
                                sw.WriteLine("(close filedw)");
                                sw.WriteLine("(close filed)");
                                sw.WriteLine(")");

                                //--------------CPropertyCopyEND--------------
                                sw.WriteLine("(if (and (= eldLispLoaded nil) (= (getenv \"evalidlicense\") \"TRUE\"))");
                                sw.WriteLine("(if (and (findfile \"" + r13add + Vars.vvsfilename + ".lsp\") (findfile \"" + cadpath[1].Replace("\\", "\\\\") + "\\\\" + Vars.vvsfilename + "UI.dll\"))");
                                sw.WriteLine("(progn");
                                // Before the source loads, DalbeLor.dll is loaded when vlaoffset
                                // is nil. r19, r20, r21, r22 and r24 use NETLOAD; the older
                                // releases use NETLOADCLASSIC. Either way the DLL is located by
                                // findfile.
                                if (cadpath[2].ToLower().Contains("r19") || cadpath[2].ToLower().Contains("r20") || cadpath[2].ToLower().Contains("r21") || cadpath[2].ToLower().Contains("r22") || cadpath[2].ToLower().Contains("r24"))
                                    sw.WriteLine("(if (= vlaoffset nil) (command \"NETLOAD\" (findfile \"DalbeLor.dll\")))");
                                else
                                    sw.WriteLine("(if (= vlaoffset nil) (command \"NETLOADCLASSIC\" (findfile \"DalbeLor.dll\")))");
                                sw.WriteLine("    (load \"" + r13add + Vars.vvsfilename + ".lsp\")))");
                                sw.WriteLine(")");
                                // These settings apply on every load, after the license-gated
                                // part: SDI 0, MENUBAR 1 and INSUNITS 4. The status Lisp and
                                // CBATTE follow, and this variant calls el_irxmgd_loadc.
                                sw.WriteLine("(setvar \"SDI\" 0)");
                                sw.WriteLine("(setvar \"MENUBAR\" 1)");
                                sw.WriteLine("(setvar \"insunits\" 4)");
                                sw.WriteLine("(if (eq (getenv \"E-64680\") nil)(setenv \"E-64680\" \"E-64680----\"))");
                                sw.WriteLine("(if (findfile \"IxdeRoEL_getApplicationStatus.lsp\") (load \"IxdeRoEL_getApplicationStatus.lsp\"))");
                                sw.WriteLine("(if (findfile \"" + r13add + "IxdeRoEL_CBATTE.lsp\") (progn (load \"" + r13add + "IxdeRoEL_CBATTE.lsp\") (el_irxmgd_loadc)))");
                            }
                        }
                        // The finished script is copied into the CAD folder with overwrite under
                        // the same name, which the startup file's load line points at.
                        r13fileicadpath.CopyTo(cadpath[1] + "\\" + r13fileaddpath, true);


                        // progeCAD's startup file is icaddoc.lsp in the CAD folder, or pcaddoc.lsp
                        // for r17.
                        String r13selispath = "icaddoc.lsp";
                        if (cadpath[2].ToLower().Contains("r17"))
                        {
                            r13selispath = "pcaddoc.lsp";
                        }
                        // Unlike the other branches, an existing startup file is appended to
                        // rather than rewritten, so the loader lines end up after the original
                        // content. The test is a case-sensitive search for the script's file name
                        // alone.
                        if (File.Exists(cadpath[1] + "\\" + r13selispath))
                        {
                            using (FileStream fs = new FileStream(cadpath[1] + "\\" + r13selispath, FileMode.Open))
                            {
                                using (StreamReader sr = new StreamReader(fs))
                                {
                                    r13filestr = sr.ReadToEnd();
                                }
                            }
                            // Groups of four backslashes are folded before the test, as in the
                            // other branches; the file itself is not rewritten with the folded
                            // text.
                            r13filestr = r13filestr.Replace("\\\\\\\\", "\\\\");
                            if (!r13filestr.Contains(r13fileaddpath))
                            {
                                using (FileStream fs = new FileStream(cadpath[1] + "\\" + r13selispath, FileMode.Append))
                                {
                                    using (StreamWriter sw = new StreamWriter(fs))
                                    {
                                        sw.WriteLine("(setq elstartuplisploaded 0)");
                                        sw.WriteLine("(if (findfile \"" + cadpath[1].Replace("\\", "\\\\") + "\\\\" + r13fileaddpath + "\") (load \"" + cadpath[1].Replace("\\", "\\\\") + "\\\\" + r13fileaddpath + "\"))");
                                        sw.WriteLine("(if elstartuplisploaded (menucmd \"P1.7=\") (menucmd \"P1.7=~\"))");
                                    }
                                }
                            }
                        }
                        else
                        {
                            // A missing startup file is created with just the load line, without
                            // the two elstartuplisploaded lines used when appending.
                            using (FileStream fs = new FileStream(cadpath[1] + "\\" + r13selispath, FileMode.Create))
                            {
                                using (StreamWriter sw = new StreamWriter(fs))
                                {
                                    sw.WriteLine("(if (findfile \"" + cadpath[1].Replace("\\", "\\\\") + "\\\\" + r13fileaddpath + "\") (load \"" + cadpath[1].Replace("\\", "\\\\") + "\\\\" + r13fileaddpath + "\"))");
                                }
                            }
                        }
                        LogBL.WriteLog("icad.lsp generated");
                        LogBL.WriteLog(cadpath[1] + "\\" + r13fileaddpath + " copied");

                        FileInfo fileicadelDllbkpqq5;
                        // The .cui left in the install folder is removed at the end of the
                        // progeCAD branch.
                        fileicadelDllbkpqq5 = new FileInfo(Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + ".cui");
                        if (fileicadelDllbkpqq5.Exists) fileicadelDllbkpqq5.Delete();
                    }


                    // After the branch, the UI configuration in the install folder is updated for
                    // this entry. The file must already exist there, or Load throws and the repair
                    // ends with false. The first three add elements are addressed by position, so
                    // their order is part of the contract: [0] product kind, [1] install path, [2]
                    // release group.
                    XmlDocument xDoc = new XmlDocument();
                    xDoc.Load(Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "UI.dll.config");
                    // The product kind comes from the folder text in cadpath[1], not from
                    // cadpath[2] as in the branches. It becomes zwcad, bcad, icad for a folder
                    // containing progecad, or acad otherwise.
                    if (cadpath[1].ToLower().Contains("zwcad"))
                    {
                        xDoc.GetElementsByTagName("add")[0].Attributes["value"].Value = "zwcad";
                    }
                    else if (cadpath[1].ToLower().Contains("bricscad"))
                    {
                        xDoc.GetElementsByTagName("add")[0].Attributes["value"].Value = "bcad";
                    }
                    else
                    {
                        xDoc.GetElementsByTagName("add")[0].Attributes["value"].Value = cadpath[1].ToLower().Contains("progecad") ? "icad" : "acad";
                    }
                    // The install path is stored with the trailing backslash added in the branch.
                    xDoc.GetElementsByTagName("add")[1].Attributes["value"].Value = Vars.IxdeRopath.ToString();
                    // r18.2 and r11 give 2012, and the other listed release markers give 2013. Any
                    // other text leaves the value already in the file. r18.2 is tested first
                    // because it also matches r18 in the second list.
                    if (cadpath[2].ToLower().Contains("r18.2") || cadpath[2].ToLower().Contains("r11"))
                        xDoc.GetElementsByTagName("add")[2].Attributes["value"].Value = "2012";
                    else if (cadpath[2].ToLower().Contains("r19.0") || cadpath[2].ToLower().Contains("r19.1") || cadpath[2].ToLower().Contains("r20") || cadpath[2].ToLower().Contains("r21") || cadpath[2].ToLower().Contains("r13") || cadpath[2].ToLower().Contains("r22") || cadpath[2].ToLower().Contains("r14") || cadpath[2].ToLower().Contains("r23") || cadpath[2].ToLower().Contains("r24") || cadpath[2].ToLower().Contains("r15") || cadpath[2].ToLower().Contains("r18") || cadpath[2].ToLower().Contains("r16") || cadpath[2].ToLower().Contains("r17") || cadpath[2].ToLower().Contains("r18") || cadpath[2].ToLower().Contains("r19") || cadpath[2].ToLower().Contains("r20"))
                        xDoc.GetElementsByTagName("add")[2].Attributes["value"].Value = "2013";
                    // IsAcad2015 is set only when the text contains r20 and the product kind just
                    // written is acad; nothing here clears it.
                    if (cadpath[2].ToLower().Contains("r20"))
                    {
                        if (xDoc.GetElementsByTagName("add")[0].Attributes["value"].Value.ToLower() == "acad")
                        {
                            IsAcad2015 = true;
                        }
                    }

                    // The edited configuration is saved in place before it is copied into the CAD
                    // folder further down.
                    xDoc.Save(Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "UI.dll.config");

                    LogBL.WriteLog("Updated " + Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "UI.dll.config");

                    // eiutility.dll is copied without a check. It is in the first file list, so
                    // the install folder has it whichever branch ran.
                    File.Copy(Vars.IxdeRopath.ToString() + "\\eiutility.dll", cadpath[1] + "\\eiutility.dll", true);
                    LogBL.WriteLog("Copied " + cadpath[1] + "\\eiutility.dll");
                    // The following DLLs are copied only when present, because each branch writes
                    // a different subset of them.
                    if (File.Exists(Vars.IxdeRopath.ToString() + "\\EManagedWrapper.dll"))
                    {
                        File.Copy(Vars.IxdeRopath.ToString() + "\\EManagedWrapper.dll", cadpath[1] + "\\EManagedWrapper.dll", true);
                        LogBL.WriteLog("Copied " + cadpath[1] + "\\EManagedWrapper.dll");
                    }
                    if (File.Exists(Vars.IxdeRopath.ToString() + "\\Interop.IntelliCAD.dll"))
                    {
                        File.Copy(Vars.IxdeRopath.ToString() + "\\Interop.IntelliCAD.dll", cadpath[1] + "\\Interop.IntelliCAD.dll", true);
                        LogBL.WriteLog("Copied " + cadpath[1] + "\\Interop.IntelliCAD.dll");
                    }
                    if (File.Exists(Vars.IxdeRopath.ToString() + "\\Interop.ZWCAD.dll"))
                    {
                        File.Copy(Vars.IxdeRopath.ToString() + "\\Interop.ZWCAD.dll", cadpath[1] + "\\Interop.ZWCAD.dll", true);
                        LogBL.WriteLog("Copied " + cadpath[1] + "\\Interop.ZWCAD.dll");
                    }

                    if (File.Exists(Vars.IxdeRopath.ToString() + "\\BEManagedWrapper.dll"))
                    {
                        File.Copy(Vars.IxdeRopath.ToString() + "\\BEManagedWrapper.dll", cadpath[1] + "\\BEManagedWrapper.dll", true);
                        LogBL.WriteLog("Copied " + cadpath[1] + "\\BEManagedWrapper.dll");
                    }
                    if (File.Exists(Vars.IxdeRopath.ToString() + "\\IxdeRoELCsBrxMgd.dll"))
                    {
                        File.Copy(Vars.IxdeRopath.ToString() + "\\IxdeRoELCsBrxMgd.dll", cadpath[1] + "\\IxdeRoELCsBrxMgd.dll", true);
                        LogBL.WriteLog("Copied " + cadpath[1] + "\\IxdeRoELCsBrxMgd.dll");
                        // IxdeRoELCsBrxMgd.dll, DalbeLor.dll and the three IFC modules are moved:
                        // copied into the CAD folder, then deleted from the install folder. After
                        // the run they exist only beside the CAD program.
                        File.Delete(Vars.IxdeRopath.ToString() + "\\IxdeRoELCsBrxMgd.dll");
                    }
                    if (File.Exists(Vars.IxdeRopath.ToString() + "\\DalbeLor.dll"))
                    {
                        File.Copy(Vars.IxdeRopath.ToString() + "\\DalbeLor.dll", cadpath[1] + "\\DalbeLor.dll", true);
                        LogBL.WriteLog("Copied " + cadpath[1] + "\\DalbeLor.dll");
                        File.Delete(Vars.IxdeRopath.ToString() + "\\DalbeLor.dll");
                    }

                    if (File.Exists(Vars.IxdeRopath.ToString() + "\\IxdeRoELIFCIrxMgd.dll"))
                    {
                        File.Copy(Vars.IxdeRopath.ToString() + "\\IxdeRoELIFCIrxMgd.dll", cadpath[1] + "\\IxdeRoELIFCIrxMgd.dll", true);
                        LogBL.WriteLog("Copied " + cadpath[1] + "\\IxdeRoELIFCIrxMgd.dll");
                        File.Delete(Vars.IxdeRopath.ToString() + "\\IxdeRoELIFCIrxMgd.dll");
                    }
                    if (File.Exists(Vars.IxdeRopath.ToString() + "\\IxdeRoELIFCBrxMgd.dll"))
                    {
                        File.Copy(Vars.IxdeRopath.ToString() + "\\IxdeRoELIFCBrxMgd.dll", cadpath[1] + "\\IxdeRoELIFCBrxMgd.dll", true);
                        LogBL.WriteLog("Copied " + cadpath[1] + "\\IxdeRoELIFCBrxMgd.dll");
                        File.Delete(Vars.IxdeRopath.ToString() + "\\IxdeRoELIFCBrxMgd.dll");
                    }
                    if (File.Exists(Vars.IxdeRopath.ToString() + "\\IxdeRoELIFCarxMgd.dll"))
                    {
                        File.Copy(Vars.IxdeRopath.ToString() + "\\IxdeRoELIFCarxMgd.dll", cadpath[1] + "\\IxdeRoELIFCarxMgd.dll", true);
                        LogBL.WriteLog("Copied " + cadpath[1] + "\\IxdeRoELIFCarxMgd.dll");
                        File.Delete(Vars.IxdeRopath.ToString() + "\\IxdeRoELIFCarxMgd.dll");
                    }

                    // Toolbars.xml is in the first file list and is copied with overwrite into the
                    // CAD folder.
                    if (File.Exists(Vars.IxdeRopath.ToString() + "\\Toolbars.xml"))
                    {
                        File.Copy(Vars.IxdeRopath.ToString() + "\\Toolbars.xml", cadpath[1] + "\\Toolbars.xml", true);
                        LogBL.WriteLog("Copied " + cadpath[1] + "\\Toolbars.xml");
                    }

                    // The IFC support libraries are written to the install folder for every
                    // product and then copied into the CAD folder without checks. If one is
                    // missing, File.Copy throws and the repair returns false.
                    readResDestifcxbim("Esent.Interop.dll", Vars.IxdeRopath.ToString() + "\\Esent.Interop.dll", asm);
                    readResDestifcxbim("ICSharpCode.SharpZipLib.dll", Vars.IxdeRopath.ToString() + "\\ICSharpCode.SharpZipLib.dll", asm);
                    readResDestifcxbim("Xbim.CobieExpress.dll", Vars.IxdeRopath.ToString() + "\\Xbim.CobieExpress.dll", asm);
                    readResDestifcxbim("Xbim.Common.dll", Vars.IxdeRopath.ToString() + "\\Xbim.Common.dll", asm);
                    readResDestifcxbim("Xbim.Geometry.Engine.Interop.dll", Vars.IxdeRopath.ToString() + "\\Xbim.Geometry.Engine.Interop.dll", asm);
                    readResDestifcxbim("Xbim.Geometry.Engine201532.dll", Vars.IxdeRopath.ToString() + "\\Xbim.Geometry.Engine201532.dll", asm);
                    readResDestifcxbim("Xbim.Geometry.Engine201564.dll", Vars.IxdeRopath.ToString() + "\\Xbim.Geometry.Engine201564.dll", asm);
                    readResDestifcxbim("Xbim.Ifc.dll", Vars.IxdeRopath.ToString() + "\\Xbim.Ifc.dll", asm);
                    readResDestifcxbim("Xbim.Ifc.Extensions.dll", Vars.IxdeRopath.ToString() + "\\Xbim.Ifc.Extensions.dll", asm);
                    readResDestifcxbim("Xbim.Ifc2x3.dll", Vars.IxdeRopath.ToString() + "\\Xbim.Ifc2x3.dll", asm);
                    readResDestifcxbim("Xbim.Ifc2x3.IO.dll", Vars.IxdeRopath.ToString() + "\\Xbim.Ifc2x3.IO.dll", asm);
                    readResDestifcxbim("Xbim.Ifc4.dll", Vars.IxdeRopath.ToString() + "\\Xbim.Ifc4.dll", asm);
                    readResDestifcxbim("Xbim.IO.dll", Vars.IxdeRopath.ToString() + "\\Xbim.IO.dll", asm);
                    readResDestifcxbim("Xbim.Tessellator.dll", Vars.IxdeRopath.ToString() + "\\Xbim.Tessellator.dll", asm);

                    if (File.Exists(Vars.IxdeRopath.ToString() + "\\IxdeRoELIFCBrxMgd.dll"))
                    {
                        File.Copy(Vars.IxdeRopath.ToString() + "\\IxdeRoELIFCBrxMgd.dll", cadpath[1] + "\\IxdeRoELIFCBrxMgd.dll", true);
                    }
                    if (File.Exists(Vars.IxdeRopath.ToString() + "\\IxdeRoELIFCarxMgd.dll"))
                    {
                        File.Copy(Vars.IxdeRopath.ToString() + "\\IxdeRoELIFCarxMgd.dll", cadpath[1] + "\\IxdeRoELIFCarxMgd.dll", true);
                    }
                    if (File.Exists(Vars.IxdeRopath.ToString() + "\\IxdeRoELIFCIrxMgd.dll"))
                    {
                        File.Copy(Vars.IxdeRopath.ToString() + "\\IxdeRoELIFCIrxMgd.dll", cadpath[1] + "\\IxdeRoELIFCIrxMgd.dll", true);
                    }

                    // These copies overwrite any older libraries in the CAD folder.
                    File.Copy(Vars.IxdeRopath.ToString() + "\\Esent.Interop.dll", cadpath[1] + "\\Esent.Interop.dll", true);
                    File.Copy(Vars.IxdeRopath.ToString() + "\\ICSharpCode.SharpZipLib.dll", cadpath[1] + "\\ICSharpCode.SharpZipLib.dll", true);
                    File.Copy(Vars.IxdeRopath.ToString() + "\\Xbim.CobieExpress.dll", cadpath[1] + "\\Xbim.CobieExpress.dll", true);
                    File.Copy(Vars.IxdeRopath.ToString() + "\\Xbim.Common.dll", cadpath[1] + "\\Xbim.Common.dll", true);
                    File.Copy(Vars.IxdeRopath.ToString() + "\\Xbim.Geometry.Engine.Interop.dll", cadpath[1] + "\\Xbim.Geometry.Engine.Interop.dll", true);
                    File.Copy(Vars.IxdeRopath.ToString() + "\\Xbim.Geometry.Engine201532.dll", cadpath[1] + "\\Xbim.Geometry.Engine201532.dll", true);
                    File.Copy(Vars.IxdeRopath.ToString() + "\\Xbim.Geometry.Engine201564.dll", cadpath[1] + "\\Xbim.Geometry.Engine201564.dll", true);
                    File.Copy(Vars.IxdeRopath.ToString() + "\\Xbim.Ifc.dll", cadpath[1] + "\\Xbim.Ifc.dll", true);
                    File.Copy(Vars.IxdeRopath.ToString() + "\\Xbim.Ifc.Extensions.dll", cadpath[1] + "\\Xbim.Ifc.Extensions.dll", true);
                    File.Copy(Vars.IxdeRopath.ToString() + "\\Xbim.Ifc2x3.dll", cadpath[1] + "\\Xbim.Ifc2x3.dll", true);
                    File.Copy(Vars.IxdeRopath.ToString() + "\\Xbim.Ifc2x3.IO.dll", cadpath[1] + "\\Xbim.Ifc2x3.IO.dll", true);
                    File.Copy(Vars.IxdeRopath.ToString() + "\\Xbim.Ifc4.dll", cadpath[1] + "\\Xbim.Ifc4.dll", true);
                    File.Copy(Vars.IxdeRopath.ToString() + "\\Xbim.IO.dll", cadpath[1] + "\\Xbim.IO.dll", true);
                    File.Copy(Vars.IxdeRopath.ToString() + "\\Xbim.Tessellator.dll", cadpath[1] + "\\Xbim.Tessellator.dll", true);

                    if (File.Exists(Vars.IxdeRopath.ToString() + "\\DotRas.dll"))
                    {
                        File.Copy(Vars.IxdeRopath.ToString() + "\\DotRas.dll", cadpath[1] + "\\DotRas.dll", true);
                    }
                    // The font goes into the Fonts subfolder of the CAD folder. File.Copy does not
                    // create that folder, so it must already exist.
                    File.Copy(Vars.IxdeRopath.ToString() + "\\isocp2.shx", cadpath[1] + "\\Fonts\\isocp2.shx", true);
                    // The configuration updated above is placed in the CAD folder, beside the UI
                    // DLL written a little further down.
                    File.Copy(Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "UI.dll.config", cadpath[1] + "\\" + Vars.vvsfilename + "UI.dll.config", true);
                    LogBL.WriteLog("Copied " + cadpath[1] + "\\" + Vars.vvsfilename + "UI.dll.config");
                    // The register tool is copied without a check; it is in the first file list.
                    File.Copy(Vars.IxdeRopath.ToString() + "\\IxdeRoRegisterEL.exe", cadpath[1] + "\\IxdeRoRegisterEL.exe", true);
                    try
                    {
                        // Target path for the running executable inside the install folder.
                        FileInfo fileelmregui = new FileInfo(Vars.IxdeRopath.ToString() + "\\PeldeNia.exe");
                        // The running tool is copied into the install folder as PeldeNia.exe unless
                        // it already runs from there, because copying a file onto itself would
                        // fail. Errors are ignored so that a locked exe does not stop the repair.
                        if (System.Windows.Forms.Application.ExecutablePath.ToLower() != fileelmregui.FullName.ToLower())
                        {
                            // Only when the tool was not started from the install folder is the UI
                            // DLL also written there. A start from the install folder skips both
                            // lines.
                            File.Copy(System.Windows.Forms.Application.ExecutablePath, fileelmregui.FullName, true);
                            readResDest(Vars.vvsfilename + "UI.dll", Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + "UI.dll", asm);
                        }
                    }
                    catch (Exception)
                    {
                    }

                    // The UI DLL is written into the CAD folder on every run. The generated
                    // scripts test for this file before they load anything.
                    readRes(Vars.vvsfilename + "UI.dll", cadpath[1], asm);
                    // The WPF controls DLL and LTCFormEL.dll are copied into the CAD folder only
                    // when present in the install folder.
                    if (File.Exists(Vars.IxdeRopath.ToString() + "\\WPFControlsEL.dll")) File.Copy(Vars.IxdeRopath.ToString() + "\\WPFControlsEL.dll", cadpath[1] + "\\WPFControlsEL.dll", true);
                    if (File.Exists(Vars.IxdeRopath.ToString() + "\\LTCFormEL.dll")) File.Copy(Vars.IxdeRopath.ToString() + "\\LTCFormEL.dll", cadpath[1] + "\\LTCFormEL.dll", true);

                    // The install marker is moved, not copied, into the CAD folder, where the
                    // scripts' (findfile "IxdeRoEL.install") looks for it. Any old marker is
                    // deleted first, because File.Move does not overwrite.
                    if (File.Exists(cadpath[1] + "\\IxdeRoEL.install")) File.Delete(cadpath[1] + "\\IxdeRoEL.install");
                    File.Move(Vars.IxdeRopath.ToString() + "\\IxdeRoEL.install", cadpath[1] + "\\IxdeRoEL.install");

                    // The status DLL and Lisp are moved into the CAD folder after any old copies
                    // there are deleted. The Lisp is moved without a check, so the first file loop
                    // must have written it. The DLL is moved only when a branch wrote it.
                    if (File.Exists(cadpath[1] + "\\IxdeRoELgetApplicationStatus.dll")) File.Delete(cadpath[1] + "\\IxdeRoELgetApplicationStatus.dll");
                    if (File.Exists(cadpath[1] + "\\IxdeRoEL_getApplicationStatus.lsp")) File.Delete(cadpath[1] + "\\IxdeRoEL_getApplicationStatus.lsp");
                    File.Move(Vars.IxdeRopath.ToString() + "\\IxdeRoEL_getApplicationStatus.lsp", cadpath[1] + "\\IxdeRoEL_getApplicationStatus.lsp");
                    if (File.Exists(Vars.IxdeRopath.ToString() + "\\IxdeRoELgetApplicationStatus.dll")) File.Move(Vars.IxdeRopath.ToString() + "\\IxdeRoELgetApplicationStatus.dll", cadpath[1] + "\\IxdeRoELgetApplicationStatus.dll");

                    // Each listed print-style path is overwritten with the bundled CTB from the
                    // install folder. A path that is the bundled file itself is skipped, so the
                    // file is not copied onto itself. The list is null when no print-style folder was found.
                    if (Vars.PrintStyleFolder != null)
                    foreach (string name in Vars.PrintStyleFolder)
                    {
                        // Despite the names, fileDestCTB is the bundled source in the install
                        // folder and fileSourceCTB is the listed path it overwrites.
                        FileInfo fileDestCTB = new FileInfo(Vars.IxdeRopath.ToString() + "\\SB20-2.ctb");
                        FileInfo fileSourceCTB = new FileInfo(name);
                        if (fileDestCTB.FullName.ToLower() != fileSourceCTB.FullName.ToLower())
                        {
                            File.Copy(fileDestCTB.FullName, fileSourceCTB.FullName, true);
                        }
                    }

                    // Print configuration files are copied only for AutoCAD and BricsCAD entries.
                    // Errors here are logged and do not stop the repair.
                    if (cadpath[2].ToLower().Contains("autocad") || cadpath[2].ToLower().Contains("bricscad"))
                    {
                        LogBL.WriteLog("before Copied print config acad and bcad");
                        try
                        {
                            foreach (string fullpathOfConfigFile in Vars.PrintConfigFiles)
                            {
                                // Each entry of PrintConfigFiles is a full target path, and its
                                // folder is created when missing. The source is the file of the
                                // same name in the install folder, copied only when it exists. For
                                // a target ending in IxdeRo DWG To MEGA PDF ACAD.pc3, the source
                                // is that name inside Vars.IxdeRopath.
                                FileInfo pcFilePathDestination = new FileInfo(fullpathOfConfigFile);
                                if (!pcFilePathDestination.Directory.Exists)
                                {
                                    pcFilePathDestination.Directory.Create();
                                }
                                FileInfo pcFilePathSource = new FileInfo(Vars.IxdeRopath.ToString() + "\\" + pcFilePathDestination.Name);
                                if (pcFilePathSource.Exists)
                                {
                                    // The .pmp files of the PC3 setup cannot be shared between BricsCAD and AutoCAD,
                                    // so they are not copied for BricsCAD to avoid overwriting the AutoCAD ones.
                                    if (!pcFilePathDestination.Name.EndsWith(".pmp") || !cadpath[2].ToLower().Contains("bricscad"))
                                    {
                                        File.Copy(pcFilePathSource.FullName, pcFilePathDestination.FullName, true);
                                    }
                                    else if (cadpath[2].ToLower().Contains("autocad"))
                                    {
                                        File.Copy(pcFilePathSource.FullName, pcFilePathDestination.FullName, true);
                                    }
                                }
                            }
                            LogBL.WriteLog("after Copied print config acad and bcad");

                        }
                        catch (Exception ex)
                        {
                            LogBL.WriteLog("error in copy print config : Ln 3623" + ex.Message + " " + ex.StackTrace);
                        }
                    }
                    // The log line follows the last step for this entry.
                    LogBL.WriteLog("Copied " + cadpath[1] + "\\" + Vars.vvsfilename + "UI.dll");
                }

                // After the loop, the .in file is written to the install folder with one
                // '$'-joined line per selected entry. CreateText replaces any older file, and no
                // file is written when the list is empty.
                loadUpdateUIThreadS = new Thread(() => UpdateProgress(progresslbl, "Copying File: " + Vars.vvsfilename + ".in..."));
                loadUpdateUIThreadS.Start();

                if (files.Count > 0)
                {
                    FileInfo fileabsh = new FileInfo(Vars.IxdeRopath.ToString() + "\\" + Vars.vvsfilename + ".in");
                    StreamWriter sw = fileabsh.CreateText();
                    foreach (string fsd in files)
                    {
                        sw.WriteLine(fsd);
                    }
                    sw.Close();

                }
                // The log line is written whether or not the file was produced.
                LogBL.WriteLog("Generated " + Vars.vvsfilename + ".in");

                loadUpdateUIThreadS = new Thread(() => UpdateProgress(progresslbl, "Writing Registry info...."));
                loadUpdateUIThreadS.Start();

                // doRegister runs last, once every file for the entry is in place. If it throws,
                // the catch below returns false.
                doRegister();

                return true;
            }
            catch (Exception ex)
            {
                // Any exception from the steps above ends up here: it is logged with its stack
                // trace and false is returned. Files already written, moved or deleted are not
                // restored.
                LogBL.WriteLog("Error during Repair " + ex.Message + " " + ex.StackTrace);
                return false;
            }

        }
    }
}
