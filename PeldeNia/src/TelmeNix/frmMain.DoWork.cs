/*
 * Uninstalls a chosen version of a CAD add-on product and removes its traces. DoWork runs a fixed
 * sequence of stages: it picks the uninstall GUIDs for the version, deletes settings and uninstall
 * keys from the registry, empties the install folder, removes the product's CAD profile values,
 * shortcuts, menus and toolbars, and finally deletes the product's files from the CAD program
 * folder. Each stage has its own try/catch, so a failure is logged (or ignored) and the next stage
 * still runs. The stages share the static GblVal values (selectedVersion, filename and the lookup
 * tables) and the form fields ixderodir, keylist and selecteditems. The GUID and menu-group tables
 * must be filled before they are read later in the same call.
 */
using System; 
using System.Diagnostics; 
using System.Windows.Forms; 
using System.IO; 
using System.Resources; 
using System.Collections; 
using System.Collections.Generic; 
using Microsoft.Win32; 
using System.Security; 
using PeldeNia;
using PeldeNia.Class;
namespace TelmeNix
{
	public partial class frmMain 
	{
		/// <summary>
		/// Runs the whole removal for GblVal.selectedVersion and GblVal.filename. It blocks the
		/// calling thread for its duration, including a two-second pause at the end.
		/// </summary>
		private void DoWork()
		{
			// Versions are matched with Contains, and the first matching branch wins. For example,
			// "2.19.02" takes this branch, "4.23.01" contains "4.2" and takes the third branch,
			// and "3.22.01" matches none of the tests and falls to the last branch. Branches that
			// set only IxdeRoEL leave the other two entries with whatever values they already
			// held.
			if (GblVal.selectedVersion.Contains("2.18") || GblVal.selectedVersion.Contains("2.19"))
			{
				GblVal.Guids["IxdeRoBRANDLT"] = "{EC1A5192-2CCD-4D48-B474-23E4EACC61D6}";
				GblVal.Guids["IxdeRoEL"] = "{18BFAAFC-28A0-4885-BD06-9DE48AACEB3C}";
				GblVal.Guids["IxdeRoBRAND"] = "{6FE34333-4AFA-4432-9501-C125C2F2BBBE}";
			}
			else if (GblVal.selectedVersion.Contains("3.21"))
			{
				GblVal.Guids["IxdeRoEL"] = "{8EEE9672-30AB-4901-A4A0-0F5B5538DB4E}";
			}
			else if (GblVal.selectedVersion.Contains("4.2"))
			{
				GblVal.Guids["IxdeRoEL"] = "{1D240F54-4ABE-4A72-B6D3-CFDD2F562031}";
			}
			else
			{
				GblVal.Guids["IxdeRoBRANDLT"] = "{B2B52D2A-871D-465B-95C2-246DE8B39272}";
				GblVal.Guids["IxdeRoEL"] = "{5EB86C04-4F3E-4D2C-B7BB-693BBF510075}";
				GblVal.Guids["IxdeRoBRAND"] = "{57406ABE-89B7-4DC9-A508-A57DE68F245D}";
			}

			
			//remove key softwaresettings
			try
			{
				RegistryKey crntuser = Registry.CurrentUser;
				//keep the IxdeRoSkalaFormat key for the special user
				if (!GblVal.IsSelnonia)
				{
					// For the IsSelnonia user the IxdeRoSkalaFormat key is kept. For everyone
					// else it is removed.
					DeleteSubKeyTree(crntuser, "Software", "IxdeRoSkalaFormat");
				}

				//delete "product" from registry
				if (GblVal.selectedVersion.Contains("2.18.01"))
				{                    
					// Each versioned branch removes the subkey named after that version below
					// Software\<filename>\Settings, first for the current user and then through
					// DeleteSubKeyTreeUsers. Because Contains is used, the order of the branches
					// decides which one wins when a selection string holds more than one version.
					DeleteSubKeyTree(crntuser, "Software\\" + GblVal.filename + "\\Settings", "2.18.01");
					DeleteSubKeyTreeUsers("Software\\" + GblVal.filename + "\\Settings", "2.18.01");
				}
				else if (GblVal.selectedVersion.Contains("2.18.05"))
				{
					DeleteSubKeyTree(crntuser, "Software\\" + GblVal.filename + "\\Settings", "2.18.05");
					DeleteSubKeyTreeUsers("Software\\" + GblVal.filename + "\\Settings", "2.18.05");
				}
				else if (GblVal.selectedVersion.Contains("2.19.01"))
				{
					DeleteSubKeyTree(crntuser, "Software\\" + GblVal.filename + "\\Settings", "2.19.01");
					DeleteSubKeyTreeUsers("Software\\" + GblVal.filename + "\\Settings", "2.19.01");
				}
				else if (GblVal.selectedVersion.Contains("2.19.02"))
				{
					DeleteSubKeyTree(crntuser, "Software\\" + GblVal.filename + "\\Settings", "2.19.02");
					DeleteSubKeyTreeUsers("Software\\" + GblVal.filename + "\\Settings", "2.19.02");
				}
				else if (GblVal.selectedVersion.Contains("2.19.03"))
				{
					DeleteSubKeyTree(crntuser, "Software\\" + GblVal.filename + "\\Settings", "2.19.03");
					DeleteSubKeyTreeUsers("Software\\" + GblVal.filename + "\\Settings", "2.19.03");
				}
				else if (GblVal.selectedVersion.Contains("2.20.01"))
				{
					DeleteSubKeyTree(crntuser, "Software\\" + GblVal.filename + "\\Settings", "2.20.01");
					DeleteSubKeyTreeUsers("Software\\" + GblVal.filename + "\\Settings", "2.20.01");
				}
				else if (GblVal.selectedVersion.Contains("2.20.02"))
				{
					DeleteSubKeyTree(crntuser, "Software\\" + GblVal.filename + "\\Settings", "2.20.02");
					DeleteSubKeyTreeUsers("Software\\" + GblVal.filename + "\\Settings", "2.20.02");
				}
				else if (GblVal.selectedVersion.Contains("2.20.03"))
				{
					DeleteSubKeyTree(crntuser, "Software\\" + GblVal.filename + "\\Settings", "2.20.03");
					DeleteSubKeyTreeUsers("Software\\" + GblVal.filename + "\\Settings", "2.20.03");
				}
				else if (GblVal.selectedVersion.Contains("2.20.04"))
				{
					DeleteSubKeyTree(crntuser, "Software\\" + GblVal.filename + "\\Settings", "2.20.04");
					DeleteSubKeyTreeUsers("Software\\" + GblVal.filename + "\\Settings", "2.20.04");
				}
				else if (GblVal.selectedVersion.Contains("2.20.05"))
				{
					DeleteSubKeyTree(crntuser, "Software\\" + GblVal.filename + "\\Settings", "2.20.05");
					DeleteSubKeyTreeUsers("Software\\" + GblVal.filename + "\\Settings", "2.20.05");
				}
				else if (GblVal.selectedVersion.Contains("2.20.06"))
				{
					DeleteSubKeyTree(crntuser, "Software\\" + GblVal.filename + "\\Settings", "2.20.06");
					DeleteSubKeyTreeUsers("Software\\" + GblVal.filename + "\\Settings", "2.20.06");
				}
				else if (GblVal.selectedVersion.Contains("3.21.01"))
				{
					DeleteSubKeyTree(crntuser, "Software\\" + GblVal.filename + "\\Settings", "3.21.01");
					DeleteSubKeyTreeUsers("Software\\" + GblVal.filename + "\\Settings", "3.21.01");
				}
				else if (GblVal.selectedVersion.Contains("3.22.01"))
				{
					DeleteSubKeyTree(crntuser, "Software\\" + GblVal.filename + "\\Settings", "3.22.01");
					DeleteSubKeyTreeUsers("Software\\" + GblVal.filename + "\\Settings", "3.22.01");
				}
				else if (GblVal.selectedVersion.Contains("3.22.11"))
				{
					DeleteSubKeyTree(crntuser, "Software\\" + GblVal.filename + "\\Settings", "3.22.11");
					DeleteSubKeyTreeUsers("Software\\" + GblVal.filename + "\\Settings", "3.22.11");
				}
				else if (GblVal.selectedVersion.Contains("4.22.01"))
				{
					DeleteSubKeyTree(crntuser, "Software\\" + GblVal.filename + "\\Settings", "4.22.01");
					DeleteSubKeyTreeUsers("Software\\" + GblVal.filename + "\\Settings", "4.22.01");
				}
				else if (GblVal.selectedVersion.Contains("4.23.01"))
				{
					DeleteSubKeyTree(crntuser, "Software\\" + GblVal.filename + "\\Settings", "4.23.01");
					DeleteSubKeyTreeUsers("Software\\" + GblVal.filename + "\\Settings", "4.23.01");
				}
				else if (GblVal.selectedVersion.Contains("4.23.02"))
				{
					DeleteSubKeyTree(crntuser, "Software\\" + GblVal.filename + "\\Settings", "4.23.02");
					DeleteSubKeyTreeUsers("Software\\" + GblVal.filename + "\\Settings", "4.23.02");
				}
				else if (GblVal.selectedVersion.Contains("4.23.03"))
				{
					DeleteSubKeyTree(crntuser, "Software\\" + GblVal.filename + "\\Settings", "4.23.03");
					DeleteSubKeyTreeUsers("Software\\" + GblVal.filename + "\\Settings", "4.23.03");
				}
                else if (GblVal.selectedVersion.Contains("4.24.01"))
                {
                    DeleteSubKeyTree(crntuser, "Software\\" + GblVal.filename + "\\Settings", "4.24.01");
                    DeleteSubKeyTreeUsers("Software\\" + GblVal.filename + "\\Settings", "4.24.01");
                }
				else if (GblVal.selectedVersion.Contains("4.24.02"))
				{
					DeleteSubKeyTree(crntuser, "Software\\" + GblVal.filename + "\\Settings", "4.24.02");
					DeleteSubKeyTreeUsers("Software\\" + GblVal.filename + "\\Settings", "4.24.02");
				}
				else //if "All" selected then delete all values under 'Software\<product>\Settings'
				{
					//delete all versions
					RegistryKey crntusr = Microsoft.Win32.Registry.CurrentUser;
					// If the Settings key does not exist, OpenSubKey returns null and there are
					// no values to delete. The rest of this try block still runs, including
					// removing the uninstall GUID key.
					RegistryKey subKey = crntusr.OpenSubKey("Software\\" + GblVal.filename + "\\Settings");
					string[] currentUserValueNames = subKey != null ? subKey.GetValueNames() : new string[0];

					// Each value is deleted through RFunct rather than through subKey. subKey was
					// opened read-only, without the writable flag.
					for (int i = 0; i < currentUserValueNames.Length; i++)
					{
						var s = currentUserValueNames[i];
						RFunct.DeleteValue(Registry.CurrentUser, "Software\\" + GblVal.filename + "\\Settings", s);
					}

					// The value names come from the current user's hive only. In every hive under
					// HKEY_USERS, only values with those same names are deleted.
					RegistryKey users = Registry.Users;
					var currentUsers = users.GetSubKeyNames();
					foreach (string objUsers in currentUsers)
					{
						for (int i = 0; i < currentUserValueNames.Length; i++)
						{
							var s = currentUserValueNames[i];
							RFunct.DeleteValue(Registry.Users, objUsers + "\\Software\\" + GblVal.filename + "\\Settings", s);
						}
					}

				}
				
				//get uninstall guid key
				RegistryKey lcmach = Microsoft.Win32.Registry.LocalMachine;
				// The GUID is looked up by product filename, so the table filled at the top of
				// DoWork must already be set. An exception here ends the block before
				// RemoveHKUserSoftware runs, and the catch logs it.
				DeleteSubKeyTree(lcmach, "Software\\wow6432node\\microsoft\\windows\\currentversion\\uninstall\\", GblVal.Guids[GblVal.filename].ToString());
				RemoveHKUserSoftware();
			}
			catch (Exception er)
			{
				appendlog("remove license details " + er.Message + " " + er.StackTrace);
			}

			// ==== delete folder and subfolders - EXCEPT ------START -------
			//Remove every file but the 
			//IxdeRoELUI.dll
			//PeldeNia.exe
			try
			{
				// With no install directory known, the whole folder cleanup is skipped.
				if (ixderodir != null)
				{
					//delete the product's .sys file
					string exe = string.Empty;
					// The LT products share a .sys file with their full product. For example,
					// "IxdeRoELLT" maps to "IxdeRoEL.sys". All other products use filename +
					// ".sys".
					if (GblVal.filename.ToLower().Contains("ixderoellt"))
					{
						// The paths are built from ixderodir.FullName, so they stay inside the
						// install directory.
						exe = ixderodir.FullName + "\\" + "IxdeRoEL.sys";
					}
					else if (GblVal.filename.ToLower().Contains("ixderovvslt"))
					{
						exe = ixderodir.FullName + "\\" + "IxdeRoVVS.sys";
					}
					else if (GblVal.filename.ToLower().Contains("ixderobrandlt"))
					{
						exe = ixderodir.FullName + "\\" + "IxdeRoBRAND.sys";
					}
					else
					{
						exe = ixderodir.FullName + "\\" + GblVal.filename + ".sys";
					}

					if (System.IO.File.Exists(exe))
					{
						System.IO.File.Delete(exe);
					}

					// Only the top level of the install folder is searched here. Names are
					// compared in lower case, so "PeldeNia.EXE" is also kept. The first Delete
					// that fails throws and skips the rest of the folder cleanup.
					FileInfo[] fileInfo = ixderodir.GetFiles("*.*");
					for (int i = 0; i < fileInfo.Length; i++)
					{                        
						if (fileInfo[i].Name.ToLower() != "ixderoelui.dll" && fileInfo[i].Name.ToLower() != "peldenia.exe")
						{                             
							fileInfo[i].Delete();
						}
					}
					// If the folder exists, only its own files are deleted here. Its subfolders
					// are handled in the steps that follow.
					DirectoryInfo dirinf = new DirectoryInfo(ixderodir.FullName +                        "\\IxdeRoPDFWriter");
					if (dirinf.Exists)
					{
						fileInfo = dirinf.GetFiles("*.*");
						for (int i = 0; i < fileInfo.Length; i++)
						{
							fileInfo[i].Delete();
						}
					}

					DirectoryInfo driDir32 = new DirectoryInfo(ixderodir.FullName + "\\IxdeRoPDFWriter\\Driver");
					if (driDir32.Exists)
					{
						fileInfo = driDir32.GetFiles("*.*");
						for (int i = 0; i < fileInfo.Length; i++)
						{
							fileInfo[i].Delete();
						}
					}

					// The folders are emptied and removed innermost first (X64, then Driver, then
					// IxdeRoPDFWriter). The parameterless DirectoryInfo.Delete() throws on a
					// folder that still has contents.
					DirectoryInfo dirinfo = new DirectoryInfo(ixderodir.FullName + "\\IxdeRoPDFWriter\\Driver\\X64");
					if (dirinfo.Exists)
					{
						fileInfo = dirinfo.GetFiles("*.*");
						for (int i = 0; i < fileInfo.Length; i++)
						{
							fileInfo[i].Delete();
						}

						dirinfo.Delete();
					}

					if (driDir32.Exists) driDir32.Delete();
					if (dirinf.Exists) dirinf.Delete();

					// RecursiveDelete keeps the folder itself, and the two files kept above, only
					// when the folder is named "IxdeRo EL" or "IxdeRo EL ver4". A folder with any
					// other name is deleted with everything in it.
					RecursiveDelete(ixderodir);
				}
			}
			catch (Exception er)
			{
				appendlog("Ln 592 " + er.Message + " " + er.StackTrace);
			}
			// ==== delete folder and subfolders - EXCEPT ------END -------

			//remove in control panel
			var uninstlpth = "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Uninstall";
			try
			{
				RFunct.DeleteSubKeyTree(Registry.LocalMachine, uninstlpth, GblVal.selectedVersion);
			}
			catch (Exception er)
			{
				appendlog("remove from control panel " + er.Message + " " + er.StackTrace);
			}


			//remove the product value from the CAD profile settings
			try
			{
				// prod is the name of the value removed from each CAD profile.
				string prod = GblVal.Registryvariable[GblVal.filename].ToString();

				// keylist is a field, so each call to DoWork appends GblVal.RegistryKey to it
				// again. The loops below then visit that key once for each time it was added.
				keylist.Add(GblVal.RegistryKey);

				foreach (string cad in keylist)
				{
					if (cad != null)
					{
						// OpenSubKey returns null when a profile lacks this key. The DeleteValue
						// call then throws, as it also does when the value is missing. The empty
						// catch ignores both cases, and the loop moves on to the next path.
						RegistryKey crnt = Registry.CurrentUser.OpenSubKey(cad + "\\FixedProfile\\General",true);
						try
						{
							crnt.DeleteValue(prod);
						}
						catch (Exception er)
						{
						}
					}
				}


			}
			catch (Exception er)
			{
				appendlog("Ln 659 " + er.Message + " " + er.StackTrace);
			}
			//Remove shortcut icons
			try
			{
				RemoveShortcuts();
			}
			catch (Exception er)
			{
				appendlog("remove shortcuts " + er.Message + " " + er.StackTrace);
			}


			Regfun regfun = new Regfun();
			try
			{
				//remove any trances in CAD progam key
				//remove LISP Directory
				//remove any trances in CAD progam registry for toolbars and menus

				foreach (string path in keylist)
				{
					// Both the CAD key cleanup and the uninstall step need a path and the install
					// directory. The menu removal below needs only the path.
					if (path != null && ixderodir != null)
					{
						regfun.doAutoCAD(path);
						regfun.doUnInstall(ixderodir.FullName, path);


					}

					//mnu groups
					if (path != null && selecteditems.Contains("Unload Menus from CAD application [Path must be selected]") && path.ToLower().Contains("progecad"))
					{
						//REMOVE TOOLBARS and MENU AS WELL

						//delete menu
						string regeditpath = path + "\\Profiles\\Default\\Menu";

						// Menus and toolbars are removed only when the user ticked the unload
						// option and the profile path names progeCAD. The check is
						// case-insensitive.
						using (RegistryKey regkey = Registry.CurrentUser.OpenSubKey(regeditpath, true))
						{
							if (regkey != null)
							{
								string[] subkeys = regkey.GetSubKeyNames();
								foreach (string str in subkeys)
								{
									// The menu group name depends on the version. For example,
									// "2.20.03" contains "2.20" and gives "ELD2" for IxdeRoEL,
									// while "2.18.05" and "4.23.01" match no test and give "ELD".
									// The table is written again for each subkey with the same
									// result, so it is always set before the comparison below.
									if ((GblVal.selectedVersion.Contains("2.18.01") || GblVal.selectedVersion.Contains("2.19.01") || GblVal.selectedVersion.Contains("2.19.02") || GblVal.selectedVersion.Contains("2.19.03") || GblVal.selectedVersion.Contains("2.20") || GblVal.selectedVersion.Contains("2.21") || GblVal.selectedVersion.Contains("3.21")) || GblVal.selectedVersion.Contains("3.22"))
									{
										GblVal.Menugroupname["IxdeRoBRANDLT"] = "BRANDLT2";
										GblVal.Menugroupname["IxdeRoEL"] = "ELD2";
									}
									else
									{
										GblVal.Menugroupname["IxdeRoBRANDLT"] = "BRANDLT";
										GblVal.Menugroupname["IxdeRoEL"] = "ELD";
									}

									// A menu subkey is removed only when its FileName equals the
									// product's menu group name exactly, ignoring case.
									if (regkey.OpenSubKey(str).GetValue("FileName") != null && regkey.OpenSubKey(str).GetValue("FileName").ToString().ToLower() == GblVal.Menugroupname[GblVal.filename].ToString().ToLower())
									{
										regkey.DeleteSubKeyTree(str);
									}
								}
							}
						}

						//delete toolbars
						regeditpath = path + "\\Profiles\\Default\\ToolBars";

						using (RegistryKey regkey = Registry.CurrentUser.OpenSubKey(regeditpath, true))
						{
							if (regkey != null)
							{
								string[] subkeys = regkey.GetSubKeyNames();
								foreach (string str in subkeys)
								{
									// Toolbars use a looser test than menus: the FileName only has
									// to contain the product caption.
									if (regkey.OpenSubKey(str).GetValue("FileName") != null && regkey.OpenSubKey(str).GetValue("FileName").ToString().ToLower().Contains(GblVal.Productcaption[GblVal.filename].ToString().ToLower()))
									{
										regkey.DeleteSubKeyTree(str);
									}
								}
							}
						}
					}
				}
			}
			catch (Exception er)
			{
			}
			try
			{
				//Remove files from the installed CAD product path
				switch (GblVal.filename.ToLower())
				{
					case "ixderobom":
						RemoveFilesFromCADproductPath_BOM();
						break;

					case "ixderovvs":
						RemoveFilesFromCADproductPath_VVS();
						break;

					case "ixderobrand":
						RemoveFilesFromCADproductPath_BRAND();
						break;

					case "ixderovvslt":
						RemoveFilesFromCADproductPath_VVS_LT();
						break;

					case "ixderoellt":
						RemoveFilesFromCADproductPath_EL_LT();
						break;

					case "ixderoel":
						RemoveFilesFromCADproductPath_EL();
						break;

					case "ixderobrandlt":
						RemoveFilesFromCADproductPath_BRAND_LT();
						break;
                    case "ixderotele":
                        RemoveFilesFromCADproductPath_TELE();
                        break;
                }
			}
			catch (Exception er)
			{
				appendlog("removed files from CAD app " + er.Message + " " + er.StackTrace);
			}
			// Blocks the calling thread for 2000 ms before DoWork returns.
			System.Threading.Thread.Sleep(2000);
		}

