/*
 * Provides a Dynamo dropdown node whose three choices map readable labels to Revit IFC known
 * exchange requirement values. Both constructors give the base class the same output name and a
 * freshly built label-to-value dictionary, so a newly placed node and a loaded node offer the same
 * choices.
 */
using System.Collections.Generic;
using Dynamo.Graph.Nodes;
using IFC = Revit.IFC.Common.Enums;

namespace Pridelia.E.IfcExport
{
    /// <summary>
    /// Gets Revit IFC exchange requirement.
    /// </summary>
    [NodeCategory("Pridelia—Revit Project.Common.IFC.Query")]
    [NodeName("IFC Exchange Requirements")]
    [NodeDescription("IFC exchange requirement (Autodesk.Revit) enumeration values.")]
    [OutPortDescriptions("IFC exchange requirement as enumeration type.")]
    [IsDesignScriptCompatible]
    public class ExchangeRequirement : Internals.StringToEnumerationDD
    {
        private const string OutputName = "Enum";

        /// <summary>
        /// Builds a new dictionary on each call. The collection initializer throws
        /// ArgumentException if two entries share a label.
        /// </summary>
        internal static Dictionary<string, object> CustomEnums()
        {
            return new()
            {
                { "Architectural Reference Exchange", IFC.KnownERNames.Architecture },
                { "Structural Reference Exchange", IFC.KnownERNames.Structural },
                { "MEP Reference Exchange", IFC.KnownERNames.BuildingService },
            };
        }

        public ExchangeRequirement() : base(OutputName, CustomEnums()) { }

        /// <summary>
        /// Json.NET picks this constructor when deserializing a saved graph, passing the saved
        /// ports through to the base class.
        /// </summary>
        [Newtonsoft.Json.JsonConstructor]
        public ExchangeRequirement(IEnumerable<Dynamo.Graph.Nodes.PortModel> inPorts,
                                    IEnumerable<Dynamo.Graph.Nodes.PortModel> outPorts)
            : base(OutputName, CustomEnums(), inPorts, outPorts) { }
    }
}
