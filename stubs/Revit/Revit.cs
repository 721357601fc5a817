// Stand-in for Revit, a CAD host, and its IFC exporter, neither of which is served here: the
// enumerations and export setups that the Pridelia nodes name, written from their calls.
// Inside Revit the real assemblies replace it.
using System;
using System.Collections.Generic;
using System.IO;

namespace Autodesk.Revit.DB
{
    public enum IFCVersion { IFC2x3CV2, IFC2x3, IFC2x3GSA, IFC2x3BFM, IFC2x2, IFCBCA, IFCCOBIE, IFC4, IFC4DTV }
}

namespace Autodesk.Revit.DB.IFC
{
    public enum IFCFileFormat { Ifc, IfcXML, IfcZIP, IfcXMLZIP }
}

namespace Revit.IFC.Common.Enums
{
    public enum SiteTransformBasis { Shared, Site, Project, Internal }

    public enum KnownERNames { Architecture, Structural, BuildingService }
}

namespace Revit.IFC.Export.Utility
{
    public enum LinkedFileExportAs { DontExport, ExportAsSeparate, ExportSameProject, ExportSameSite }
}

namespace BIM.IFC.Export.UI
{
    public class IFCExportConfiguration
    {
        internal IFCExportConfiguration(string name) => Name = name;

        public string Name { get; }

        /// <summary>
        /// The setup of the current session, which the user has not saved.
        /// </summary>
        public static IFCExportConfiguration GetInSession() => new("<In-Session Setup>");
    }

    /// <summary>
    /// The export setups by name, a name once, in the order added.
    /// </summary>
    public class IFCExportConfigurationsMap
    {
        private readonly OrderedDictionary<string, IFCExportConfiguration> configurations = new();

        public IEnumerable<IFCExportConfiguration> Values => configurations.Values;

        public void Add(IFCExportConfiguration configuration) => configurations[configuration.Name] = configuration;

        public void AddBuiltInConfigurations()
        {
            foreach (string name in new[] { "IFC2x3 Coordination View 2.0", "IFC2x3 Coordination View", "IFC4 Reference View [Architecture]", "IFC4 Design Transfer View" })
            {
                Add(new IFCExportConfiguration(name));
            }
        }

        /// <summary>
        /// The setups saved in the open document. The stand-in's open document is the text file,
        /// one setup name a line, that REVIT_IFC_SAVED_SETUPS names; none when it is unset or missing.
        /// </summary>
        public void AddSavedConfigurations()
        {
            string path = Environment.GetEnvironmentVariable("REVIT_IFC_SAVED_SETUPS");
            if (!File.Exists(path))
            {
                return;
            }
            foreach (string name in File.ReadLines(path))
            {
                if (!string.IsNullOrWhiteSpace(name))
                {
                    Add(new IFCExportConfiguration(name));
                }
            }
        }
    }
}