		/// <summary>
		/// Works depth-first: all child folders are handled before their parent, so each protected
		/// folder survives while its subfolders are removed. For example, in a tree "IxdeRo
		/// EL\Data\Sub", Sub and then Data are deleted, and "IxdeRo EL" stays with its own files.
		/// </summary>
		public static void RecursiveDelete(DirectoryInfo baseDir)
		{
			// A missing folder is ignored, so calling this on a folder that is already gone does
			// nothing.
			if (!baseDir.Exists) return;

			foreach (var childDir in baseDir.GetDirectories())
			{
				RecursiveDelete(childDir);
			}
			//don't delete the product's own root folders
			if (baseDir.Name.ToLower() != "ixdero el ver4" && baseDir.Name.ToLower() != "ixdero el") baseDir.Delete(true);
		}  

		/// <summary>
		/// Deletes the BOM product's files from GblVal.InstalledCurrentCADProductPath. Files that
		/// don't exist are skipped. A delete that fails throws to DoWork, which logs the error and
		/// skips the remaining files.
		/// </summary>
		private void RemoveFilesFromCADproductPath_BOM()
		{           
			string[] files = {"IxdeRoBOMUI.dll.config", GblVal.filename + ".chm", "help\\" + GblVal.filename + ".chm", GblVal.filename + ".mnc", GblVal.filename + ".mns", GblVal.filename + ".mnr", GblVal.filename + ".cui", GblVal.filename + ".cuix", "gfoidl.DataGridView.dll", "WindowsExplorer.dll", "IxdeRoRegisterBOM.exe", "dbomiutility.dll", "IxdeRoRegister.exe"};
			List<string> newfiles = new List<string>();
			foreach (string str in files)
			{
				{
					// Three library names are kept on disk when the installed CAD product matches
					// (progeCAD for the IntelliCAD interop, ZWCAD for the other two). None of the
					// names in the BOM list equals any of the three, so every entry passes
					// through.
					if (str.ToLower() == "interop.intellicad.dll")
					{
						if (!GblVal.InstalledProductName.ToLower().Contains("progecad"))
						{
							newfiles.Add(str);
						}
					}
					else if (str.ToLower() == "interop.zwcad.dll")
					{
						if (!GblVal.InstalledProductName.ToLower().Contains("zwcad"))
						{
							newfiles.Add(str);
						}
					}
					else if (str.ToLower() == "managedwrapper.dll")
					{
						if (!GblVal.InstalledProductName.ToLower().Contains("zwcad"))
						{
							newfiles.Add(str);
						}
					}
					else
					{
						newfiles.Add(str);
					}
				}
			}
			files = newfiles.ToArray();

			foreach (string str in files)
			{
				// Entries such as "help\<filename>.chm" resolve to a subfolder of the CAD product
				// folder.
				FileInfo fileinfo = new FileInfo(GblVal.InstalledCurrentCADProductPath + "\\" + str);
				if (fileinfo.Exists)
				{
					fileinfo.Delete();
				}
			}
		}  

