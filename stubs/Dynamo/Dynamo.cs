// Stand-in for Dynamo, the visual programming host, which is not served here: only what the
// Pridelia nodes call, written from their calls. Inside Dynamo its real assemblies replace it.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Newtonsoft.Json;
using ProtoCore.AST.AssociativeAST;

namespace Dynamo.Graph.Nodes
{
    [AttributeUsage(AttributeTargets.Class)]
    public class NodeCategoryAttribute : Attribute
    {
        public NodeCategoryAttribute(string category) { }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class NodeNameAttribute(string name) : Attribute
    {
        public string Name { get; } = name;
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class NodeDescriptionAttribute : Attribute
    {
        public NodeDescriptionAttribute(string description) { }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class OutPortDescriptionsAttribute : Attribute
    {
        public OutPortDescriptionsAttribute(params string[] descriptions) { }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class IsDesignScriptCompatibleAttribute : Attribute { }

    /// <summary>
    /// Earlier full names of a node class, under which saved graphs still open it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class AlsoKnownAsAttribute : Attribute
    {
        public AlsoKnownAsAttribute(params string[] values) { }
    }

    public class PortModel(string name)
    {
        public string Name { get; } = name;
    }

    public abstract class NodeModel(IEnumerable<PortModel> inPorts, IEnumerable<PortModel> outPorts)
    {
        public List<PortModel> InPorts { get; } = inPorts.ToList();

        public List<PortModel> OutPorts { get; } = outPorts.ToList();

        /// <summary>
        /// The variable that carries the given output; here it is named after that output port.
        /// </summary>
        public AssociativeNode GetAstIdentifierForOutputIndex(int outputIndex) => new(OutPorts[outputIndex].Name);

        public virtual IEnumerable<AssociativeNode> BuildOutputAst(List<AssociativeNode> inputAstNodes) => [];
    }
}

namespace CoreNodeModels
{
    using Dynamo.Graph.Nodes;

    public enum SelectionState { Restore, Done }

    public class DynamoDropDownItem(string name, object item)
    {
        public string Name { get; } = name;

        public object Item { get; } = item;
    }

    public abstract class DSDropDownBase : NodeModel
    {
        protected DSDropDownBase(string outputName) : this(outputName, [], [new PortModel(outputName)]) { }

        /// <summary>
        /// A saved graph passes the ports it stored. Both constructors populate the items.
        /// </summary>
        protected DSDropDownBase(string outputName, IEnumerable<PortModel> inPorts, IEnumerable<PortModel> outPorts)
            : base(inPorts, outPorts)
        {
            PopulateItems();
        }

        /// <summary>
        /// The items are not saved with a graph; they are populated again when it opens.
        /// </summary>
        [JsonIgnore]
        public ObservableCollection<DynamoDropDownItem> Items { get; set; } = [];

        public int SelectedIndex { get; set; } = -1;

        /// <summary>
        /// Called on every refresh. On Restore the item of the earlier choice's name is selected
        /// again, or none when it is gone.
        /// </summary>
        public void PopulateItems()
        {
            string selected = SelectedIndex >= 0 && SelectedIndex < Items.Count ? Items[SelectedIndex].Name : null;
            if (PopulateItemsCore(selected) == SelectionState.Restore && selected != null)
            {
                SelectedIndex = Items.ToList().FindIndex(item => item.Name == selected);
            }
        }

        protected abstract SelectionState PopulateItemsCore(string currentSelection);
    }
}

namespace Dynamo.Utilities
{
    public static class CollectionExtensions
    {
        public static ObservableCollection<T> ToObservableCollection<T>(this IEnumerable<T> items) => new(items);
    }
}

namespace ProtoCore.AST.AssociativeAST
{
    /// <summary>
    /// A piece of the graph's code; it prints itself as DesignScript.
    /// </summary>
    public class AssociativeNode
    {
        private readonly string code;

        internal AssociativeNode(string code) => this.code = code;

        public override string ToString() => code;
    }

    public static class AstFactory
    {
        public static AssociativeNode BuildAssignment(AssociativeNode lhs, AssociativeNode rhs) => new($"{lhs} = {rhs};");

        public static AssociativeNode BuildStringNode(string value) => new("\"" + value.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"");

        public static AssociativeNode BuildIntNode(long value) => new(value.ToString());

        public static AssociativeNode BuildNullNode() => new("null");
    }
}
