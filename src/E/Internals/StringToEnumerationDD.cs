using System.Collections.Generic;
using System.Linq;

using CoreNodeModels;
using Dynamo.Graph.Nodes;
using Dynamo.Utilities;
using ProtoCore.AST.AssociativeAST;

namespace Pridelia.E.Internals
{
    /// <summary>
    /// A dropdown over a table of labels and enumeration values. It outputs the chosen value's
    /// name as a string: a graph carries no .NET enum, and the Revit nodes downstream take the name.
    /// </summary>
    public abstract class StringToEnumerationDD : DSDropDownBase
    {
        private readonly Dictionary<string, object> enums;

        protected StringToEnumerationDD(string outputName, Dictionary<string, object> enums) : base(outputName)
        {
            this.enums = enums;
            PopulateItems();
        }

        protected StringToEnumerationDD(string outputName, Dictionary<string, object> enums, IEnumerable<PortModel> inPorts, IEnumerable<PortModel> outPorts)
            : base(outputName, inPorts, outPorts)
        {
            this.enums = enums;
            PopulateItems();
        }

        /// <summary>
        /// The base constructor populates before the table is stored, so the constructors above
        /// populate again. A new node selects the first item; a refresh keeps the earlier choice.
        /// </summary>
        protected override SelectionState PopulateItemsCore(string currentSelection)
        {
            if (enums == null)
            {
                return SelectionState.Done;
            }
            Items = enums.Select(x => new DynamoDropDownItem(x.Key, x.Value)).ToObservableCollection();
            SelectedIndex = 0;
            return SelectionState.Restore;
        }

        protected virtual AssociativeNode BuildValueNode(object value) => AstFactory.BuildStringNode(value.ToString());

        public override IEnumerable<AssociativeNode> BuildOutputAst(List<AssociativeNode> inputAstNodes)
        {
            var value = SelectedIndex == -1 ? AstFactory.BuildNullNode() : BuildValueNode(Items[SelectedIndex].Item);
            return new[] { AstFactory.BuildAssignment(GetAstIdentifierForOutputIndex(0), value) };
        }
    }
}