		/// <summary>
		/// Searches every CAD folder found by getCADprogramPaths, not just the current one. It
		/// returns "True" if at least one file was deleted, "False" if none was, and "error" after
		/// logging an exception. Any failure stops the whole search.
		/// </summary>
		private string RemoveFilesFromCADproductPath_BOMm()
		{
			bool fileremoved = false;
			try { 
				string[] files = { "IxdeRoBOMUI.dll.config", GblVal.filename + ".chm", "help\\" + GblVal.filename + ".chm", GblVal.filename + ".mnc", GblVal.filename + ".mns", GblVal.filename + ".mnr", GblVal.filename + ".cui", GblVal.filename + ".cuix", "gfoidl.DataGridView.dll", "WindowsExplorer.dll", "IxdeRoRegisterBOM.exe", "dbomiutility.dll", "IxdeRoRegister.exe", "IxdeRoBOM.ico"};

				object[] objCADpaths = getCADprogramPaths();
				// Index 0 holds the second element (entry[1]) of each registry result, which is
				// used as the folder to search. Index 1 holds entry[0] and is not read here.
				string[] paths = (string[])objCADpaths[0];
				string[] CADproducts_temp = (string[])objCADpaths[1];

				foreach (string str in files)
				{
					foreach (string regpth in paths)
					{
						FileInfo fileinfo = new FileInfo(regpth + "\\" + str);
						if (fileinfo.Exists)
						{
							fileinfo.Delete();
							fileremoved = true;
						}
					}
				}
			}
			catch (Exception er)
			{
				appendlog("remove files from CAD path BOM " + er.Message + " " + er.StackTrace);
				return "error";
			}
			return fileremoved.ToString();
		}
			 
