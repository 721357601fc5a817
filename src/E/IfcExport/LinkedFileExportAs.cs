/*
 * Provides a Dynamo dropdown node for Revit IFC linked file export options. It passes the base
 * class the enumeration type itself instead of a hand-made label dictionary, and its constructors
 * differ only in whether saved ports are supplied.
 */
using System.Collections.Generic;
using Dynamo.Graph.Nodes;
using IFCWriter = Revit.IFC.Export.Utility;

namespace Pridelia.E.IfcExport
{
    /// <summary>
    /// Gets Revit IFC linked file export enumeration.
    /// </summary>
    [NodeCategory("Pridelia—Revit Project.Common.IFC.Query")]
    [NodeName("IFC LinkedFile ExportAs")]
    [NodeDescription("IFC linked file export (Autodesk.Revit) enumeration values.")]
    [OutPortDescriptions("IFC linked file export as enumeration type.")]
    [IsDesignScriptCompatible]
    public class LinkedFileExportAs : Internals.EnumerationDD
    {
        private const string OutputName = "Enum";

        public LinkedFileExportAs() : base(OutputName, typeof(IFCWriter.LinkedFileExportAs)) { }

        /// <summary>
        /// Json.NET uses this constructor when a saved graph is loaded.
        /// </summary>
        [Newtonsoft.Json.JsonConstructor]
        public LinkedFileExportAs(IEnumerable<PortModel> inPorts, IEnumerable<PortModel> outPorts)
            : base(OutputName, typeof(IFCWriter.LinkedFileExportAs), inPorts, outPorts) { }
    }
}
