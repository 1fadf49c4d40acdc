using System.Collections.Generic;
using System.IO;
using System.Threading;

namespace IxdeRoBATTEUI
{
    /// <summary>Reads the attributes of a drawing (file, block handle, block name); the host side hands it in.</summary>
    public delegate List<Attribute> GetAttributesDBdel(string FullFileName, string block_handle, string rblockName);

    /// <summary>Reads one plot setting per layout of a drawing file; the host side hands it in.</summary>
    public delegate List<PlotSettingsDto.PlotSetting> GetPlotSettingsdel(string FullFileName);

    /// <summary>
    /// State shared by ExtApp and the CBATTE editor: the readers ExtApp hands in, what the editor
    /// chose when it closed, the saved tab indexes and folder, and the progress window.
    /// </summary>
    public static class GblVal
    {
        public static GetAttributesDBdel GetAttributesDBdelobj;
        public static GetAttributesDBdel GetAttributesDBdelobjactive;
        public static GetPlotSettingsdel GetPlotSettingsdelobj;

        public static BDialogResult frmMain_ixdero_done_dialog = BDialogResult.Done;
        public static List<BlockReference> blockReferences = new List<BlockReference>();

        /// <summary>Folder of the plug-in: the LISP file and the settings file are there.</summary>
        public static string baseDirectory = string.Empty;
        /// <summary>The LISP file (in baseDirectory) that defines run_scripts, run_scriptm, zwin and zoomprev.</summary>
        public static string lisp_filename = "IxdeRo_BAtte_V4-22-01.lsp";
        public static string selected_directory = string.Empty;

        public static int tab_index_to_restore;
        public static int tab_index_to_restorem;
        public static int tab_index_to_restoreMain;
        public static int selected_tab_index;
        public static int selected_tab_indexm;
        public static int selected_tab_indexMain;

        public static List<Attribute> frmMain_Current_Attributes;
        public static List<Attribute> frmMain_Current_Attributesm;
        public static Attribute frmMain_Current_Attribute;

        public static List<FileInfo> Filelist = new List<FileInfo>();
        public static string current_script_file = string.Empty;
        public static List<PlotSettingsDto.PlotSetting> plot_settings_list = new List<PlotSettingsDto.PlotSetting>();

        public static IxdeRoTELEUI.frmSliderN sliderN;
        public static volatile bool SliderCompleted;
        public static Thread sliderThread;
        public static System.Windows.Forms.DialogResult dialogResult;
    }
}
