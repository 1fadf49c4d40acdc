namespace IxdeRoBATTEUI
{
    /// <summary>
    /// One attribute row of the CBATTE editor: where it is (file, layout, block) and its tag,
    /// prompt and value.
    /// </summary>
    public class Attribute
    {
        public string attribute_layout_name { get; set; }
        public string attribute_file_name { get; set; }
        public string attribute_block_name { get; set; }
        public string attribute_tag { get; set; }
        public string attribute_value { get; set; }
        public string attribute_block_handle { get; set; }
        public string attribute_prompt { get; set; }
        public bool attribute_block_is_in_model { get; set; }
    }
}
