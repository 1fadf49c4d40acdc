/*
 * Wraps native exports of several CAD host modules and the IntelliCAD COM automation object behind
 * static methods. Each Invoke method picks one P/Invoke declaration at call time. The choice rests
 * on GblVal.Is64BitOperatingSystem, on GblVal.acadexe, or, for sds_getenv and sds_setenv, on
 * substrings of the key read from IxdeRoEL.in. The COM methods find the host's Application object
 * in the running object table through ConnectToComHost, matching the current process id. They then
 * read or change the active document or the file-path preferences, and several of them release the
 * wrappers through UnLoadIxdeRoTELE, which also forces a garbage collection. P/Invoke binds a
 * module only on the first call, so a module that is missing fails only when its branch is taken.
 */
using IntelliCAD;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;
using Microsoft.VisualBasic;
using System.IO;
using System.Security;

namespace iutility
{
    /// <summary>
    /// All members are static, and the class keeps no state of its own. Every module choice reads
    /// GblVal or the IxdeRoEL.in file fresh on each call.
    /// </summary>
    public class DLLWraper
    {

        // link to acad.exe function acedPutSym
        [System.Runtime.InteropServices.DllImport("acad.exe", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl,
            CharSet = System.Runtime.InteropServices.CharSet.Unicode, EntryPoint = "acedPutSym")]
        [SuppressUnmanagedCodeSecurity]
        private static extern int acedPutSym(string args, IntPtr result);

        // link to acad.exe function acedGetSym
        [System.Runtime.InteropServices.DllImport("acad.exe", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl,
            CharSet = System.Runtime.InteropServices.CharSet.Unicode, EntryPoint = "acedGetSym")]
        [SuppressUnmanagedCodeSecurity]
        private static extern int acedGetSym2012(string args, out IntPtr result);

        // link to accore.dll function acedGetSym
        [System.Runtime.InteropServices.DllImport("accore.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl,
            CharSet = System.Runtime.InteropServices.CharSet.Unicode, EntryPoint = "acedGetSym")]
        [SuppressUnmanagedCodeSecurity]
        private static extern int acedGetSym2013(string args, out IntPtr result);

