/*
 * Tests that each dropdown node lists its labels in order, starts on the first item and outputs
 * the chosen value as a DesignScript assignment: quoted names for enumerations, bare integers for
 * integer tables. Setting's items are expected to be the session setup, then the built-in setups,
 * then the setups listed in the file that REVIT_IFC_SAVED_SETUPS names, so its tests run inside
 * WithSavedSetup. Other tests refresh through PopulateItems and round-trip a node through
 * Json.NET, checking that the items, output and output port name come back.
 */
using System;
using System.IO;
using System.Linq;
using CoreNodeModels;
using Newtonsoft.Json;
using Pridelia.E.IfcExport;
using Xunit;

namespace Pridelia.Tests
{
    // One class, so that the tests that set REVIT_IFC_SAVED_SETUPS run one after another.
    public class NodeTests
    {
        /// <summary>
        /// A dropdown builds one assignment, so the concatenation is a single statement such as
        /// "Enum = \"Project\";".
        /// </summary>
        private static string Output(DSDropDownBase node) => string.Concat(node.BuildOutputAst(new()));

        /// <summary>
        /// FindIndex gives -1 for a label that is not listed, which leaves the node with nothing
        /// selected.
        /// </summary>
        private static void Select(DSDropDownBase node, string label) => node.SelectedIndex = node.Items.ToList().FindIndex(item => item.Name == label);

        /// <summary>
        /// Runs a test with the Revit stand-in's open document saving one setup, "Office Setup".
        /// </summary>
        private static void WithSavedSetup(Action<string> test)
        {
            string saved = Path.GetTempFileName();
            File.WriteAllText(saved, "Office Setup\n");
            // The variable is process-wide, so tests that set it must not run in parallel.
            Environment.SetEnvironmentVariable("REVIT_IFC_SAVED_SETUPS", saved);
            try
            {
                test(saved);
            }
            finally
            {
                // Clearing it in finally keeps a failed assertion from leaking the saved setup
                // into later tests.
                Environment.SetEnvironmentVariable("REVIT_IFC_SAVED_SETUPS", null);
                File.Delete(saved);
            }
        }

        /// <summary>
        /// Each row gives the node type, its labels joined with "|", the label to choose and the
        /// assignment expected; the LevelOfDetail and SpaceBoundary rows expect unquoted integers.
        /// </summary>
        [Theory]
        [InlineData(typeof(SitePlacement), "Shared coordinates|Site survey point|Project base point|Internal coordinates", "Project base point", "Enum = \"Project\";")]
        [InlineData(typeof(FileFormat), "IFC|IFC xml|Zipped IFC|Zipped IFC xml", "Zipped IFC xml", "Enum = \"IfcXMLZIP\";")]
        [InlineData(typeof(LevelOfDetail), "Extra Low|Low|Medium|High", "Medium", "LOD = 3;")]
        [InlineData(typeof(SpaceBoundary), "None|1st Level|2nd Level", "None", "Boundary = 0;")]
        [InlineData(typeof(Pridelia.E.IfcExport.Version), "IFC2x3 Coordination View 2.0|IFC2x3 Coordination View|IFC2x3 GSA Concept Design BIM 2010|IFC2x3 Basic FM Handover View|IFC2x2 Coordination View|IFC2x2 Singapore BCA e-Plan Check|IFC2x3 COBie 2.4 Design Deliverable|IFC4 Reference View|IFC4 Design Transfer View", "IFC4 Design Transfer View", "Enum = \"IFC4DTV\";")]
        [InlineData(typeof(ExchangeRequirement), "Architectural Reference Exchange|Structural Reference Exchange|MEP Reference Exchange", "MEP Reference Exchange", "Enum = \"BuildingService\";")]
        [InlineData(typeof(LinkedFileExportAs), "DontExport|ExportAsSeparate|ExportSameProject|ExportSameSite", "ExportSameSite", "Enum = \"ExportSameSite\";")]
        public void DropdownListsItsLabelsAndOutputsTheChosenValue(Type type, string labels, string label, string output)
        {
            var node = (DSDropDownBase)Activator.CreateInstance(type);
            Assert.Equal(labels, string.Join("|", node.Items.Select(item => item.Name)));
            // A new node selects its first item.
            Assert.Equal(0, node.SelectedIndex);
            Select(node, label);
            Assert.Equal(output, Output(node));
        }

        [Fact]
        public void SettingListsTheSessionBuiltInAndSavedSetups()
        {
            WithSavedSetup(saved =>
            {
                var node = new Setting();
                // Saved setups come last, after the built-in ones in the order they were added.
                Assert.Equal(new[] { "<In-Session Setup>", "IFC2x3 Coordination View 2.0", "IFC2x3 Coordination View", "IFC4 Reference View [Architecture]", "IFC4 Design Transfer View", "Office Setup" }, node.Items.Select(item => item.Name));
                Assert.Equal("Name = \"<In-Session Setup>\";", Output(node));
                Select(node, "Office Setup");
                Assert.Equal("Name = \"Office Setup\";", Output(node));
            });
        }

        [Fact]
        public void SettingRefreshKeepsTheChosenSetupAndDropsOneThatIsGone()
        {
            WithSavedSetup(saved =>
            {
                var node = new Setting();
                Select(node, "IFC4 Design Transfer View");
                // The refresh rebuilds Items and selects the earlier choice again by its name.
                node.PopulateItems();
                Assert.Equal("Name = \"IFC4 Design Transfer View\";", Output(node));
                Select(node, "Office Setup");
                // Without the file the refresh finds no saved setups, so "Office Setup" cannot be
                // found, the index becomes -1 and the output is null.
                File.Delete(saved);
                node.PopulateItems();
                Assert.Equal("Name = null;", Output(node));
            });
        }

        [Theory]
        [InlineData(typeof(SitePlacement))]
        [InlineData(typeof(FileFormat))]
        [InlineData(typeof(LevelOfDetail))]
        [InlineData(typeof(SpaceBoundary))]
        [InlineData(typeof(Pridelia.E.IfcExport.Version))]
        [InlineData(typeof(ExchangeRequirement))]
        [InlineData(typeof(LinkedFileExportAs))]
        [InlineData(typeof(Setting))]
        public void ReopenedNodeHasTheSameItemsAndOutput(Type type)
        {
            var node = (DSDropDownBase)Activator.CreateInstance(type);
            // Choosing the last item rather than the default checks that a non-default choice
            // survives saving.
            node.SelectedIndex = node.Items.Count - 1;
            var reopened = (DSDropDownBase)JsonConvert.DeserializeObject(JsonConvert.SerializeObject(node), type);
            // Items are not saved, so equal labels show that the reopened node populated them
            // again.
            Assert.Equal(node.Items.Select(item => item.Name), reopened.Items.Select(item => item.Name));
            Assert.Equal(Output(node), Output(reopened));
            Assert.Equal(node.OutPorts.Single().Name, reopened.OutPorts.Single().Name);
        }

        [Fact]
        public void RefreshKeepsTheChosenLabelAndNothingSelectedGivesNull()
        {
            var node = new FileFormat();
            Select(node, "Zipped IFC");
            node.PopulateItems();
            // "Zipped IFC" still maps to IfcZIP after the refresh.
            Assert.Equal("Enum = \"IfcZIP\";", Output(node));
            Select(node, "no such label");
            // With SelectedIndex at -1, BuildOutputAst assigns null.
            Assert.Equal("Enum = null;", Output(node));
        }
    }
}
