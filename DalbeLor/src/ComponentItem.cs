using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace DalbeLor
{
    /// <summary>
    /// One size in a palette list. ItemString is "dimension:position:drawmode:description"; Id
    /// tells rows with the same text apart (the list view keeps it in each row's Tag).
    /// </summary>
    public class ComponentItem
    {
        private readonly Guid id = Guid.NewGuid();

        public Guid Id
        {
            get { return id; }
        }

        public int SequenceNumber { get; set; }
        public string ItemString { get; set; }
        public string Dimension { get; set; }
        public string Alignment { get; set; }
        public string DrawMode { get; set; }
        public string Beskrivning { get; set; }
    }

    /// <summary>
    /// The sizes of one component type ("stege" or "ranna") and draw mode, as stored in XML.
    /// </summary>
    public class Component3D
    {
        public string ComponentType { get; set; }
        public string Drawmode { get; set; }
        public List<string> List { get; set; }
    }

    /// <summary>
    /// The root of a size file (components.xml, export files).
    /// </summary>
    [XmlRoot("Component3DList")]
    public class Component3DList
    {
        public List<Component3D> Components { get; set; }
    }
}
