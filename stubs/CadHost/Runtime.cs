// Stand-in for the CAD host's runtime API (Teigha.Runtime, Teigha.Colors and the IntelliCAD.Runtime,
// IntelliCAD.Colors, IntelliCAD.DatabaseServices namespaces). Not the real host: only what the
// plug-ins name.
using System;
using System.Runtime.CompilerServices;

// The runner prints entity data (entget) with the host's internal DXF names and reads points
// as the drawing reader does.
[assembly: InternalsVisibleTo("CadRunner")]

namespace Teigha.Runtime
{
    /// <summary>Implemented by a plug-in; the host calls Initialize after loading its DLL.</summary>
    public interface IExtensionApplication
    {
        void Initialize();
        void Terminate();
    }

    /// <summary>Marks a method the host runs as a command of this name.</summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public sealed class CommandMethodAttribute : Attribute
    {
        public CommandMethodAttribute(string globalName) { GlobalName = globalName; }
        public string GlobalName { get; }
    }

    /// <summary>Marks a method the host exposes to LISP under this name.</summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public sealed class LispFunctionAttribute : Attribute
    {
        public LispFunctionAttribute(string globalName) { GlobalName = globalName; }
        public string GlobalName { get; }
    }

    /// <summary>Type codes of LISP values in a ResultBuffer.</summary>
    public enum LispDataType
    {
        Real = 5001,
        Point2d = 5002,
        Int16 = 5003,
        Text = 5005,
        ObjectId = 5006,
        Point3d = 5009,
        Int32 = 5010,
        ListBegin = 5016,
        ListEnd = 5017,
        Nil = 5019,
        T_atom = 5021,
    }

    /// <summary>Runtime class of a database object; Name is the host's class name, e.g. "AcDbLine".</summary>
    public class RXClass
    {
        internal RXClass(string name) { Name = name; }
        public string Name { get; }
    }
}

namespace Teigha.Colors
{
    /// <summary>An entity colour; a plug-in names the type (using alias) without using a member of it.</summary>
    public sealed class Color
    {
        private Color() { }
    }
}

// The plug-ins import these three namespaces without using a member of them; each holds one
// internal type only so that the namespace exists.
namespace IntelliCAD.Runtime { internal static class NamespaceMarker { } }
namespace IntelliCAD.Colors { internal static class NamespaceMarker { } }
namespace IntelliCAD.DatabaseServices { internal static class NamespaceMarker { } }
