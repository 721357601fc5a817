/*
 * Provides Dynamo dropdown nodes for choosing IFC export options. Five nodes pair fixed display
 * labels with Revit IFC enumeration values or plain integers. Each builds a label-to-value
 * dictionary and hands it to its base class from both constructors, so a node placed new and a
 * node read back from a saved graph get the same items. The Setting node instead rebuilds its
 * items whenever they are populated, from the in-session, built-in and saved IFC export
 * configurations. It then outputs the chosen configuration name as a string, or null when there is
 * nothing to choose.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Autodesk.Revit.DB.IFC;

using Dynamo.Graph.Nodes;
using Dynamo.Utilities;

using BIM.IFC.Export.UI;

using CoreNodeModels;
using Pridelia.E.Internals;
using ProtoCore.AST.AssociativeAST;
using Autodesk.Revit.DB;

namespace Pridelia.E.IfcExport
{
    [NodeCategory("Pridelia—Revit Project.Common.IFC.Query")]
    [NodeName("IFC Project Locations")]
    [NodeDescription("IFC project location (Autodesk.Revit) enumeration values.")]
    [OutPortDescriptions("IFC project location as enumeration type.")]
    [IsDesignScriptCompatible]
    public class SitePlacement : StringToEnumerationDD
    {
        private const string OutputName = "Enum";

        /// <summary>
        /// A new dictionary is built on each call, and both constructors call it. Keys are the
        /// labels shown in the dropdown and values are the Revit site transform basis members they
        /// stand for. The initializer uses Add, so a repeated label would throw ArgumentException
        /// while the node is being constructed.
        /// </summary>
        internal static Dictionary<string, object> CustomEnums()
        {
            return new Dictionary<string, object>
            {
                { "Shared coordinates", Revit.IFC.Common.Enums.SiteTransformBasis.Shared },
                { "Site survey point", Revit.IFC.Common.Enums.SiteTransformBasis.Site },
                { "Project base point", Revit.IFC.Common.Enums.SiteTransformBasis.Project },
                { "Internal coordinates", Revit.IFC.Common.Enums.SiteTransformBasis.Internal }
            };
        }

        /// <summary>
        /// Used when the node is newly placed. The constructor below, marked for Newtonsoft.Json,
        /// is used when a saved graph is read, and it takes over the stored ports.
        /// </summary>
        public SitePlacement() : base(OutputName, CustomEnums()) { }

        [Newtonsoft.Json.JsonConstructor]
        public SitePlacement(IEnumerable<PortModel> inPorts, IEnumerable<PortModel> outPorts) : base(OutputName, CustomEnums(), inPorts, outPorts) { }
    }


    /// <summary>
    /// AlsoKnownAs lets graphs that refer to this node as Pridelia.E.IfcExport.FileType load it as
    /// FileFormat.
    /// </summary>
    [NodeCategory("Pridelia—Revit Project.Common.IFC.Query")]
    [NodeName("IFC File Formats")]
    [NodeDescription("IFC file format (Autodesk.Revit) enumeration values.")]
    [OutPortDescriptions("IFC file format as enumeration type.")]
    [IsDesignScriptCompatible]
    [AlsoKnownAs("Pridelia.E.IfcExport.FileType")]
    public class FileFormat : StringToEnumerationDD
    {
        private const string OutputName = "Enum";

        /// <summary>
        /// Maps the four labels to IFCFileFormat members, covering plain, XML and zipped variants.
        /// </summary>
        internal static Dictionary<string, object> CustomEnums()
        {
            return new Dictionary<string, object>
            {
                { "IFC", IFCFileFormat.Ifc },
                { "IFC xml", IFCFileFormat.IfcXML },
                { "Zipped IFC", IFCFileFormat.IfcZIP },
                { "Zipped IFC xml", IFCFileFormat.IfcXMLZIP }
            };
        }

        public FileFormat() : base(OutputName, CustomEnums()) { }

        [Newtonsoft.Json.JsonConstructor]
        public FileFormat(IEnumerable<PortModel> inPorts, IEnumerable<PortModel> outPorts) : base(OutputName, CustomEnums(), inPorts, outPorts) { }
    }

    [NodeCategory("Pridelia—Revit Project.Common.IFC.Query")]
    [NodeName("IFC Level Of Detail")]
    [NodeDescription("IFC level of detail values.")]
    [OutPortDescriptions("IFC level of detail as integer.")]
    [IsDesignScriptCompatible]
    public class LevelOfDetail : IntegerDD
    {
        private const string OutputName = "LOD";

        /// <summary>
        /// Unlike the enumeration nodes, the values are plain ints from 1 to 4, and the node
        /// derives from IntegerDD rather than StringToEnumerationDD.
        /// </summary>
        internal static Dictionary<string, object> CustomEnums()
        {
            return new Dictionary<string, object>
            {
                { "Extra Low", 1 },
                { "Low", 2 },
                { "Medium", 3 },
                { "High", 4 }
            };
        }

        public LevelOfDetail() : base(OutputName, CustomEnums()) { }

        [Newtonsoft.Json.JsonConstructor]
        public LevelOfDetail(IEnumerable<PortModel> inPorts, IEnumerable<PortModel> outPorts) : base(OutputName, CustomEnums(), inPorts, outPorts) { }
    }

    [NodeCategory("Pridelia—Revit Project.Common.IFC.Query")]
    [NodeName("IFC Space Boundaries")]
    [NodeDescription("IFC space boundary values.")]
    [OutPortDescriptions("IFC space boundary as integer")]
    [IsDesignScriptCompatible]
    public class SpaceBoundary : IntegerDD
    {
        private const string OutputName = "Boundary";

        /// <summary>
        /// Values are the ints 0, 1 and 2, with 0 labelled None.
        /// </summary>
        internal static Dictionary<string, object> CustomEnums()
        {
            return new Dictionary<string, object>
            {
                { "None", 0 },
                { "1st Level", 1 },
                { "2nd Level", 2 }
            };
        }

        public SpaceBoundary() : base(OutputName, CustomEnums()) { }

        [Newtonsoft.Json.JsonConstructor]
        public SpaceBoundary(IEnumerable<PortModel> inPorts, IEnumerable<PortModel> outPorts) : base(OutputName, CustomEnums(), inPorts, outPorts) { }
    }

    [NodeCategory("Pridelia—Revit Project.Common.IFC.Query")]
    [NodeName("IFC Versions")]
    [NodeDescription("IFC version (Autodesk.Revit) enumeration values.")]
    [OutPortDescriptions("IFC version as enumeration type.")]
    [IsDesignScriptCompatible]
    public class Version : StringToEnumerationDD
    {
        private const string OutputName = "Enum";

        internal static Dictionary<string, object> CustomEnums()
        {
            // Nine labels map to Autodesk.Revit.DB.IFCVersion members, and several labels share
            // one version number but differ by view. For example, "IFC2x3 Coordination View 2.0"
            // gives IFC2x3CV2 while "IFC2x3 Coordination View" gives IFC2x3.
            return new Dictionary<string, object>
            {
                { "IFC2x3 Coordination View 2.0", Autodesk.Revit.DB.IFCVersion.IFC2x3CV2 },
                { "IFC2x3 Coordination View", Autodesk.Revit.DB.IFCVersion.IFC2x3 },
                { "IFC2x3 GSA Concept Design BIM 2010", Autodesk.Revit.DB.IFCVersion.IFC2x3GSA },
                { "IFC2x3 Basic FM Handover View", Autodesk.Revit.DB.IFCVersion.IFC2x3BFM },
                { "IFC2x2 Coordination View", Autodesk.Revit.DB.IFCVersion.IFC2x2 },
                { "IFC2x2 Singapore BCA e-Plan Check", Autodesk.Revit.DB.IFCVersion.IFCBCA },
                { "IFC2x3 COBie 2.4 Design Deliverable", Autodesk.Revit.DB.IFCVersion.IFCCOBIE },
                { "IFC4 Reference View", Autodesk.Revit.DB.IFCVersion.IFC4 },
                { "IFC4 Design Transfer View", Autodesk.Revit.DB.IFCVersion.IFC4DTV }
            };
        }

        public Version() : base(OutputName, CustomEnums()) { }

        [Newtonsoft.Json.JsonConstructor]
        public Version(IEnumerable<PortModel> inPorts, IEnumerable<PortModel> outPorts) : base(OutputName, CustomEnums(), inPorts, outPorts) { }

    }

    [NodeCategory("Pridelia—Revit Project.Common.IFC.Query")]
    [NodeName("IFC Settings")]
    [NodeDescription("IFC export settings.")]
    [OutPortDescriptions("IFC setting name.")]
    [IsDesignScriptCompatible]
    public class Setting : DSDropDownBase
    {
        private const string OutputName = "Name";

        public Setting() : base(OutputName) { }

        [Newtonsoft.Json.JsonConstructor]
        public Setting(IEnumerable<PortModel> inPorts, IEnumerable<PortModel> outPorts) : base(OutputName, inPorts, outPorts) { }

        /// <summary>
        /// Runs each time the dropdown is populated. Clearing first ensures that a repeat
        /// population does not pile new entries on top of the old ones.
        /// </summary>
        protected override SelectionState PopulateItemsCore(string currentSelection)
        {
            Items.Clear();

            // The in-session configuration is added first, then built-in ones, then saved ones.
            // The items keep whatever order the map's Values yields.
            IFCExportConfigurationsMap configurations = new IFCExportConfigurationsMap();
            configurations.Add(IFCExportConfiguration.GetInSession());
            configurations.AddBuiltInConfigurations();
            configurations.AddSavedConfigurations();

            IEnumerable<IFCExportConfiguration> IFCExportConfigs = configurations.Values;

            // The placeholder keeps the dropdown from showing empty. Done leaves it selected, as
            // there is no earlier choice to restore.
            if (!IFCExportConfigs.Any())
            {
                // The placeholder's value is null, so BuildOutputAst must recognise it by name
                // rather than cast its value.
                Items.Add(new DynamoDropDownItem(Pridelia.Notifications.IfcExtensibleNotif.NoTypesFound, null));
                SelectedIndex = 0;
                return SelectionState.Done;
            }

            // The collection is replaced rather than filled, so the items cleared above are
            // dropped. A new node selects index 0; Restore asks the base to reselect the earlier
            // choice by name, or nothing when it is gone.
            Items = IFCExportConfigs.Select(x => new DynamoDropDownItem(x.Name, x.Name)).ToObservableCollection();
            SelectedIndex = 0;

            return SelectionState.Restore;
        }

        /// <summary>
        /// Assigns output port 0. It yields null when there are no items, when the first item is
        /// the placeholder, or when SelectedIndex is -1. The placeholder check matters because that
        /// item's value is null and would not make a string node.
        /// </summary>
        public override IEnumerable<AssociativeNode> BuildOutputAst(List<AssociativeNode> inputAstNodes)
        {
            if (Items.Count == 0 || Items[0].Name == Pridelia.Notifications.IfcExtensibleNotif.NoTypesFound || SelectedIndex == -1)
            {
                return new[] { AstFactory.BuildAssignment(GetAstIdentifierForOutputIndex(0), AstFactory.BuildNullNode()) };
            }

            // The cast holds because each real item's value is the configuration's Name string.
            // For example, with the in-session configuration at index 0 and a built-in one at
            // index 1, SelectedIndex 1 outputs the built-in configuration's name.
            var value = AstFactory.BuildStringNode((string)Items[SelectedIndex].Item);
            return new[] { AstFactory.BuildAssignment(GetAstIdentifierForOutputIndex(0), value) };
        }
    }
}
