namespace IxdeRoBATTEUI
{
    /// <summary>
    /// What the CBATTE editor asks ExtApp to do when it closes. Done is the state before the
    /// editor has been shown; closing the editor without an action gives Cancel.
    /// </summary>
    public enum BDialogResult
    {
        Done,
        Cancel,
        Update,
        Updatem,
        UpdateDoNotMove,
        UpdateCoords,
        UpdatePick,
        Web,
        Webm,
        Updatescript,
        batchplot,
        zoomatt,
        zoomprev
    }
}