        // link to acad.exe function acedPostCommand
        [System.Runtime.InteropServices.DllImport("acad.exe", EntryPoint = "?acedPostCommand@@YAHPB_W@Z", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl,
            CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        [SuppressUnmanagedCodeSecurity]
        private static extern int acedPostCommand2012(string strExpr);


        // link to accore.dll function acedPostCommand
        [System.Runtime.InteropServices.DllImport("accore.dll", EntryPoint = "?acedPostCommand@@YAHPB_W@Z", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl,
            CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        [SuppressUnmanagedCodeSecurity]
        private static extern int acedPostCommand2013(string strExpr);


        // link to acad.exe function acedPostCommand
        [System.Runtime.InteropServices.DllImport("acad.exe", EntryPoint = "?acedPostCommand@@YAHPEB_W@Z", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl,
            CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        [SuppressUnmanagedCodeSecurity]
        private static extern int acedPostCommand2012x64(string strExpr);


        // link to accore.dll function acedPostCommand
        [System.Runtime.InteropServices.DllImport("accore.dll", EntryPoint = "?acedPostCommand@@YAHPEB_W@Z", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl,
            CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        [SuppressUnmanagedCodeSecurity]
        private static extern int acedPostCommand2013x64(string strExpr);


        // link to IxdeRoEL32.dll function VVSSendCommand
        [System.Runtime.InteropServices.DllImport("IxdeRoEL32.dll", EntryPoint = "VVSSendCommand", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl,
            CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        [SuppressUnmanagedCodeSecurity]
        private static extern int sdsPostCommand();

        /// <summary>
        /// Imports VVSPostCommand from the 32-bit IxdeRoEL32.dll, which takes the command text as
        /// an argument, unlike the parameterless VVSSendCommand import above. The string is
        /// marshaled as ANSI, so characters outside the system code page may not arrive unchanged.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("IxdeRoEL32.dll", EntryPoint = "VVSPostCommand", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl,
            CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        [SuppressUnmanagedCodeSecurity]
        private static extern int sdsPostCommand2(string cmd);

        // link to acad.exe function acedGetEnv
        [System.Runtime.InteropServices.DllImport("acad.exe", EntryPoint = "acedGetEnv", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl,
            CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        [SuppressUnmanagedCodeSecurity]
        private static extern int acedGetEnv2012(string sym, StringBuilder var);

        // link to accore.dll function acedGetEnv
        [System.Runtime.InteropServices.DllImport("accore.dll", EntryPoint = "acedGetEnv", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl,
            CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        [SuppressUnmanagedCodeSecurity]
        private static extern int acedGetEnv2013(string sym, StringBuilder var);

        // link to icad.exe function sds_getenv
        [System.Runtime.InteropServices.DllImport("icad.exe", EntryPoint = "sds_getenv", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl,
            CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        [SuppressUnmanagedCodeSecurity]
        private static extern int sds_getenv2012(string sym, StringBuilder var);


        // link to icad.exe function sds_getenv
        [System.Runtime.InteropServices.DllImport("icad.exe", EntryPoint = "sds_getenv", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl,
            CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        [SuppressUnmanagedCodeSecurity]
        private static extern int sds_getenv2013(string sym, StringBuilder var);

        // link to pcad.exe function sds_getenv
        [System.Runtime.InteropServices.DllImport("pcad.exe", EntryPoint = "sds_getenv", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl,
            CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        [SuppressUnmanagedCodeSecurity]
        private static extern int sds_getenv2017(string sym, StringBuilder var);

        // link to IxdeRoEL32.arx GetVar function
        [System.Runtime.InteropServices.DllImport("IxdeRoEL32.arx", EntryPoint = "GetVar", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl,
            CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        [SuppressUnmanagedCodeSecurity]
        private static extern int acedGetVar(string sym, StringBuilder var);

        // link to IxdeRoEL64.arx GetVar function
        [System.Runtime.InteropServices.DllImport("IxdeRoEL64.arx", EntryPoint = "GetVar", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl,
            CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        [SuppressUnmanagedCodeSecurity]
        private static extern int acedGetVarx64(string sym, StringBuilder var);

        // link to IxdeRoEL32.dll GetVar function
        [System.Runtime.InteropServices.DllImport("IxdeRoEL32.dll", EntryPoint = "GetVar", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl,
            CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        [SuppressUnmanagedCodeSecurity]
        private static extern int sds_GetVar(string sym, StringBuilder var);

        // link to acad.exe function acedSetEnv
        [System.Runtime.InteropServices.DllImport("acad.exe", EntryPoint = "acedSetEnv", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl,
            CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        [SuppressUnmanagedCodeSecurity]
        private static extern int acedSetEnv2012(string var, string val);


        // link to accore.dll function acedSetEnv
        [System.Runtime.InteropServices.DllImport("accore.dll", EntryPoint = "acedSetEnv", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl,
            CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        [SuppressUnmanagedCodeSecurity]
        private static extern int acedSetEnv2013(string var, string val);

        // link to icad.exe function sds_setenv
        [System.Runtime.InteropServices.DllImport("icad.exe", EntryPoint = "sds_setenv", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl,
            CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        [SuppressUnmanagedCodeSecurity]
        private static extern int sds_setenv2012(string var, string val);

        // link to icad.exe function sds_setenv
        [System.Runtime.InteropServices.DllImport("icad.exe", EntryPoint = "sds_setenv", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl,
            CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        [SuppressUnmanagedCodeSecurity]
        private static extern int sds_setenv2013(string var, string val);


        // link to pcad.exe function sds_setenv
        [System.Runtime.InteropServices.DllImport("pcad.exe", EntryPoint = "sds_setenv", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl,
            CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        [SuppressUnmanagedCodeSecurity]
        private static extern int sds_setenv2017(string var, string val);

        // link to IxdeRoEL32.arx SetVar function
        [System.Runtime.InteropServices.DllImport("IxdeRoEL32.arx", EntryPoint = "SetVar", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl,
            CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        [SuppressUnmanagedCodeSecurity]
        private static extern int acedSetVar(string var, double val);

        // link to IxdeRoEL64.arx SetVar function
        [System.Runtime.InteropServices.DllImport("IxdeRoEL64.arx", EntryPoint = "SetVar", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl,
            CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        [SuppressUnmanagedCodeSecurity]
        private static extern int acedSetVarx64(string var, double val);

        // link to IxdeRoEL32.dll SetVar function
        [System.Runtime.InteropServices.DllImport("IxdeRoEL32.dll", EntryPoint = "SetVar", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl,
            CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        [SuppressUnmanagedCodeSecurity]
        private static extern int sds_SetVar(string var, double val);

        // link to IxdeRoEL32.dll SetTextStyle function
        [System.Runtime.InteropServices.DllImport("IxdeRoEL32.dll", EntryPoint = "SetTextStyle", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl,
            CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        [SuppressUnmanagedCodeSecurity]
        private static extern void sds_SetTextStyle(string sym, StringBuilder var);

        // link to IxdeRoEL32.arx SetTextStyle function
        [System.Runtime.InteropServices.DllImport("IxdeRoEL32.arx", EntryPoint = "SetTextStyle", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl,
            CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        [SuppressUnmanagedCodeSecurity]
        private static extern void ads_SetTextStyle(string sym, StringBuilder var);

        // link to IxdeRoEL64.arx SetTextStyle function
        [System.Runtime.InteropServices.DllImport("IxdeRoEL64.arx", EntryPoint = "SetTextStyle", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl,
            CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        [SuppressUnmanagedCodeSecurity]
        private static extern void ads_SetTextStylex64(string sym, StringBuilder var);

        // link to IxdeRoEL64.dll function VVSSendCommand
        [System.Runtime.InteropServices.DllImport("IxdeRoEL64.dll", EntryPoint = "VVSSendCommand", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl,
            CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        [SuppressUnmanagedCodeSecurity]
        private static extern int sdsPostCommandx64();

        /// <summary>
        /// The 64-bit counterpart of the VVSPostCommand import, taken from IxdeRoEL64.dll with the
        /// same ANSI marshaling of the command text.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("IxdeRoEL64.dll", EntryPoint = "VVSPostCommand", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl,
            CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        [SuppressUnmanagedCodeSecurity]
        private static extern int sdsPostCommand2x64(string cmd);

        // link to IxdeRoEL64.dll GetVar function
        [System.Runtime.InteropServices.DllImport("IxdeRoEL64.dll", EntryPoint = "GetVar", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl,
            CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        [SuppressUnmanagedCodeSecurity]
        private static extern int sds_GetVarx64(string sym, StringBuilder var);

        // link to IxdeRoEL64.dll SetVar function
        [System.Runtime.InteropServices.DllImport("IxdeRoEL64.dll", EntryPoint = "SetVar", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl,
            CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        [SuppressUnmanagedCodeSecurity]
        private static extern int sds_SetVarx64(string var, double val);

        // link to IxdeRoEL64.dll SetTextStyle function
        [System.Runtime.InteropServices.DllImport("IxdeRoEL64.dll", EntryPoint = "SetTextStyle", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl,
            CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        [SuppressUnmanagedCodeSecurity]
        private static extern void sds_SetTextStylex64(string sym, StringBuilder var);


        /// <summary>
        /// Picks one of four acedPostCommand imports. The 64-bit flag selects the declarations
        /// whose entry-point names carry the extra character, and GblVal.acadexe selects the
        /// module. The native return value is discarded, so callers get no signal when posting
        /// fails.
        /// </summary>
        public static void InvokeacedPostCommand(string p)
        {
            // The flag has to match the bitness of the host process. A mismatched module or entry
            // point fails at the first call with a load or entry-point exception.
            if (GblVal.Is64BitOperatingSystem)
            {
                // The test is an exact string comparison: only "2012" chooses acad.exe, and any
                // other value, null included, falls to accore.dll.
                if (GblVal.acadexe == "2012") acedPostCommand2012x64(p);
                else
                    acedPostCommand2013x64(p);
            }
            else
            {
                // This branch applies the same "2012" test as the 64-bit branch, but against the
                // 32-bit entry-point names.
                if (GblVal.acadexe == "2012") acedPostCommand2012(p); else
                    acedPostCommand2013(p);
            }

        }

        public static void InvokesdsPostCommand()
        {
            // The 64-bit flag picks the IxdeRoEL64 module and otherwise the 32-bit one. The flag
            // must match the host process or the DLL fails to load.
            if (GblVal.Is64BitOperatingSystem)
            {
                sdsPostCommandx64();
            }
            else
            {
                sdsPostCommand();
            }

        }

        /// <summary>
        /// Sends cmd through the VVSPostCommand export of the IxdeRoEL module that matches the
        /// bitness flag. The integer result is dropped.
        /// </summary>
        public static void InvokesdsPostCommand2(string cmd)
        {
            if (GblVal.Is64BitOperatingSystem)
            {
                sdsPostCommand2x64(cmd);
            }
            else
            {
                sdsPostCommand2(cmd);
            }

        }

        /// <summary>
        /// Only GblVal.acadexe decides here, because both acedGetEnv imports share one entry-point
        /// name on either bitness. The native code writes into sb's buffer, so the caller must give
        /// it enough capacity first; the callers in this file use 1024.
        /// </summary>
        public static void InvokeacedGetEnv(string cenvariable, StringBuilder sb)
        {
            if (GblVal.acadexe == "2012") acedGetEnv2012(cenvariable, sb); else
                acedGetEnv2013(cenvariable, sb);
        }

        /// <summary>
        /// Reads a variable through the GetVar export of the IxdeRoEL .arx module that matches the
        /// bitness flag. The value comes back as ANSI text in sb, which must be pre-sized.
        /// </summary>
        public static void InvokeacedGetVar(string p, StringBuilder sb)
        {
            if (GblVal.Is64BitOperatingSystem)
            {
                acedGetVarx64(p, sb);
            }
            else
            {
                acedGetVar(p, sb);
            }

        }

        /// <summary>
        /// Does the same as InvokeacedGetVar, but through the GetVar export of the IxdeRoEL .dll
        /// modules rather than the .arx ones.
        /// </summary>
        public static void Invokesds_GetVar(string p, StringBuilder sb)
        {
            if (GblVal.Is64BitOperatingSystem)
            {
                sds_GetVarx64(p, sb);
            }
            else
            {
                sds_GetVar(p, sb);
            }

        }

        /// <summary>
        /// Makes a three-way choice. "2012" selects the ANSI sds_getenv in icad.exe. Otherwise, a
        /// key from GetACRegistryKey that contains any listed substring selects the Unicode import
        /// in pcad.exe, and all other keys use the Unicode import in icad.exe. Every Contains test
        /// calls GetACRegistryKey again, so IxdeRoEL.in can be opened up to seven times per call.
        /// For example, a key "R22" lowercases to "r22" and goes to pcad.exe, and since this is
        /// substring matching, "xr190" would match too.
        /// </summary>
        public static void Invokesds_getenv(string p, StringBuilder sbST)
        {
            if (GblVal.acadexe == "2012") sds_getenv2012(p, sbST);
            else
                if (GetACRegistryKey().ToLower().Contains("r17") ||
                    GetACRegistryKey().ToLower().Contains("r18") ||
                    GetACRegistryKey().ToLower().Contains("r19") ||
                    GetACRegistryKey().ToLower().Contains("r20") ||
                    GetACRegistryKey().ToLower().Contains("r21") ||
                    GetACRegistryKey().ToLower().Contains("r22") ||
                    GetACRegistryKey().ToLower().Contains("r24"))
                sds_getenv2017(p, sbST);
            else
                sds_getenv2013(p, sbST);

        }

        /// <summary>
        /// Uses the same module choice as InvokeacedGetEnv: exactly "2012" picks acad.exe and
        /// anything else picks accore.dll.
        /// </summary>
        public static void InvokeacedSetEnv(string cenvariable, string value)
        {
            if (GblVal.acadexe == "2012") acedSetEnv2012(cenvariable, value); else
                acedSetEnv2013(cenvariable, value);
        }

        /// <summary>
        /// Mirrors the three-way choice in Invokesds_getenv, so a value written here goes to the
        /// same module that Invokesds_getenv reads from. On the non-"2012" path, a missing or
        /// unreadable IxdeRoEL.in makes GetACRegistryKey throw before any native call.
        /// </summary>
        public static void Invokesds_setenv(string cenvariable, string value)
        {
            if (GblVal.acadexe == "2012") sds_setenv2012(cenvariable, value); else
                if (GetACRegistryKey().ToLower().Contains("r17") ||
                    GetACRegistryKey().ToLower().Contains("r18") ||
                    GetACRegistryKey().ToLower().Contains("r19") ||
                    GetACRegistryKey().ToLower().Contains("r20") ||
                    GetACRegistryKey().ToLower().Contains("r21") ||
                    GetACRegistryKey().ToLower().Contains("r22") ||
                    GetACRegistryKey().ToLower().Contains("r24"))
            {
                sds_setenv2017(cenvariable, value);
            }
            else
                sds_setenv2013(cenvariable, value);
        }

        /// <summary>
        /// SetVar takes a double, so only numeric variables can be set this way. The .arx module is
        /// chosen by the bitness flag, and the native result is discarded.
        /// </summary>
        public static void InvokeacedSetVar(string p, double p_2)
        {
            if (GblVal.Is64BitOperatingSystem)
            {
                acedSetVarx64(p, p_2);
            }
            else
            {
                acedSetVar(p, p_2);
            }

        }

        /// <summary>
        /// Does the same as InvokeacedSetVar, but through the SetVar export of the IxdeRoEL .dll
        /// modules.
        /// </summary>
        public static void Invokesds_SetVar(string p, double p_2)
        {
            if (GblVal.Is64BitOperatingSystem)
            {
                sds_SetVarx64(p, p_2);
            }
            else
            {
                sds_SetVar(p, p_2);
            }

        }


        /// <summary>
        /// Forwards to the void SetTextStyle export of the IxdeRoEL .arx module for the current
        /// bitness. sb is passed as a writable buffer, so it needs enough capacity for anything the
        /// native side writes back.
        /// </summary>
        public static void Invokeads_SetTextStyle(string p, StringBuilder sb)
        {
            if (GblVal.Is64BitOperatingSystem)
            {
                ads_SetTextStylex64(p, sb);
            }
            else
            {
                ads_SetTextStyle(p, sb);
            }

        }

        /// <summary>
        /// Does the same as Invokeads_SetTextStyle, but through the IxdeRoEL .dll modules.
        /// </summary>
        public static void Invokesds_SetTextStyle(string p, StringBuilder sb)
        {
            if (GblVal.Is64BitOperatingSystem)
            {
                sds_SetTextStylex64(p, sb);
            }
            else
            {
                sds_SetTextStyle(p, sb);
            }

        }

        /// <summary>
        /// Returns the text after the last '$' on the first line of IxdeRoEL.in in GblVal.AppPath,
        /// trimmed first. The return inside the loop means no later lines are ever read. An empty
        /// file gives an empty string. A missing file makes the StreamReader constructor throw, and
        /// that throw happens outside the try, so it reaches the caller.
        /// </summary>
        public static string GetACRegistryKey()
        {
            // The path is built by plain concatenation with a backslash, so AppPath is expected to
            // have no trailing separator of its own.
            using (StreamReader sr = new StreamReader(GblVal.AppPath + @"\IxdeRoEL.in"))
            {
                string line;
                while ((line = sr.ReadLine()) != null)
                {
                    try
                    {
                        // For example, "abc$def$R19 " trims to "abc$def$R19" and yields "R19". A
                        // line with no '$' yields the whole trimmed line, because Split then
                        // returns one element.
                        return line.Trim().Split('$').Last();
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("Error : " + ex.Message, "IxdeRo EL", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return string.Empty;
                    }

                }
                // Reached only when the file has no lines at all.
                return string.Empty;
            }
        }

        /// <summary>
        /// Sends a LISP load expression to the active document of the host this process runs in. It
        /// does nothing when no host object is found.
        /// </summary>
        public static void LoadIxdeRoEL2_acadlsp()
        {
            // Passing the current process id makes ConnectToComHost look for the Application
            // object that belongs to this same process.
            IntelliCAD.Application icadObject = ConnectToComHost(Process.GetCurrentProcess().Id);
            if (icadObject == null) return;
            icadObject.ActiveDocument.SendCommand(@"(load ""IxdeRoEL2_icad2013.lsp"") ");
        }

        /// <summary>
        /// Lists the names of the active document's text styles, skipping null or empty ones. It
        /// then makes sure Arial, Isocp and Isocp2 exist, creating each missing one in the drawing
        /// with its font file and a height of 0. The returned list therefore shows the drawing
        /// after these additions. With no host found it returns an empty list and changes nothing.
        /// </summary>
        public static List<string> GetTextStyleList()
        {
            // Connect to progeCAD
            IntelliCAD.Application icadObject = ConnectToComHost(Process.GetCurrentProcess().Id);

            List<string> textStyles = new List<string>();
            if (icadObject == null) return textStyles;
            IntelliCAD.TextStyle font = null;
            IntelliCAD.TextStyles textStyleCol = icadObject.ActiveDocument.TextStyles;
            // loop the fonts
            for (int j = 0; j < textStyleCol.Count; j++)
            {
                font = textStyleCol.Item(j);
                if (font.Name != null && font.Name != string.Empty)
                {
                    textStyles.Add(font.Name);
                }
            }

            // The comparison ignores case, so an existing "ARIAL" style counts as present and
            // nothing is added. The Where/ToArray/Length == 0 test amounts to "no match found".
            if (textStyles.Where(new Func<string, bool>(s => s.ToLower() == "arial")).ToArray().Length == 0)
            {
                // The name appended is the one reported by the new style object, not the literal
                // passed to Add. font keeps pointing at the last style touched, and that is the
                // one released below.
                font = textStyleCol.Add("Arial");
                font.FontFile = "arial.ttf";
                font.Height = 0;
                textStyles.Add(font.Name);
            }

            // Uses the same case-insensitive presence check for Isocp, with "isocp.shx" as the
            // font file.
            if (textStyles.Where(s => s.ToLower() == "isocp").ToArray().Length == 0)
            {
                font = textStyleCol.Add("Isocp");
                font.FontFile = "isocp.shx";
                font.Height = 0;
                textStyles.Add(font.Name);
            }

            // Uses the same check for Isocp2. Each check runs against the list as it stands,
            // including any style appended just above.
            if (textStyles.Where(s => s.ToLower() == "isocp2").ToArray().Length == 0)
            {
                font = textStyleCol.Add("Isocp2");
                font.FontFile = "isocp2.shx";
                font.Height = 0;
                textStyles.Add(font.Name);
            }

            // Releases the wrappers in reverse order of acquisition: style, collection, then
            // application. Each release forces a full garbage collection. If one release throws,
            // the remaining ones are skipped, but the list is still returned.
            try
            {
                UnLoadIxdeRoTELE(font);
                UnLoadIxdeRoTELE(textStyleCol);
                UnLoadIxdeRoTELE(icadObject);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + " " + ex.StackTrace);
            }
            return textStyles;
        }

        /// <summary>
        /// Returns the names of all linetypes in the active document that are not null or empty, in
        /// collection order. Unlike GetTextStyleList, it adds nothing to the drawing. With no host
        /// found it returns an empty list.
        /// </summary>
        public static List<string> GetLineTypeList()
        {
            // Connect to progeCAD
            IntelliCAD.Application icadObject = ConnectToComHost(Process.GetCurrentProcess().Id);

            List<string> linetypes = new List<string>();
            if (icadObject == null) return linetypes;
            IntelliCAD.Linetypes linetypeCol = icadObject.ActiveDocument.Linetypes;
            IntelliCAD.Linetype line = null;
            for (int j = 0; j < linetypeCol.Count; j++)
            {
                line = linetypeCol.Item(j);
                if (line.Name != null && line.Name != string.Empty)
                {
                    linetypes.Add(line.Name);
                }
            }

            // A failure while releasing the wrappers only shows a message box; the collected names
            // are returned regardless.
            try
            {
                UnLoadIxdeRoTELE(line);
                UnLoadIxdeRoTELE(linetypeCol);
                UnLoadIxdeRoTELE(icadObject);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + " " + ex.StackTrace);
            }

            return linetypes;
        }

        /// <summary>
        /// Shows the string it receives in a message box. The signature has the shape of a document
        /// BeginLisp event handler.
        /// </summary>
        private static void ActiveDocument_BeginLisp(string FirstLine)
        {
            MessageBox.Show(FirstLine);
        }

        /// <summary>
        /// Fetches the object registered under the ProgID "icad.application" through the Visual
        /// Basic GetObject. processId is ignored, so whichever running instance that call yields is
        /// returned.
        /// </summary>
        private static IntelliCAD.Application ConnectToComHost_NOT_IN_USE(int processId)
        {
            return (IntelliCAD.Application)Microsoft.VisualBasic.Interaction.GetObject(null, "icad.application");
        }

        /// <summary>
        /// Looks up running-object-table entries under the name "intellicad" and flattens all their
        /// values into IntelliCAD.Application objects. It returns null when the lookup itself
        /// returns null.
        /// </summary>
        private static IntelliCAD.Application ConnectToComHost(int processId)
        {
            var runningObjectsTable = IntellicadDotNetLoader.RunObjectsTable.GetActiveObjectsList("intellicad");
            if (runningObjectsTable == null)
                return null;
            var applications = runningObjectsTable
                                       .SelectMany(pair => pair.Value)
                                       .OfType<IntelliCAD.Application>().ToList();
            foreach (var app in applications)
            {
                if (processId == 0)
                    continue;
                if (app.ProcessID == processId)
                    continue;

                if (applications.Count == 2)
                    return app;
            }

            // Returns the first application whose ProcessID equals processId. When processId is 0,
            // it returns the first application of any process, and null when none qualifies.
            return runningObjectsTable
                       .SelectMany(pair => pair.Value)
                       .OfType<IntelliCAD.Application>()
                       .FirstOrDefault(app => CheckProcessId(app, processId));
        }

        /// <summary>
        /// Treats a processId of 0 as a wildcard that matches every application.
        /// </summary>
        static bool CheckProcessId(IntelliCAD.Application app, int processId)
        {
            return processId == 0 || app.ProcessID == processId;
        }

        /// <summary>
        /// ReleaseComObject lowers the runtime-callable wrapper's count by one, and
        /// FinalReleaseComObject then drops it to zero. After this, every reference to the wrapper
        /// in this process is unusable and throws InvalidComObjectException. Setting the parameter
        /// to null clears only the local copy, not the caller's variable. The forced collection and
        /// the wait for finalizers make the method slow, and they run once per call.
        /// </summary>
        public static void UnLoadIxdeRoTELE(Object icadapp)
        {
            System.Runtime.InteropServices.Marshal.ReleaseComObject(icadapp);
            System.Runtime.InteropServices.Marshal.FinalReleaseComObject(icadapp);
            icadapp = null;
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }

        /// <summary>
        /// Connects to the host of this process and adds GblVal.AppPath to its file search paths.
        /// It returns false when no host is found or when any step throws. A failure while
        /// releasing only shows a message box; the result from the private overload is still
        /// returned.
        /// </summary>
        public static bool AddSupportPath()
        {
            try
            {
                IntelliCAD.Application icadObject = ConnectToComHost(Process.GetCurrentProcess().Id);
                if (icadObject == null)
                {
                    // IntelliCAD som startat EL ligger inte i runningobjecttable
                    // ge info om att man måste välja et enda program om flera är igång
                    MessageBox.Show("Flera progeCAD är startade, välj den förs startade programmet");
                    return false;
                }
                bool retVal = AddSupportPath(icadObject);
                try
                {

                    UnLoadIxdeRoTELE(icadObject);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message + " " + ex.StackTrace);
                }
                return retVal;
            }
            catch (Exception ex)
            {

                MessageBox.Show("Error AddSupportPath() " + ex.Message + " " + ex.StackTrace);
                return false;
            }
        }

        /// <summary>
        /// For each of nine file-path preferences, appends ";" plus AppPath unless AppPath already
        /// appears in the value. The check is a case-sensitive substring test, so "C:\El" counts as
        /// present inside "C:\Else". For example, "C:\blocks" with AppPath "D:\el" becomes
        /// "C:\blocks;D:\el", and an empty value becomes ";D:\el". An exception part way leaves the
        /// earlier paths changed and returns false.
        /// </summary>
        private static bool AddSupportPath(IntelliCAD.Application icadObject)
        {
            try
            {
                if (icadObject.Preferences.Files.BlockFilePath.Contains(GblVal.AppPath) == false)
                    icadObject.Preferences.Files.BlockFilePath = icadObject.Preferences.Files.BlockFilePath + ";" + GblVal.AppPath;

                if (icadObject.Preferences.Files.ColorBookPath.Contains(GblVal.AppPath) == false)
                    icadObject.Preferences.Files.ColorBookPath = icadObject.Preferences.Files.ColorBookPath + ";" + GblVal.AppPath;

                if (icadObject.Preferences.Files.DrawingFilePath.Contains(GblVal.AppPath) == false)
                    icadObject.Preferences.Files.DrawingFilePath = icadObject.Preferences.Files.DrawingFilePath + ";" + GblVal.AppPath;

                if (icadObject.Preferences.Files.FontFilePath.Contains(GblVal.AppPath) == false)
                    icadObject.Preferences.Files.FontFilePath = icadObject.Preferences.Files.FontFilePath + ";" + GblVal.AppPath;

                if (icadObject.Preferences.Files.HelpFilePath.Contains(GblVal.AppPath) == false)
                    icadObject.Preferences.Files.HelpFilePath = icadObject.Preferences.Files.HelpFilePath + ";" + GblVal.AppPath;

                if (icadObject.Preferences.Files.LogFilePath.Contains(GblVal.AppPath) == false)
                    icadObject.Preferences.Files.LogFilePath = icadObject.Preferences.Files.LogFilePath + ";" + GblVal.AppPath;

                if (icadObject.Preferences.Files.PrintOutputPath.Contains(GblVal.AppPath) == false)
                    icadObject.Preferences.Files.PrintOutputPath = icadObject.Preferences.Files.PrintOutputPath + ";" + GblVal.AppPath;

                if (icadObject.Preferences.Files.PrintStylePath.Contains(GblVal.AppPath) == false)
                    icadObject.Preferences.Files.PrintStylePath = icadObject.Preferences.Files.PrintStylePath + ";" + GblVal.AppPath;

                if (icadObject.Preferences.Files.TemplateDWGPath.Contains(GblVal.AppPath) == false)
                    icadObject.Preferences.Files.TemplateDWGPath = icadObject.Preferences.Files.TemplateDWGPath + ";" + GblVal.AppPath;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error AddSupportPath(object) " + ex.Message + " " + ex.StackTrace);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Finds the "IxdeRoEL" dictionary in the active document, or adds it, then finds or adds
        /// its "LTC" XRecord. It writes one entry per key of data, each with group code 1 and the
        /// value from GetStrParam. Only the values are stored, not the keys, in the order that
        /// GetKeys returns them. Any exception ends up in the message box at the bottom.
        /// </summary>
        public static void SetLTCXData(DataMap data)
        {
            try
            {
                IntelliCAD.Application icadObject = ConnectToComHost(Process.GetCurrentProcess().Id);
                IntelliCAD.Dictionary curDict = null;
                IntelliCAD.Document curDoc = icadObject.ActiveDocument;
                try
                {
                    // Item throws when the entry does not exist, so the exception is swallowed and
                    // the null check below creates the entry instead.
                    curDict = curDoc.Dictionaries.Item("IxdeRoEL");
                }
                catch (Exception)
                {
                }
                if (curDict == null)
                {
                    curDict = curDoc.Dictionaries.Add("IxdeRoEL");
                }
                if (curDict != null)
                {
                    IntelliCAD.XRecord xrec = null;
                    try
                    {
                        // The "as" cast also yields null when an "LTC" entry exists but is not an
                        // XRecord. In that case AddXRecord is attempted under the same name.
                        xrec = curDict.Item("LTC") as IntelliCAD.XRecord;
                    }
                    catch (Exception)
                    {
                    }
                    if (xrec == null)
                    {
                        xrec = curDict.AddXRecord("LTC");
                    }
                    if (xrec != null)
                    {
                        
                        // Every value shares this one code. For example, keys "A" and "B" give
                        // codes [1, 1] and values [GetStrParam("A"), GetStrParam("B")].
                        short intCode = (short)1;
                        short[] iCode = new short[0];
                        object[] pvntValue = new object[0];

                        // Both arrays grow by one slot per key, so they stay the same length and
                        // index i of each array describes the same entry. With no keys, two empty
                        // arrays are written.
                        foreach (string key in data.GetKeys())
                        {
                            // Resize arrays to accomodate this key
                            Array.Resize(ref iCode, iCode.Length + 1);
                            Array.Resize(ref pvntValue, pvntValue.Length + 1);

                            // Save off this pair into the arrays
                            iCode.SetValue(intCode, iCode.Length - 1);
                            pvntValue.SetValue(data.GetStrParam(key), pvntValue.Length - 1);

                        }

                        // The two arrays are passed as the group codes and the values of the
                        // record in a single call.
                        xrec.SetXRecordData(iCode, pvntValue);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + " " + ex.StackTrace);
            }

        }

        /// <summary>
        /// Reports whether this process's host already lists GblVal.AppPath in its block file path.
        /// It returns false and shows a message when no host is found.
        /// </summary>
        public static bool getSupportPath()
        {
            IntelliCAD.Application icadObject = ConnectToComHost(Process.GetCurrentProcess().Id);
            if (icadObject == null)
            {
                // IntelliCAD som startat EL ligger inte i runningobjecttable
                // ge info om att man måste välja et enda program om flera är igång
                MessageBox.Show("Flera progeCAD är startade, välj den förs startade programmet");
                return false;
            }
            
            return getSupportPath(icadObject);
        }

        /// <summary>
        /// Only BlockFilePath is checked. The check ignores case and normalizes AppPath through
        /// DirectoryInfo.FullName, which turns a relative path into an absolute one before the
        /// substring test.
        /// </summary>
        private static bool getSupportPath(IntelliCAD.Application icadObject)
        {
            if (icadObject.Preferences.Files.BlockFilePath.ToLower().Contains(new DirectoryInfo(GblVal.AppPath).FullName.ToLower()))
                return true;
            return false;
        }

        /// <summary>
        /// Resolves the handle to an entity and offsets it by offsetdistance, with the sign
        /// choosing the side. It returns the handle of the first resulting entity. A non-LWPolyline
        /// source or result throws InvalidCastException. It returns an empty string when no host is
        /// found or the offset produced nothing.
        /// </summary>
        public static string vlaOffsetCurve(string handle, double offsetdistance)
        {
            IntelliCAD.Application icadObject = ConnectToComHost(Process.GetCurrentProcess().Id);
            if (icadObject == null) return string.Empty;
            Object objHandle = icadObject.ActiveDocument.HandleToObject(handle);
            IntelliCAD.SelectionSet ss = ((IntelliCAD.LWPolyline)objHandle).Offset(offsetdistance);
            if (ss.Count == 0) return string.Empty;

            IntelliCAD.LWPolyline p = (IntelliCAD.LWPolyline)ss.Item(0);

            return p.Handle;
        }

        /// <summary>
        /// Takes the entity handle from the environment value EL_HANDLE_TO_OFFSET and the distance
        /// from EL_OFFSET_DISTANCE, both read through Invokesds_getenv, and offsets the entity. The
        /// created selection set is not used.
        /// </summary>
        public static void OffsetCurve()
        {
            // get selected line or polylinje and offset it
            IntelliCAD.Application icadObject = ConnectToComHost(Process.GetCurrentProcess().Id);
            if (icadObject == null) return;
            // 1024 characters is the buffer capacity the native getenv can write into. A longer
            // value would not fit.
            StringBuilder sbhandle = new StringBuilder(1024);
            //EL_HANDLE_TO_OFFSET
            DLLWraper.Invokesds_getenv("EL_HANDLE_TO_OFFSET", sbhandle);


            StringBuilder sbofsetdistanceo = new StringBuilder(1024);
            DLLWraper.Invokesds_getenv("EL_OFFSET_DISTANCE", sbofsetdistanceo);

            Object objHandle = icadObject.ActiveDocument.HandleToObject(sbhandle.ToString());
            ((IntelliCAD.LWPolyline)objHandle).Offset(Convert.ToDouble(sbofsetdistanceo.ToString()));

        }

        /// <summary>
        /// Works like OffsetCurve but negates the stored distance before offsetting. For example,
        /// "5" becomes -5, which puts the copy on the opposite side.
        /// </summary>
        public static void OffsetCurveNegate()
        {
            // get selected line or polylinje and offset it
            IntelliCAD.Application icadObject = ConnectToComHost(Process.GetCurrentProcess().Id);
            if (icadObject == null) return;
            StringBuilder sbhandle = new StringBuilder(1024);
            //EL_HANDLE_TO_OFFSET
            DLLWraper.Invokesds_getenv("EL_HANDLE_TO_OFFSET", sbhandle);


            StringBuilder sbofsetdistanceo = new StringBuilder(1024);
            DLLWraper.Invokesds_getenv("EL_OFFSET_DISTANCE", sbofsetdistanceo);

            Object objHandle = icadObject.ActiveDocument.HandleToObject(sbhandle.ToString());
            ((IntelliCAD.LWPolyline)objHandle).Offset(-1 * Convert.ToDouble(sbofsetdistanceo.ToString()));

        }

        /// <summary>
        /// Returns ten fixed width strings ordered by numeric value through GblVal.ConvertToDouble.
        /// Sorting by number keeps, for example, a future "10" after "7", where ordinal string
        /// sorting would place it before "2".
        /// </summary>
        public static string[] getLTWList()
        {
            string[] list = new string[] { "0.5", "0.75", "1", "1.25", "1.5", "2", "3", "4", "5", "7" };
            return list.OrderBy(x => GblVal.ConvertToDouble(x)).ToArray();
        }
    }
}
