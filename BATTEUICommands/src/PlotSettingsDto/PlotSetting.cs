using System.Collections.ObjectModel;

namespace PlotSettingsDto
{
    /// <summary>
    /// One entry of a pick list in the plot settings (paper, plot style, orientation, plot area).
    /// </summary>
    public class GridItem
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }

    /// <summary>
    /// The plot settings of one layout of a drawing, as listed for batch plotting. full_path is the
    /// folder of the drawing, file_name its name; plot_window is "x,y;x,y".
    /// </summary>
    public class PlotSetting
    {
        public int Id { get; set; }
        public string file_name { get; set; }
        public string full_path { get; set; }
        public string layout_name { get; set; }
        public bool ischecked { get; set; }
        public string plot_area { get; set; }
        public string plot_offset { get; set; }
        public string plot_style { get; set; }
        public string paper_size { get; set; }
        public string plot_window { get; set; }
        public string scale { get; set; }
        public string orientation { get; set; }
        public bool center_on_page { get; set; }
        public bool fit_plot { get; set; }
        public ObservableCollection<GridItem> PaperList { get; set; }
        public ObservableCollection<GridItem> PlotStyleList { get; set; }
        public ObservableCollection<GridItem> OrientatoinList { get; set; }
        public ObservableCollection<GridItem> plot_area_list { get; set; }
    }
}