		/// <summary>
		/// Queries a fixed list of AutoCAD, progeCAD and BricsCAD registry paths through
		/// Regfun.doAutoCADReturn and collects what it finds into two parallel arrays. Element i of
		/// each array comes from the same result entry.
		/// </summary>
		private Object[] getCADprogramPaths()
		{
			string[] paths = new String[]{"SOFTWARE\\Autodesk\\AutoCAD\\R18.2", "SOFTWARE\\Autodesk\\AutoCAD\\R19.0", "SOFTWARE\\Autodesk\\AutoCAD\\R19.1", "SOFTWARE\\Autodesk\\AutoCAD\\R20.0", "SOFTWARE\\Autodesk\\AutoCAD\\R20.1", "SOFTWARE\\Autodesk\\AutoCAD\\R21.0", "SOFTWARE\\Autodesk\\AutoCAD\\R22.0", "SOFTWARE\\Autodesk\\AutoCAD\\R23.0", "SOFTWARE\\Autodesk\\AutoCAD\\R23.1", "SOFTWARE\\Autodesk\\AutoCAD\\R24.0", "SOFTWARE\\Autodesk\\AutoCAD\\R24.1", "SOFTWARE\\Autodesk\\AutoCAD\\R24.2", "SOFTWARE\\Autodesk\\AutoCAD\\R24.3",
			//ProgeCAD 2016-2021	 
			 "SOFTWARE\\Wow6432Node\\ProgeCAD\\progeCAD\\R13", "SOFTWARE\\Wow6432Node\\ProgeCAD\\progeCAD\\R14", "SOFTWARE\\Wow6432Node\\ProgeCAD\\progeCAD\\R15", "SOFTWARE\\Wow6432Node\\ProgeCAD\\progeCAD\\R16", "SOFTWARE\\Wow6432Node\\PSOFT\\progeCAD x86\\R18", "SOFTWARE\\Wow6432Node\\PSOFT\\progeCAD x86\\R19", "SOFTWARE\\Wow6432Node\\PSOFT\\progeCAD x86\\R20", "SOFTWARE\\Wow6432Node\\PSOFT\\progeCAD x86\\R21",
			//2015 Progecad IntelliCAD 64bit Professional    
			"SOFTWARE\\ProgeCAD\\progeCAD\\R13", "SOFTWARE\\ProgeCAD\\progeCAD\\R14", "SOFTWARE\\ProgeCAD\\progeCAD\\R15", "SOFTWARE\\ProgeCAD\\progeCAD\\R16", "SOFTWARE\\PSOFT\\progeCAD x64\\R18", "SOFTWARE\\PSOFT\\progeCAD x86\\R18", "SOFTWARE\\PSOFT\\progeCAD x64\\R19", "SOFTWARE\\PSOFT\\progeCAD x64\\R20", "SOFTWARE\\PSOFT\\progeCAD x64\\R21", "SOFTWARE\\PSOFT\\progeCAD x64\\R22", "SOFTWARE\\PSOFT\\progeCAD x64\\R24", "SOFTWARE\\PSOFT\\progeCAD x64\\R22", "SOFTWARE\\PSOFT\\progeCAD x86\\R19", "SOFTWARE\\PSOFT\\progeCAD x86\\R20", "SOFTWARE\\PSOFT\\progeCAD x86\\R21", 
			 //BricsCAD V16-V24
			 "Software\\Bricsys\\BricsCAD\\v16x64", "Software\\Bricsys\\BricsCAD\\v16x86", "Software\\Bricsys\\BricsCAD\\v16", "Software\\Wow6432Node\\Bricsys\\BricsCAD\\v16x64", "Software\\Wow6432Node\\Bricsys\\BricsCAD\\v16x86", "Software\\Wow6432Node\\Bricsys\\BricsCAD\\v16", "Software\\Bricsys\\BricsCAD\\v17x64", "Software\\Bricsys\\BricsCAD\\v17x86", "Software\\Bricsys\\BricsCAD\\v17", "Software\\Wow6432Node\\Bricsys\\BricsCAD\\v17x64", "Software\\Wow6432Node\\Bricsys\\BricsCAD\\v17x86", "Software\\Wow6432Node\\Bricsys\\BricsCAD\\v17", "Software\\Bricsys\\BricsCAD\\v18x64", "Software\\Bricsys\\BricsCAD\\v18x86", "Software\\Bricsys\\BricsCAD\\v18", "Software\\Wow6432Node\\Bricsys\\BricsCAD\\v18x64", "Software\\Wow6432Node\\Bricsys\\BricsCAD\\v18x86", "Software\\Wow6432Node\\Bricsys\\BricsCAD\\v18", "Software\\Bricsys\\BricsCAD\\v19x64", "Software\\Bricsys\\BricsCAD\\v19x86", "Software\\Bricsys\\BricsCAD\\v19", "Software\\Wow6432Node\\Bricsys\\BricsCAD\\v19x64", "Software\\Wow6432Node\\Bricsys\\BricsCAD\\v19x86", "Software\\Wow6432Node\\Bricsys\\BricsCAD\\v19", "Software\\Bricsys\\BricsCAD\\v20x64", "Software\\Bricsys\\BricsCAD\\v20x86", "Software\\Bricsys\\BricsCAD\\v20", "Software\\Wow6432Node\\Bricsys\\BricsCAD\\v20x64", "Software\\Wow6432Node\\Bricsys\\BricsCAD\\v20x86", "Software\\Wow6432Node\\Bricsys\\BricsCAD\\v20", "Software\\Bricsys\\BricsCAD\\v21x64", "Software\\Bricsys\\BricsCAD\\v21x86", "Software\\Bricsys\\BricsCAD\\v21", "Software\\Wow6432Node\\Bricsys\\BricsCAD\\v21x64", "Software\\Wow6432Node\\Bricsys\\BricsCAD\\v21x86", "Software\\Wow6432Node\\Bricsys\\BricsCAD\\v21", "Software\\Bricsys\\BricsCAD\\v22x64", "Software\\Bricsys\\BricsCAD\\v22x86", "Software\\Bricsys\\BricsCAD\\v22", "Software\\Wow6432Node\\Bricsys\\BricsCAD\\v22x64", "Software\\Wow6432Node\\Bricsys\\BricsCAD\\v22x86", "Software\\Wow6432Node\\Bricsys\\BricsCAD\\v22","Software\\Bricsys\\BricsCAD\\v23x64", "Software\\Bricsys\\BricsCAD\\v23x86", "Software\\Bricsys\\BricsCAD\\v23", "Software\\Wow6432Node\\Bricsys\\BricsCAD\\v23x64", "Software\\Wow6432Node\\Bricsys\\BricsCAD\\v23x86", "Software\\Wow6432Node\\Bricsys\\BricsCAD\\v23", "Software\\Bricsys\\BricsCAD\\v24x64", "Software\\Bricsys\\BricsCAD\\v24x86", "Software\\Bricsys\\BricsCAD\\v24", "Software\\Wow6432Node\\Bricsys\\BricsCAD\\v24x64", "Software\\Wow6432Node\\Bricsys\\BricsCAD\\v24x86", "Software\\Wow6432Node\\Bricsys\\BricsCAD\\v24"


            };

			// Any product whose filename contains "lt" in any case, such as "IxdeRoELLT", is
			// searched only under the AutoCAD LT keys. The full list above is then discarded.
			if (GblVal.filename.ToLower().Contains("lt"))
			{
				//paths for different "lt" selections
				paths = new string[] { 
				"SOFTWARE\\Autodesk\\AutoCAD LT\\R18",
				"SOFTWARE\\Autodesk\\AutoCAD LT\\R20", 
				"SOFTWARE\\Autodesk\\AutoCAD LT\\R21", 
				"SOFTWARE\\Autodesk\\AutoCAD LT\\R22",
				"SOFTWARE\\Autodesk\\AutoCAD LT\\R23",
				"SOFTWARE\\Autodesk\\AutoCAD LT\\R24"
			};
			}
			Regfun regfun = new Regfun();
			List<string> CADproducts = new List<string>();
			List<string> CADproducts_temp = new List<string>();

			foreach (string str in paths)
			{
				ArrayList arr = new ArrayList();

				regfun.doAutoCADReturn(str, ref arr);
				// Each element that doAutoCADReturn places in arr is cast to string[]. An element
				// of any other type throws InvalidCastException.
				foreach (string[] entry in arr)
				{
					CADproducts.Add(entry[1]);//Path after PSOFT\progeCAD x64\R21" on to allow searching
					CADproducts_temp.Add(entry[0]);//temp
				}
			}

			return new Object[] { CADproducts.ToArray(), CADproducts_temp.ToArray() };
		} 

