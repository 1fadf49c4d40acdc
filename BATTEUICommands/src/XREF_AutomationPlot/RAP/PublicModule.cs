namespace XREF_AutomationPlot.RAP
{
    /// <summary>
    /// State shared by the batch plot: g_StopPlotting is set by the progress window's Cancel and
    /// polled by the plot loop between layouts.
    /// </summary>
    public static class PublicModule
    {
        public static volatile bool g_StopPlotting;
    }
}
