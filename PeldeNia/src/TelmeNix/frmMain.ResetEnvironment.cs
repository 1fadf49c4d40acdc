/*
 * Clears a CAD startup setting and per-user registry values for the selected product.
 * btnResetEnv_Click walks a fixed list of AutoCAD, progeCAD and BricsCAD registry roots, or
 * AutoCAD LT roots instead, and has Regfun collect the profile entries under each root. For each
 * entry it opens the matching key under HKEY_CURRENT_USER and deletes the value whose name comes
 * from GblVal.Registryvariable, then reduces the outcomes to "true", "false" or "error".
 * RemoveHKUserSoftware deletes values directly under HKCU\Software whose names start with the
 * product caption. Both methods use GblVal.filename as the key into the GblVal hashtables, so it
 * must be set before either is called.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.Collections;
using ELdirektUI;
using Microsoft.Win32;
using PeldeNia;
using System.Collections.Generic;

namespace TelmeNix
{
    public partial class frmMain : Form
    {

        /// <summary>
        /// Outcome rules: "true" if at least one delete succeeded, otherwise "false", and "error"
        /// if the lookup or opening a key throws. For example, two profiles where one delete works
        /// and one value is absent give {"True", "false"}, so the result is "true".
        /// </summary>
        private string btnResetEnv_Click()
        {
            // Set to true only just before it is added to the list, so every entry it adds is
            // "True".
            Boolean b = false;


            // Holds one entry for each key that opened: "True" when the delete worked, "error"
            // when the value name was seen but the delete threw, and "false" when it was not seen.
            System.Collections.ArrayList _arrprod = new ArrayList();
            try
            {
                // A missing filename key makes the Hashtable indexer return null, and ToString
                // then throws. The outer catch turns that into "error".
                string AlternativeVarName = GblVal.Registryvariable[GblVal.filename].ToString();

                // List Registry Key to be cleaned up
                String[] NetloadList ={"SOFTWARE\\Autodesk\\AutoCAD\\R18.2", "SOFTWARE\\Autodesk\\AutoCAD\\R19.0", "SOFTWARE\\Autodesk\\AutoCAD\\R19.1", "SOFTWARE\\Autodesk\\AutoCAD\\R20.0", "SOFTWARE\\Autodesk\\AutoCAD\\R20.1", "SOFTWARE\\Autodesk\\AutoCAD\\R21.0","SOFTWARE\\Autodesk\\AutoCAD\\R22.0",
"SOFTWARE\\Wow6432Node\\ProgeCAD\\progeCAD\\R13","SOFTWARE\\Wow6432Node\\ProgeCAD\\progeCAD\\R14", "SOFTWARE\\Wow6432Node\\ProgeCAD\\progeCAD\\R15","SOFTWARE\\Wow6432Node\\ProgeCAD\\progeCAD\\R16","SOFTWARE\\Wow6432Node\\PSOFT\\progeCAD x86\\R18","SOFTWARE\\Wow6432Node\\PSOFT\\progeCAD x86\\R19","SOFTWARE\\Wow6432Node\\PSOFT\\progeCAD x86\\R20","SOFTWARE\\Wow6432Node\\PSOFT\\progeCAD x86\\R21","SOFTWARE\\ProgeCAD\\progeCAD\\R13", "SOFTWARE\\ProgeCAD\\progeCAD\\R14", "SOFTWARE\\ProgeCAD\\progeCAD\\R15","SOFTWARE\\ProgeCAD\\progeCAD\\R16","SOFTWARE\\PSOFT\\progeCAD x64\\R18","SOFTWARE\\PSOFT\\progeCAD x86\\R18","SOFTWARE\\PSOFT\\progeCAD x64\\R19","SOFTWARE\\PSOFT\\progeCAD x86\\R19","SOFTWARE\\PSOFT\\progeCAD x64\\R20","SOFTWARE\\PSOFT\\progeCAD x86\\R20","SOFTWARE\\PSOFT\\progeCAD x64\\R20","SOFTWARE\\PSOFT\\progeCAD x86\\R20","SOFTWARE\\PSOFT\\progeCAD x64\\R21","SOFTWARE\\PSOFT\\progeCAD x86\\R21","SOFTWARE\\PSOFT\\progeCAD x64\\R22","SOFTWARE\\PSOFT\\progeCAD x86\\R22",
"Software\\Bricsys\\BricsCAD\\v16x64","Software\\Bricsys\\BricsCAD\\v16x86","Software\\Bricsys\\BricsCAD\\v16","Software\\Wow6432Node\\Bricsys\\BricsCAD\\v16x64","Software\\Wow6432Node\\Bricsys\\BricsCAD\\v16x86","Software\\Wow6432Node\\Bricsys\\BricsCAD\\v16","Software\\Bricsys\\BricsCAD\\v17x64","Software\\Bricsys\\BricsCAD\\v17x86","Software\\Bricsys\\BricsCAD\\v17","Software\\Wow6432Node\\Bricsys\\BricsCAD\\v17x64","Software\\Wow6432Node\\Bricsys\\BricsCAD\\v17x86","Software\\Wow6432Node\\Bricsys\\BricsCAD\\v17",
"Software\\Bricsys\\BricsCAD\\v18x64","Software\\Bricsys\\BricsCAD\\v18x86","Software\\Bricsys\\BricsCAD\\v18","Software\\Wow6432Node\\Bricsys\\BricsCAD\\v18x64","Software\\Wow6432Node\\Bricsys\\BricsCAD\\v18x86","Software\\Wow6432Node\\Bricsys\\BricsCAD\\v18","Software\\Bricsys\\BricsCAD\\v19x64","Software\\Bricsys\\BricsCAD\\v19x86","Software\\Bricsys\\BricsCAD\\v19","Software\\Wow6432Node\\Bricsys\\BricsCAD\\v19x64","Software\\Wow6432Node\\Bricsys\\BricsCAD\\v19x86","Software\\Wow6432Node\\Bricsys\\BricsCAD\\v19",
"Software\\Bricsys\\BricsCAD\\v20x64","Software\\Bricsys\\BricsCAD\\v20x86","Software\\Bricsys\\BricsCAD\\v20","Software\\Wow6432Node\\Bricsys\\BricsCAD\\v20x64","Software\\Wow6432Node\\Bricsys\\BricsCAD\\v20x86","Software\\Wow6432Node\\Bricsys\\BricsCAD\\v20","Software\\Bricsys\\BricsCAD\\v21x64","Software\\Bricsys\\BricsCAD\\v21x86","Software\\Bricsys\\BricsCAD\\v21","Software\\Wow6432Node\\Bricsys\\BricsCAD\\v21x64","Software\\Wow6432Node\\Bricsys\\BricsCAD\\v21x86","Software\\Wow6432Node\\Bricsys\\BricsCAD\\v21",
"Software\\Bricsys\\BricsCAD\\v22x64","Software\\Bricsys\\BricsCAD\\v22x86","Software\\Bricsys\\BricsCAD\\v22","Software\\Wow6432Node\\Bricsys\\BricsCAD\\v22x64","Software\\Wow6432Node\\Bricsys\\BricsCAD\\v22x86","Software\\Wow6432Node\\Bricsys\\BricsCAD\\v22","Software\\Bricsys\\BricsCAD\\v23x64","Software\\Bricsys\\BricsCAD\\v23x86","Software\\Bricsys\\BricsCAD\\v23","Software\\Wow6432Node\\Bricsys\\BricsCAD\\v23x64","Software\\Wow6432Node\\Bricsys\\BricsCAD\\v23x86","Software\\Wow6432Node\\Bricsys\\BricsCAD\\v23",
"Software\\Bricsys\\BricsCAD\\v24x64","Software\\Bricsys\\BricsCAD\\v24x86","Software\\Bricsys\\BricsCAD\\v24","Software\\Wow6432Node\\Bricsys\\BricsCAD\\v24x64","Software\\Wow6432Node\\Bricsys\\BricsCAD\\v24x86","Software\\Wow6432Node\\Bricsys\\BricsCAD\\v24"};


                // Case-insensitive test for "lt" anywhere in filename. When it matches, the LT
                // roots replace the whole list rather than being added to it.
                if (GblVal.filename.ToLower().Contains("lt"))
                {
                    NetloadList = new string[] { "SOFTWARE\\Autodesk\\AutoCAD LT\\R18", "SOFTWARE\\Autodesk\\AutoCAD LT\\R20", "SOFTWARE\\Autodesk\\AutoCAD LT\\R21", "SOFTWARE\\Autodesk\\AutoCAD LT\\R22", "SOFTWARE\\Autodesk\\AutoCAD LT\\R23", "SOFTWARE\\Autodesk\\AutoCAD LT\\R24" };
                }
                // One Regfun instance serves every root in the loop.
                Regfun _regfun = new Regfun();

                // Loop all certified and non certified values for cleanup
                foreach (string _product in NetloadList)
                {
                    // Each root gets a new list, so entries found under earlier roots are not
                    // processed again.
                    System.Collections.ArrayList _arrProducts = new ArrayList();

                    // Collect data in _arrProducts
                    _regfun.doAutoCADReturn(_product, ref _arrProducts);

                    // Each collected item must be a string[] with at least three elements. Index 2
                    // is read as a subkey path relative to HKEY_CURRENT_USER.
                    foreach (string[] _v in _arrProducts)
                    {
                        string AutoCADPath = _v[2];
                        if (AutoCADPath != null)
                        {
                            Boolean IsFound = false;
                            try
                            {

                                RegistryKey _rk = null;
                                // BricsCAD paths store the value under "Environment", and the
                                // others under "FixedProfile\General". The key is opened writable
                                // so that DeleteValue is allowed.
                                if (AutoCADPath.ToLower().Contains("bricscad"))
                                {
                                    _rk = Registry.CurrentUser.OpenSubKey(AutoCADPath + "\\Environment", true);
                                }
                                else
                                {
                                    _rk = Registry.CurrentUser.OpenSubKey(AutoCADPath + "\\FixedProfile\\General", true);
                                }
                                // A profile with no such subkey adds nothing to _arrprod.
                                if (_rk != null)
                                {
                                    // This scan only logs and sets IsFound and does not decide
                                    // whether to delete. Only the value name is lowercased, so a
                                    // match needs AlternativeVarName to be lowercase already.
                                    foreach (string _VallNames in _rk.GetValueNames())
                                    {
                                        // Find the variable


                                        if (_VallNames.ToLower() == AlternativeVarName)
                                        {
                                            appendlog("variable found " + _VallNames + " in " + _rk);
                                            IsFound = true;
                                        }

                                    }

                                    // Delte the variable
                                    try
                                    {
                                        // RegistryKey.DeleteValue(string) throws when the value
                                        // does not exist. An absent value therefore ends in the
                                        // catch below and records "false", while a found value
                                        // that cannot be deleted records "error".
                                        _rk.DeleteValue(AlternativeVarName);
                                        b = true;
                                        _arrprod.Add(b.ToString());
                                    }
                                    catch (Exception exss)
                                    {
                                        appendlog("btnResetEnv_Click Ln 3081" + exss.Message + " " + exss.StackTrace);
                                        _arrprod.Add((IsFound ? "error" : "false"));
                                    }

                                }
                            }
                            catch (Exception)
                            {
                                // A failure here returns at once, so the remaining profiles and
                                // roots are not processed.
                                return "error";
                            }
                        }
                    }

                }

            }
            catch (Exception ex)
            {
                appendlog("btnResetEnv_Click " + ex.Message + " " + ex.StackTrace);
                return "error";
            }



            // bool.ToString gives "True", so that spelling is the one the entries actually
            // contain.
            return ((_arrprod.Contains("true") || _arrprod.Contains("True")) ? "true" : "false");
        }

        // Reset Environment automatic

        private void radioAutomatic_CheckedChanged(object sender, EventArgs e)
        {
            // Runs only when the button becomes checked. The flag is cleared before
            // Form1_Load_Auto runs, so it sees the automatic mode.
            if (!radioAutomatic.Checked) return;
            GblVal.IsManualProcess = false;
            Form1_Load_Auto();
        }



        #region Unload
        private void btnUnloadMenu_Click(object sender, EventArgs e)
        {
        }

        #endregion


        #region Remove from Hkey user. Software.

        /// <summary>
        /// Only value names directly under HKCU\Software are examined, not subkeys. The result is "
        /// removed" even when nothing matched, " not found" when the key cannot be opened, and "
        /// error" plus the exception text on failure.
        /// </summary>
        private string RemoveHKUserSoftware()
        {
            try
            {
                string rkeycu = "Software";
                using (RegistryKey _rk = Registry.CurrentUser.OpenSubKey(rkeycu, true))
                {
                    if (_rk == null)
                    {
                        return " not found";
                    }

                    string[] _valuenames = _rk.GetValueNames();
                    foreach (string _v in _valuenames)
                    {
                        // The prefix is the product caption, lowercased, with "1.0.0" removed. For
                        // example, a caption "Abc1.0.0" gives "abc", so values named "Abc" and
                        // "AbcLT" both pass this test.
                        if (_v.ToLower().StartsWith(GblVal.Productcaption[GblVal.filename].ToString().ToLower().Replace("1.0.0", string.Empty)))
                        {
                            {
                                // A matching value without "LT" is always deleted. One containing
                                // "LT" is deleted only when filename also contains "LT". Both
                                // checks here are case-sensitive, unlike the lowercase prefix
                                // test.
                                if ((GblVal.filename.Contains("LT") && _v.Contains("LT")))
                                {
                                    _rk.DeleteValue(_v);
                                }
                                else if (!_v.Contains("LT"))
                                {
                                    _rk.DeleteValue(_v);
                                }
                            }
                        }
                    }
                    return " removed";
                }
            }
            catch (Exception ex)
            {
                return " error " + ex.Message + " " + ex.StackTrace;
            }
        }
        #endregion





        private void label11_Click(object sender, EventArgs e)
        {

        }



        /// <summary>
        /// A result record carrying a success flag, a reason text and a product name.
        /// </summary>
        private class RemoveFromControlPanel
        {
            public bool success
            { get; set; }
            public string reason { get; set;
            
            }
            public string product { get; set; }
        }


        /// <summary>
        /// A success flag with a reason text.
        /// </summary>
        private class RemoveLicenseResult
        {
            public bool success
            { get; set; }
            public string reason { get; set; }
        }

        /// <summary>
        /// Same shape as RemoveLicenseResult: a success flag and a reason text.
        /// </summary>
        private class RemoveFileResult
        {
            public bool success
            { get; set; }

            public string reason { get; set; }
        }
    }


}
