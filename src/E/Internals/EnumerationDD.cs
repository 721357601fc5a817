using System;
using System.Collections.Generic;
using System.Linq;

using Dynamo.Graph.Nodes;

namespace Pridelia.E.Internals
{
    /// <summary>
    /// A dropdown over every value of an enumeration type, labelled by its name, in the type's order.
    /// </summary>
    public abstract class EnumerationDD : StringToEnumerationDD
    {
        protected EnumerationDD(string outputName, Type enumType) : base(outputName, Values(enumType)) { }

        protected EnumerationDD(string outputName, Type enumType, IEnumerable<PortModel> inPorts, IEnumerable<PortModel> outPorts)
            : base(outputName, Values(enumType), inPorts, outPorts) { }

        private static Dictionary<string, object> Values(Type enumType) => Enum.GetNames(enumType).ToDictionary(name => name, name => Enum.Parse(enumType, name));
    }
}
