/*
 * Deletes the files a product installation left in CAD program folders, using one fixed list of
 * file names per product variant. Each variant comes as a pair. The void method deletes from the
 * single folder in GblVal.InstalledCurrentCADProductPath, first dropping certain interop and
 * wrapper names when GblVal.InstalledProductName names the CAD platform that ships them. The
 * m-suffixed method tries every folder returned by getCADprogramPaths and reports its outcome as a
 * string. Many names are built from GblVal.filename, and one list also uses
 * PeldeNia.Vars.vvsfilename, so those values must be set first; void methods let exceptions reach
 * the caller, m methods log them and return "error".
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace TelmeNix
{   
    public partial class frmMain
    {
        /// <summary>
        /// Deletes the BRAND list from every folder getCADprogramPaths returns, with no product
        /// filtering. Returns "True" if at least one file was deleted, "False" if no listed name
        /// existed in any folder (including when the folder list is empty), and "error" after
        /// logging if anything threw; files deleted before the exception stay deleted.
        /// </summary>
        private string RemoveFilesFromCADproductPath_BRANDm()
        {
            // Becomes true once any Delete call completes, so it records whether anything was
            // removed, not whether every listed file is gone.
            bool isDeleted = false;
            try
            {
                // Entries such as "help\\" + GblVal.filename + ".chm" carry a subfolder: with
                // folder C:\CAD and filename Foo the file checked is C:\CAD\help\Foo.chm.
                string[] filesToRemove = new string[] {
                    "IxdeRoRegister.exe",
                    "brandui.exe.config",GblVal.filename+".chm","help\\"+GblVal.filename+".chm","RoundButton.dll","iutility.dll","ManagedWrapper.dll",GblVal.filename+".mnc",GblVal.filename+".mns",GblVal.filename+".mnr",GblVal.filename+".cui",GblVal.filename+".cuix","IxdeRoLicTransfer.exe","brandui.dll","startup.scr","startupnomnuload.scr","brandui0.dll","brandui.exe","IxdeRoRegisterBRAND.exe","IxdeRoBRANDLT.mnu","IxdeRoBRANDLT.mnr","IxdeRoBRANDLT.cuix","IxdeRo_BRAND_manual.pdf","IxdeRo_BRAND_LT_manual.pdf",
                    "IxdeRoBRAND32.zrx","BManagedWrapper.dll","IxdeRoBRAND32.brx","IxdeRoBRAND64.brx","IxdeRoBRANDCsBrxMgd.dll","IxdeRoBRAND.ico"
                };

                // Slot 0 must hold a string[] of folders; any other shape makes the cast below
                // throw, and the catch turns that into "error".
                object[] pathsInfo = getCADprogramPaths();
                string[] paths = (string[])pathsInfo[0];
                string[] programTypes = (string[])pathsInfo[1];

                // Names drive the outer loop and folders the inner one, so a name present in
                // several folders is deleted from each of them in turn.
                foreach (string file in filesToRemove)
                {
                    foreach (var path in paths)
                    {
                        // Folder and name are joined by plain concatenation with a backslash;
                        // FileInfo only describes the path and touches nothing until Exists or
                        // Delete is used.
                        FileInfo FileLocation = new FileInfo(path + @"\" + file);
                        // Exists is false for a missing file, for a directory of that name, and
                        // when the path cannot be checked, so such entries are skipped without an
                        // exception.
                        if (FileLocation.Exists)
                        {
                            FileLocation.Delete();
                            isDeleted = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The loop stops at the first failure, so names and folders after the failing one
                // are not tried at all.
                appendlog("remove files rom CAD path BRAND " + ex.Message + " " + ex.StackTrace);
                return "error";
            }

            // bool.ToString yields "True" or "False", the two results that are not "error".
            return isDeleted.ToString();
        }

        /// <summary>
        /// Deletes the VVS list from the single folder in GblVal.InstalledCurrentCADProductPath,
        /// keeping Interop.IntelliCAD.dll when the product name contains progecad and
        /// Interop.ZWCAD.dll when it contains zwcad. Nothing is caught, so a failing Delete or a
        /// null product name raises to the caller and leaves the remaining names untouched.
        /// </summary>
        private void RemoveFilesFromCADproductPath_VVS()
        {

            // Differs from the list in RemoveFilesFromCADproductPath_VVSm: it has both interop
            // assemblies and IxdeRoVVS_icon.mnu, but not Dons.slb.
            string[] filesToRemove = new string[] {
                "don.slb","IBB.slb","ISOL.SLB","point.slb","S50-DET.SLB","S55-DET.slb","S57-DET.slb","S57-DETE.slb","S80-DET.SLB","V50-2d.slb","V50-I2D.SLB","V57KDC.SLB","V57KDG.slb","V57KDLD.SLB","V57KDR.SLB","VEKY.SLB","VENT1.SLB","VENT2.SLB","VENT21.SLB","VENT22.SLB","VENT23.SLB","VENT3.SLB","vent50.slb","VESR.SLB"
                ,"VEVE.SLB","VEVS.SLB","VS1.SLB","VS2.SLB","VS3.SLB","VSDI.SLB","VSKY.SLB","VSSR.SLB","VSVE.SLB","vsvent.slb","VSVS.SLB","VVSDG.SLB","VVSGR.SLB","VVSKY.SLB","VVSSR.SLB","VVSVE.SLB","VVSVS.SLB","VS50-DET.slb",GblVal.filename+"_icon.mnu",GblVal.filename+"UI.dll.config","Interop.IntelliCAD.dll","icondlg.dll"
                ,"Interop.Slide.dll","AxInterop.Slide.dll",GblVal.filename+".chm","TabControlEX.dll","help\\"+GblVal.filename+".chm","RoundButton.dll","viutility.dll","VManagedWrapper.dll","DotRas.dll",GblVal.filename+"UI.dll",GblVal.filename+".mnc",GblVal.filename+".mns",GblVal.filename+".mnr",GblVal.filename+".cui",GblVal.filename+".cuix"
                ,"Interop.ZWCAD.dll","IxdeRoVVS32.zrx","BVManagedWrapper.dll","IxdeRoVVS32.brx","IxdeRoVVS64.brx","IxdeRoVVSCsBrxMgd.dll", "IxdeRoRegister.exe"
                , "IxdeRoVVS_icon.mnu", "vvs.chm"

            };

            // The filtered list is built completely before any file is touched, so every product
            // check runs before the first delete.
            List<string> listFiles = new List<string>();
            foreach (string file in filesToRemove)
            {
                // List names are compared in lowercase, so the rule matches whatever casing the
                // entry is written in.
                if (file.ToLower() == "interop.intellicad.dll")
                {
                    // Example: with InstalledProductName "progeCAD Professional" the lowercased
                    // text contains "progecad", the add is skipped and Interop.IntelliCAD.dll
                    // stays; with any other product name it is queued for deletion.
                    if (!GblVal.InstalledProductName.ToLower().Contains("progecad"))
                    {
                        listFiles.Add(file);
                    }
                }
                else if (file.ToLower() == "interop.zwcad.dll")
                {
                    if (!GblVal.InstalledProductName.ToLower().Contains("zwcad"))
                    {
                        listFiles.Add(file);
                    }
                }
                else
                {
                    listFiles.Add(file);
                }
            }
            // From here on filesToRemove holds only the names that passed the product checks.
            filesToRemove = listFiles.ToArray();

            foreach (var fileToRemove in filesToRemove)
            {
                // Only the one recorded CAD folder is searched, unlike the m variants, which walk
                // every folder from getCADprogramPaths.
                FileInfo FileLocation = new FileInfo(GblVal.InstalledCurrentCADProductPath + @"\" + fileToRemove);
                if (FileLocation.Exists)
                {
                    FileLocation.Delete();
                }
            }

        }

        /// <summary>
        /// Same flow as RemoveFilesFromCADproductPath_BRANDm applied to the VVS names: each listed
        /// name is deleted from each folder getCADprogramPaths returns, and the result is "True",
        /// "False" or "error".
        /// </summary>
        private string RemoveFilesFromCADproductPath_VVSm()
        {
            bool isDeleted = false;
            try
            {
                // No product rules run here; this list has neither the IntelliCAD nor the ZWCAD
                // interop assembly, so this method never deletes them, and it adds Dons.slb.
                string[] filesToRemove = new string[] {
                    "don.slb","Dons.slb","IBB.slb","ISOL.SLB","point.slb","S50-DET.SLB","S55-DET.slb","S57-DET.slb","S57-DETE.slb","S80-DET.SLB","V50-2d.slb","V50-I2D.SLB","V57KDC.SLB","V57KDG.slb","V57KDLD.SLB","V57KDR.SLB","VEKY.SLB","VENT1.SLB","VENT2.SLB","VENT21.SLB","VENT22.SLB","VENT23.SLB","VENT3.SLB","vent50.slb","VESR.SLB"
                    ,"VEVE.SLB","VEVS.SLB","VS1.SLB","VS2.SLB","VS3.SLB","VSDI.SLB","VSKY.SLB","VSSR.SLB","VSVE.SLB","vsvent.slb","VSVS.SLB","VVSDG.SLB","VVSGR.SLB","VVSKY.SLB","VVSSR.SLB","VVSVE.SLB","VVSVS.SLB","VS50-DET.slb",GblVal.filename+"_icon.mnu",GblVal.filename+"UI.dll.config","icondlg.dll"
                    ,"Interop.Slide.dll","AxInterop.Slide.dll",GblVal.filename+".chm","TabControlEX.dll","help\\"+GblVal.filename+".chm","RoundButton.dll","viutility.dll","VManagedWrapper.dll","DotRas.dll",GblVal.filename+"UI.dll",GblVal.filename+".mnc",GblVal.filename+".mns",GblVal.filename+".mnr",GblVal.filename+".cui",GblVal.filename+".cuix"
                    ,"IxdeRoVVS32.zrx","BVManagedWrapper.dll","IxdeRoVVS32.brx","IxdeRoVVS64.brx","IxdeRoVVSCsBrxMgd.dll", "IxdeRoRegister.exe"
                    ,"vvs.chm"

                };

                object[] pathsInfo = getCADprogramPaths();
                string[] paths = (string[])pathsInfo[0];
                string[] programTypes = (string[])pathsInfo[1];

                // A locked or read-only file makes Delete throw, which abandons all remaining
                // names in every folder and yields "error".
                foreach (string file in filesToRemove)
                {
                    foreach (var path in paths)
                    {
                        FileInfo FileLocation = new FileInfo(path + @"\" + file);
                        if (FileLocation.Exists)
                        {
                            FileLocation.Delete();
                            isDeleted = true;
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                appendlog("remove files from CAD path VVS "+ex.Message+" "+ex.StackTrace);
                return "error";
            }
            // Reaching this line means no call threw; the result is "True" even if only one name
            // was found in one folder.
            return isDeleted.ToString();

        }

        /// <summary>
        /// Deletes the EL list, including the Xbim, EPPlus and other third-party assemblies, from
        /// GblVal.InstalledCurrentCADProductPath, keeping Interop.IntelliCAD.dll on progecad
        /// products. It catches nothing and returns nothing.
        /// </summary>
        private void RemoveFilesFromCADproductPath_EL()
        {
            // The menu, CUI and UI entries are built from PeldeNia.Vars.vvsfilename rather than
            // GblVal.filename, so they match only files carrying that prefix. A name listed twice
            // is simply found missing the second time, because Exists is false after the first
            // delete.
            string[] filesToRemove = new string[] {
                GblVal.filename+"UI.dll.config",GblVal.filename+".chm","help\\"+GblVal.filename+".chm","eiutility.dll","EManagedWrapper.dll","BEManagedWrapper.dll","IxdeRoELCsBrxMgd.dll","DalbeLor.dll","WPFControlsEL.dll"
                ,PeldeNia.Vars.vvsfilename+"_icon.mnu",PeldeNia.Vars.vvsfilename+"_icad.mnu",PeldeNia.Vars.vvsfilename+".mnc",PeldeNia.Vars.vvsfilename+".mns",PeldeNia.Vars.vvsfilename+".mnr",PeldeNia.Vars.vvsfilename+".cui",PeldeNia.Vars.vvsfilename+".cuix",PeldeNia.Vars.vvsfilename+"UI.dll"
                ,"IxdeRoRegisterEL.exe","IxdeRoEL32.zrx","IxdeRoELIFCBrxMgd.dll"
								,"IxdeRoELIFCarxMgd.dll","Esent.Interop.dll","ICSharpCode.SharpZipLib.dll","Xbim.CobieExpress.dll","Xbim.Common.dll","Xbim.Geometry.Engine.Interop.dll","Xbim.Geometry.Engine201532.dll","Xbim.Geometry.Engine201564.dll","Xbim.Ifc.dll","Xbim.Ifc.Extensions.dll","Xbim.Ifc2x3.dll"
								,"Xbim.Ifc2x3.IO.dll","Xbim.Ifc4.dll","Xbim.IO.dll","Xbim.Tessellator.dll","IxdeRoEL.ico","IxdeRoEL.install","IxdeRoEL_getApplicationStatus.lsp","IxdeRoELgetApplicationStatus.dll","IxdeRoBATTEUI.dll","PlotSettingsDto.dll","IxdeRoEL_CBATTE.lsp"
								,"IxdeRo_BAtte_V4-22-01.lsp","IxdeRoBATTE_v10.scr","IxdeRoBATTE_v11.lsp","IxdeRoBATTEUI.dll","PlotSettingsDto.dll","DemoApplication.exe","DocumentFormat.OpenXml.dll","EPPlus.dll","EPPlus.Interfaces.dll","EPPlus.System.Drawing.dll","ExcelUtility.dll","FilterDataGrid.dll"
            };

            // Only the progecad rule is applied; there is no zwcad branch, so every other name
            // passes straight through to deletion.
            List<string> listFiles = new List<string>();
            foreach (string file in filesToRemove)
            {
                if (file.ToLower() == "interop.intellicad.dll")
                {
                    if (!GblVal.InstalledProductName.ToLower().Contains("progecad"))
                    {
                        listFiles.Add(file);
                    }
                }
                else
                {
                    listFiles.Add(file);
                }
            }
            filesToRemove = listFiles.ToArray();

            // Deletion follows list order; a throw part way leaves earlier names deleted and later
            // ones in place.
            foreach (var fileToRemove in filesToRemove)
            {
                FileInfo FileLocation = new FileInfo(GblVal.InstalledCurrentCADProductPath + @"\" + fileToRemove);
                if (FileLocation.Exists)
                {
                    FileLocation.Delete();
                }
            }

        }

        /// <summary>
        /// Deletes a smaller EL list than RemoveFilesFromCADproductPath_EL from every folder
        /// getCADprogramPaths returns: menu and UI names use GblVal.filename instead of
        /// PeldeNia.Vars.vvsfilename, the brx modules are included, and the Xbim and IFC assemblies
        /// are not. Returns "True", "False" or "error".
        /// </summary>
        private string RemoveFilesFromCADproductPath_ELm()
        {
            bool isDeleted = false;
            try
            {
                // IxdeRoBATTEUI.dll and PlotSettingsDto.dll each appear twice; the repeat finds
                // Exists false in every folder and leaves isDeleted as it was.
                string[] filesToRemove = new string[] {
                    GblVal.filename+"UI.dll.config",
                    GblVal.filename+".chm","help\\"+GblVal.filename+".chm","eiutility.dll","EManagedWrapper.dll",GblVal.filename+".mnc",GblVal.filename+".mns",GblVal.filename+".mnr",GblVal.filename+".cui",GblVal.filename+".cuix",GblVal.filename+"UI.dll"
                    ,"IxdeRoRegisterEL.exe","IxdeRoEL32.zrx","BEManagedWrapper.dll","IxdeRoEL32.brx","IxdeRoEL64.brx","IxdeRoELCsBrxMgd.dll"
                    ,"IxdeRoEL_icon.mnu","IxdeRoEL.ico","IxdeRoEL.install","IxdeRoEL_getApplicationStatus.lsp","IxdeRoELgetApplicationStatus.dll","IxdeRoBATTEUI.dll"
                    ,"IxdeRoEL_CBATTE.lsp","IxdeRo_BAtte_V4-22-01.lsp","IxdeRoBATTE_v10.scr","IxdeRoBATTE_v11.lsp","IxdeRoBATTEUI.dll","PlotSettingsDto.dll","PlotSettingsDto.dll"
                    ,"DemoApplication.exe","DocumentFormat.OpenXml.dll","EPPlus.dll","EPPlus.Interfaces.dll","EPPlus.System.Drawing.dll","ExcelUtility.dll","FilterDataGrid.dll"
                };

                object[] pathsInfo = getCADprogramPaths();
                string[] paths = (string[])pathsInfo[0];
                string[] programTypes = (string[])pathsInfo[1];

                // isDeleted becomes true as soon as any one of these names is removed from any
                // folder.
                foreach (string file in filesToRemove)
                {
                    foreach (var path in paths)
                    {
                        FileInfo FileLocation = new FileInfo(path + @"\" + file);
                        if (FileLocation.Exists)
                        {
                            FileLocation.Delete();
                            isDeleted = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // After logging, the caller receives "error", even if some files were already
                // deleted before the exception.
                appendlog("remove files from CAD path EL " + ex.Message + " " + ex.StackTrace);
                return "error";
            }

            return isDeleted.ToString();
        }

        /// <summary>
        /// Deletes the VVS LT list (slide libraries plus the LT executables, menus, icons and dbx
        /// module) from GblVal.InstalledCurrentCADProductPath, passing each name through the same
        /// three product rules as RemoveFilesFromCADproductPath_BRAND_LT. Any exception reaches the
        /// caller.
        /// </summary>
        private void RemoveFilesFromCADproductPath_VVS_LT()
        {

            // IxdeRoVVSUI.exe is listed twice; on the second pass Exists is false and nothing
            // happens.
            string[] filesToRemove = new string[] {
                "don.slb","IBB.slb","ISOL.SLB","point.slb","S50-DET.SLB","S55-DET.slb","S57-DET.slb","S57-DETE.slb","S80-DET.SLB","V50-2d.slb","V50-I2D.SLB","V57KDC.SLB","V57KDG.slb","V57KDLD.SLB","V57KDR.SLB","VEKY.SLB","VENT1.SLB","VENT2.SLB","VENT21.SLB","VENT22.SLB","VENT23.SLB","VENT3.SLB","vent50.slb","VESR.SLB"
                ,"VEVE.SLB","VEVS.SLB","VS1.SLB","VS2.SLB","VS3.SLB","VSDI.SLB","VSKY.SLB","VSSR.SLB","VSVE.SLB","vsvent.slb","VSVS.SLB","VVSDG.SLB","VVSGR.SLB","VVSKY.SLB","VVSSR.SLB","VVSVE.SLB","VVSVS.SLB","VS50-DET.slb","KNXSLB.slb"
                ,"IxdeRoVVSUI.exe.config","IxdeRoVVSLT.exe","IxdeRoVVSUI.exe","IxdeRoVVS.lin","RoundButton.dll","viutility.dll","TabControlEX.dll","IxdeRoLicTransfer.exe","startup.scr","startupnomnuload.scr","brandui0.dll","IxdeRoVVSUI.exe","IxdeRoRegisterVVS.exe"
                ,"IxdeRoVVSLT.mnu","IxdeRoVVSLT.mnr","IxdeRoVVSLT.cuix","IxdeRo_VVS_manual.pdf","IxdeRoVVSLTx64.dbx","IxdeRoVVSLT.ico","IxdeRoVVS.ico", "IxdeRoRegister.exe"
                , "vvs.chm"
            };

            List<string> listFiles = new List<string>();
            foreach (string file in filesToRemove)
            {
                if (file.ToLower() == "interop.intellicad.dll")
                {
                    if (!GblVal.InstalledProductName.ToLower().Contains("progecad"))
                    {
                        listFiles.Add(file);
                    }
                }
                else if (file.ToLower() == "interop.zwcad.dll")
                {
                    if (!GblVal.InstalledProductName.ToLower().Contains("zwcad"))
                    {
                        listFiles.Add(file);
                    }
                }
                else if (file.ToLower() == "managedwrapper.dll")
                {
                    // A product name containing zwcad keeps ManagedWrapper.dll, the same test used
                    // for Interop.ZWCAD.dll just above.
                    if (!GblVal.InstalledProductName.ToLower().Contains("zwcad"))
                    {
                        listFiles.Add(file);
                    }
                }
                else
                {
                    listFiles.Add(file);
                }
            }
            filesToRemove = listFiles.ToArray();

            foreach (var fileToRemove in filesToRemove)
            {
                // Example: with folder D:\Apps\CAD and entry vvs.chm the file checked is
                // D:\Apps\CAD\vvs.chm; no other folder is searched.
                FileInfo FileLocation = new FileInfo(GblVal.InstalledCurrentCADProductPath + @"\" + fileToRemove);
                if (FileLocation.Exists)
                {
                    FileLocation.Delete();
                }
            }

        }

        /// <summary>
        /// Walks the same VVS LT names as RemoveFilesFromCADproductPath_VVS_LT through every folder
        /// from getCADprogramPaths, without product rules, and returns "True", "False" or "error".
        /// </summary>
        private string RemoveFilesFromCADproductPath_VVS_LTm()
        {
            bool isDeleted = false;
            try
            {
                string[] filesToRemove = new string[] {
                    "don.slb","IBB.slb","ISOL.SLB","point.slb","S50-DET.SLB","S55-DET.slb","S57-DET.slb","S57-DETE.slb","S80-DET.SLB","V50-2d.slb","V50-I2D.SLB","V57KDC.SLB","V57KDG.slb","V57KDLD.SLB","V57KDR.SLB","VEKY.SLB","VENT1.SLB","VENT2.SLB","VENT21.SLB","VENT22.SLB","VENT23.SLB","VENT3.SLB","vent50.slb","VESR.SLB"
                    ,"VEVE.SLB","VEVS.SLB","VS1.SLB","VS2.SLB","VS3.SLB","VSDI.SLB","VSKY.SLB","VSSR.SLB","VSVE.SLB","vsvent.slb","VSVS.SLB","VVSDG.SLB","VVSGR.SLB","VVSKY.SLB","VVSSR.SLB","VVSVE.SLB","VVSVS.SLB","VS50-DET.slb","KNXSLB.slb"
                    ,"IxdeRoVVSUI.exe.config","IxdeRoVVSLT.exe","IxdeRoVVSUI.exe","IxdeRoVVS.lin","RoundButton.dll","viutility.dll","TabControlEX.dll","IxdeRoLicTransfer.exe","startup.scr","startupnomnuload.scr","brandui0.dll","IxdeRoVVSUI.exe","IxdeRoRegisterVVS.exe"
                    ,"IxdeRoVVSLT.mnu","IxdeRoVVSLT.mnr","IxdeRoVVSLT.cuix","IxdeRo_VVS_manual.pdf","IxdeRoVVSLTx64.dbx","IxdeRoVVSLT.ico","IxdeRoVVS.ico", "IxdeRoRegister.exe"
                    , "vvs.chm"

                };

                // A null array from getCADprogramPaths, or a null in its slot 0, throws here or in
                // the loop below and is reported as "error".
                object[] pathsInfo = getCADprogramPaths();
                string[] paths = (string[])pathsInfo[0];
                string[] programTypes = (string[])pathsInfo[1];

                foreach (string file in filesToRemove)
                {
                    foreach (var path in paths)
                    {
                        FileInfo FileLocation = new FileInfo(path + @"\" + file);
                        if (FileLocation.Exists)
                        {
                            FileLocation.Delete();
                            isDeleted = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                appendlog("remove files from CAD path VVS LT " + ex.Message + " " + ex.StackTrace);
                return "error";
            }

            // "False" means none of the names existed in any folder, which is also the result when
            // a previous run already removed them all.
            return isDeleted.ToString();
        }

        
        /// <summary>
        /// Deletes the BRAND LT list from GblVal.InstalledCurrentCADProductPath after three product
        /// rules: Interop.IntelliCAD.dll stays on progecad products, and Interop.ZWCAD.dll and
        /// ManagedWrapper.dll stay when the product name contains zwcad. Exceptions reach the
        /// caller.
        /// </summary>
        private void RemoveFilesFromCADproductPath_BRAND_LT()
        {

            // This list holds both Interop.ZWCAD.dll and ManagedWrapper.dll, so the zwcad rules
            // below decide whether they are deleted.
            string[] filesToRemove = new string[] {
                "IxdeRoRegister.exe",
                "IxdeRoBRANDLT.dbx","IxdeRoBRANDLTx64.dbx","IxdeRoBRANDLT.exe","brandui.exe.config","RoundButton.dll","iutility.dll","ManagedWrapper.dll","startup.scr","startupnomnuload.scr","brandui0.dll","brandui.exe","IxdeRoRegisterBRAND.exe",
                "IxdeRoBRANDLT.mnu","IxdeRoBRANDLT.mnr","IxdeRoBRANDLT.cuix","IxdeRo_BRAND_manual.pdf","IxdeRo_BRAND_LT_manual.pdf","IxdeRoBRAND32.zrx","Interop.ZWCAD.dll","IxdeRoBRAND.ico","IxdeRoBRANDLT.ico"
            };

            List<string> listFiles = new List<string>();
            foreach (string file in filesToRemove)
            {
                if (file.ToLower() == "interop.intellicad.dll")
                {
                    if (!GblVal.InstalledProductName.ToLower().Contains("progecad"))
                    {
                        listFiles.Add(file);
                    }
                }
                else if (file.ToLower() == "interop.zwcad.dll")
                {
                    if (!GblVal.InstalledProductName.ToLower().Contains("zwcad"))
                    {
                        listFiles.Add(file);
                    }
                }
                else if (file.ToLower() == "managedwrapper.dll")
                {
                    // Example: for product name "ZWCAD Professional" the lowercased text contains
                    // "zwcad", so ManagedWrapper.dll and Interop.ZWCAD.dll are both left out and
                    // survive; for other product names both are deleted.
                    if (!GblVal.InstalledProductName.ToLower().Contains("zwcad"))
                    {
                        listFiles.Add(file);
                    }
                }
                else
                {
                    listFiles.Add(file);
                }
            }
            filesToRemove = listFiles.ToArray();

            foreach (var fileToRemove in filesToRemove)
            {
                // Each remaining name is checked once, in this one folder only.
                FileInfo FileLocation = new FileInfo(GblVal.InstalledCurrentCADProductPath + @"\" + fileToRemove);
                if (FileLocation.Exists)
                {
                    FileLocation.Delete();
                }
            }

        }

        /// <summary>
        /// Deletes the BRAND LT names from every folder getCADprogramPaths returns. Unlike
        /// RemoveFilesFromCADproductPath_BRAND_LT it has no product rules, so ManagedWrapper.dll is
        /// deleted wherever found, and Interop.ZWCAD.dll is not in its list.
        /// </summary>
        private string RemoveFilesFromCADproductPath_BRAND_LTm()
        {
            bool isDeleted = false;
            try
            {
                string[] filesToRemove = new string[] {
                    "IxdeRoRegister.exe",
                    "IxdeRoBRANDLT.dbx","IxdeRoBRANDLTx64.dbx","IxdeRoBRANDLT.exe","brandui.exe.config","RoundButton.dll","iutility.dll","ManagedWrapper.dll","startup.scr","startupnomnuload.scr","brandui0.dll","brandui.exe","IxdeRoRegisterBRAND.exe",
                    "IxdeRoBRANDLT.mnu","IxdeRoBRANDLT.mnr","IxdeRoBRANDLT.cuix","IxdeRo_BRAND_manual.pdf","IxdeRo_BRAND_LT_manual.pdf","IxdeRoBRAND32.zrx","IxdeRoBRAND.ico","IxdeRoBRANDLT.ico"
                };

                object[] pathsInfo = getCADprogramPaths();
                string[] paths = (string[])pathsInfo[0];
                string[] programTypes = (string[])pathsInfo[1];

                foreach (string file in filesToRemove)
                {
                    foreach (var path in paths)
                    {
                        FileInfo FileLocation = new FileInfo(path + @"\" + file);
                        if (FileLocation.Exists)
                        {
                            FileLocation.Delete();
                            // One deletion in any folder is enough to make the final result
                            // "True".
                            isDeleted = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                appendlog("remove fils from CAD path BRAND LT " + ex.Message + " " + ex.StackTrace);
                return "error";
            }

            return isDeleted.ToString();
        }
        /// <summary>
        /// Deletes ten fixed EL LT names from GblVal.InstalledCurrentCADProductPath; exceptions
        /// reach the caller.
        /// </summary>
        private void RemoveFilesFromCADproductPath_EL_LT()
        {

            // Unlike most lists here, no entry depends on GblVal.filename, so the names are the
            // same on every run.
            string[] filesToRemove = new string[] { "IxdeRo_EL_manual.pdf","IxdeRoEL.ico","IxdeRoELLT.ico","IxdeRoELUI.dll","IxdeRoELUI.dll.config","IxdeRoELUI.exe.config","IxdeRoELUI.exe","eiutility.dll","IxdeRoRegisterEL.exe","IxdeRoRegister.exe"
            };

            List<string> listFiles = new List<string>();
            foreach (string file in filesToRemove)
            {
                if (file.ToLower() == "interop.intellicad.dll")
                {
                    if (!GblVal.InstalledProductName.ToLower().Contains("progecad"))
                    {
                        listFiles.Add(file);
                    }
                }
                else
                {
                    listFiles.Add(file);
                }
            }
            filesToRemove = listFiles.ToArray();

            // With an empty or missing folder, Exists is false for every name and the method ends
            // having changed nothing.
            foreach (var fileToRemove in filesToRemove)
            {
                FileInfo FileLocation = new FileInfo(GblVal.InstalledCurrentCADProductPath + @"\" + fileToRemove);
                if (FileLocation.Exists)
                {
                    FileLocation.Delete();
                }
            }


        }

        /// <summary>
        /// Removes the same ten names from every folder getCADprogramPaths returns and reports
        /// "True", "False" or "error".
        /// </summary>
        private string RemoveFilesFromCADproductPath_EL_LTm()
        {
            bool isDeleted = false;
            try
            {
                string[] filesToRemove = new string[] { "IxdeRo_EL_manual.pdf","IxdeRoEL.ico","IxdeRoELLT.ico","IxdeRoELUI.dll","IxdeRoELUI.dll.config","IxdeRoELUI.exe.config","IxdeRoELUI.exe","eiutility.dll","IxdeRoRegisterEL.exe","IxdeRoRegister.exe"
                };

                object[] pathsInfo = getCADprogramPaths();
                string[] paths = (string[])pathsInfo[0];
                string[] programTypes = (string[])pathsInfo[1];

                // Ten names times N folders gives 10·N existence checks; with three folders that
                // is 30.
                foreach (string file in filesToRemove)
                {
                    foreach (var path in paths)
                    {
                        FileInfo FileLocation = new FileInfo(path + @"\" + file);
                        if (FileLocation.Exists)
                        {
                            FileLocation.Delete();
                            isDeleted = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                appendlog("remove files from CAD path EL LT " + ex.Message + " " + ex.StackTrace);
                return "error";
            }

            return isDeleted.ToString();
        }
        /// <summary>
        /// Deletes the TELE list, which includes .dwg drawings, a SQLite settings file and library,
        /// wizard assemblies and a plot configuration, from GblVal.InstalledCurrentCADProductPath.
        /// Interop.Intellicad.dll stays on progecad products and Interop.ZWCAD.dll stays when the
        /// product name contains zwcad.
        /// </summary>
        private void RemoveFilesFromCADproductPath_TELE()
        {
            // Several names contain spaces and non-ASCII letters; they go into the path unchanged,
            // with no quoting or escaping needed for FileInfo.
            string[] filesToRemove = new string[] { "IxdeRoRegister.exe",
                GblVal.filename+"UI.dll.config",GblVal.filename+".chm","help\\"+GblVal.filename+".chm","tiutility.dll","TManagedWrapper.dll","IxdeRoRegisterTELE.exe","teleduninst.exe","DrawingList.xls",GblVal.filename+"UI.dll",GblVal.filename+".mnc",GblVal.filename+".mns",GblVal.filename+".mnr",GblVal.filename+".cui",GblVal.filename+".cuix","slidestg.xml","Förbindningsschema.dwg","Förbindningstabell 1.dwg","Förbindningstabell 2.dwg","Fördelningslista.dwg","Nätkarta s45.dwg","Nätkarta.dwg","Översiktsschema 1.dwg","Översiktsschema 2.dwg","Översiktsschema s47.dwg","IxdeRoTELEWizards.dll","IxdeRoTELEWizard.dll","WPFToolkit.dll","IxdeRoTELEFormatizze.dll","AvalonWizard.dll","IxdeRoBatchPlot.dll","LayerSettings.sqlite","System.Data.SQLite.dll","System.Data.SQLite.lib","IxdeRoTELE_Icon.mnu","SLBTELE.slb"
                ,"Interop.Intellicad.dll","ticondlg.dll","ManagedTestCommand.dll","NETLOADCommand_3.05_9.irx","IxdeRoPlugins.txt","XML2XML.dll","LTCForm.dll","IxdeRoTELE DWG To PDF.pc3","IxdeRoTELE32.zrx","Interop.ZWCAD.dll","BTManagedWrapper.dll","IxdeRoTELE32.brx","IxdeRoTELE64.brx","IxdeRoTELECsBrxMgd.dll","IxdeRoTELE.ico"
            };

            List<string> listFiles = new List<string>();
            foreach (string file in filesToRemove)
            {
                // The list spells it Interop.Intellicad.dll; lowercasing makes it equal
                // "interop.intellicad.dll", so the progecad rule still applies.
                if (file.ToLower() == "interop.intellicad.dll")
                {
                    if (!GblVal.InstalledProductName.ToLower().Contains("progecad"))
                    {
                        listFiles.Add(file);
                    }
                }
                else if (file.ToLower() == "interop.zwcad.dll")
                {
                    if (!GblVal.InstalledProductName.ToLower().Contains("zwcad"))
                    {
                        listFiles.Add(file);
                    }
                }
                else
                {
                    listFiles.Add(file);
                }
            }
            filesToRemove = listFiles.ToArray();

            foreach (var fileToRemove in filesToRemove)
            {
                // Deletion happens only after filtering, so a surviving interop assembly is never
                // even checked for existence.
                FileInfo FileLocation = new FileInfo(GblVal.InstalledCurrentCADProductPath + @"\" + fileToRemove);
                if (FileLocation.Exists)
                {
                    FileLocation.Delete();
                }
            }
        }

        /// <summary>
        /// Deletes the TELE names from every folder getCADprogramPaths returns. Its list leaves out
        /// both interop assemblies, so they survive whatever the product, and the result is "True",
        /// "False" or "error".
        /// </summary>
        private string RemoveFilesFromCADproductPath_TELEm()
        {
            bool isDeleted = false;
            try
            {
                string[] filesToRemove = new string[] { "IxdeRoRegister.exe",
                    GblVal.filename+"UI.dll.config",GblVal.filename+".chm","help\\"+GblVal.filename+".chm","tiutility.dll","TManagedWrapper.dll","IxdeRoRegisterTELE.exe","teleduninst.exe","DrawingList.xls",GblVal.filename+"UI.dll",GblVal.filename+".mnc",GblVal.filename+".mns",GblVal.filename+".mnr",GblVal.filename+".cui",GblVal.filename+".cuix","slidestg.xml","Förbindningsschema.dwg","Förbindningstabell 1.dwg","Förbindningstabell 2.dwg","Fördelningslista.dwg","Nätkarta s45.dwg","Nätkarta.dwg","Översiktsschema 1.dwg","Översiktsschema 2.dwg","Översiktsschema s47.dwg","IxdeRoTELEWizards.dll","IxdeRoTELEWizard.dll","WPFToolkit.dll","IxdeRoTELEFormatizze.dll","AvalonWizard.dll","IxdeRoBatchPlot.dll","LayerSettings.sqlite","System.Data.SQLite.dll","System.Data.SQLite.lib","IxdeRoTELE_Icon.mnu","SLBTELE.slb"
                ,"ticondlg.dll","ManagedTestCommand.dll","NETLOADCommand_3.05_9.irx","IxdeRoPlugins.txt","XML2XML.dll","LTCForm.dll","IxdeRoTELE DWG To PDF.pc3","IxdeRoTELE32.zrx","BTManagedWrapper.dll","IxdeRoTELE32.brx","IxdeRoTELE64.brx","IxdeRoTELECsBrxMgd.dll","IxdeRoTELE.ico"
                };

                object[] pathsInfo = getCADprogramPaths();
                string[] paths = (string[])pathsInfo[0];
                string[] programTypes = (string[])pathsInfo[1];

                foreach (string file in filesToRemove)
                {
                    foreach (var path in paths)
                    {
                        // The same name is tried in every folder, so copies of one .dwg in two CAD
                        // folders are both removed.
                        FileInfo FileLocation = new FileInfo(path + @"\" + file);
                        if (FileLocation.Exists)
                        {
                            FileLocation.Delete();
                            isDeleted = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                appendlog("remove files from CAD path TELE " + ex.Message + " " + ex.StackTrace);
                return "error";
            }

            // Any Delete that succeeded in any folder makes this "True", even if most names were
            // absent everywhere.
            return isDeleted.ToString();
        }



    }
}
