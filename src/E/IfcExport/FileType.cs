/*
 * Builds a Dynamo dropdown node listing four IFC file formats, handing the base dropdown class an
 * output name and a map from display labels to Revit's IFCFileFormat values.
 */
#region Namespaces
using System.Collections.Generic;
using Autodesk.Revit.DB.IFC;
using Dynamo.Graph.Nodes;
using Dynamo.Utilities;
using Pridelia.E.Internals;
#endregion

namespace Pridelia.E.IfcExport;

[NodeCategory("Pridelia.RevitProject.Common.IFC")]
[NodeName("IFC File Types")]
[NodeDescription("Dropdown for IFC file type")]
[OutPortDescriptions("IFC file type as string")]
[IsDesignScriptCompatible]
public class FileType : GenericStringEnumerationDropDown
{
    private const string OutputName = "IfcFileType";

    public FileType() : base(OutputName, CustomEnums())
    {
    }

    /// <summary>
    /// Keys are the labels the user sees; values are IFCFileFormat members stored as object, and a
    /// new dictionary is built on each call.
    /// </summary>
    internal static Dictionary<string, object> CustomEnums()
    {
        return new Dictionary<string, object>()
        {
            {
                "IFC", IFCFileFormat.Ifc
            },
            {
                "IFC xml", IFCFileFormat.IfcXML
            },
            {
                "Zipped IFC", IFCFileFormat.IfcZIP
            },
            {
                "Zipped IFC xml", IFCFileFormat.IfcXMLZIP
            }
        };
    }
}
