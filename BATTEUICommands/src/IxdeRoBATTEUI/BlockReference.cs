namespace IxdeRoBATTEUI
{
    /// <summary>
    /// A block insert that carries attributes, as listed in the CBATTE editor.
    /// </summary>
    public class BlockReference
    {
        public string block_name { get; set; }
        public string block_handle { get; set; }
    }
}
