using System.Collections.Generic;

using Dynamo.Graph.Nodes;
using ProtoCore.AST.AssociativeAST;

namespace Pridelia.E.Internals
{
    /// <summary>
    /// A dropdown over a table of labels and integers, which go out as integers.
    /// </summary>
    public abstract class IntegerDD : StringToEnumerationDD
    {
        protected IntegerDD(string outputName, Dictionary<string, object> values) : base(outputName, values) { }

        protected IntegerDD(string outputName, Dictionary<string, object> values, IEnumerable<PortModel> inPorts, IEnumerable<PortModel> outPorts)
            : base(outputName, values, inPorts, outPorts) { }

        protected override AssociativeNode BuildValueNode(object value) => AstFactory.BuildIntNode((int)value);
    }
}