		/// <summary>
		/// Works like the BOM variant but with the BRAND file list. It deletes from
		/// GblVal.InstalledCurrentCADProductPath, skips missing files, and lets a failing delete
		/// throw to DoWork.
		/// </summary>
		private void RemoveFilesFromCADproductPath_BRAND()
		{
			string[] files = {"brandui.exe.config", GblVal.filename + ".chm", "help\\" + GblVal.filename + ".chm", "RoundButton.dll", "iutility.dll", "ManagedWrapper.dll", GblVal.filename + ".mnc", GblVal.filename + ".mns", GblVal.filename + ".mnr", GblVal.filename + ".cui", GblVal.filename + ".cuix", "IxdeRoLicTransfer.exe", "brandui.dll", "startup.scr", "startupnomnuload.scr","brandui0.dll","brandui.exe","IxdeRoRegisterBRAND.exe","IxdeRoBRANDLT.mnu","IxdeRoBRANDLT.mnr","IxdeRoBRANDLT.cuix","IxdeRo_BRAND_manual.pdf","IxdeRo_BRAND_LT_manual.pdf","IxdeRoBRAND32.zrx", "Interop.ZWCAD.dll", "BManagedWrapper.dll", "IxdeRoBRAND32.brx", "IxdeRoBRAND64.brx", "IxdeRoBRANDCsBrxMgd.dll", "IxdeRoRegister.exe", "IxdeRoBRAND.ico"};
			List<string> newfiles = new List<string>();
			foreach (string str in files)
			{
				{
					if (str.ToLower() == "interop.intellicad.dll")
					{
						if (!GblVal.InstalledProductName.ToLower().Contains("progecad"))
						{
							newfiles.Add(str);
						}
					}
					else if (str.ToLower() == "interop.zwcad.dll")
					{
						if (!GblVal.InstalledProductName.ToLower().Contains("zwcad"))
						{
							newfiles.Add(str);
						}
					}
					else if (str.ToLower() == "managedwrapper.dll")
					{
						if (!GblVal.InstalledProductName.ToLower().Contains("zwcad"))
						{
							newfiles.Add(str);
						}
					}
					else
					{
						newfiles.Add(str);
					}
				}
			}
			files = newfiles.ToArray();

			foreach (string str in files)
			{
				FileInfo fileinfo = new FileInfo(GblVal.InstalledCurrentCADProductPath + "\\" + str);
				if (fileinfo.Exists)
				{
					fileinfo.Delete();
				}
			}
		} 
	}
}
