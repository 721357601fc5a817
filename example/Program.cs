// Does Dynamo's part for one node: places it, picks a label, prints its items and output, then
// saves it and opens it again as Dynamo saves and opens a graph.
using System;
using System.Linq;
using System.Reflection;
using CoreNodeModels;
using Dynamo.Graph.Nodes;
using Newtonsoft.Json;

Type type = args.Length == 0 ? null : typeof(Pridelia.E.IfcExport.Setting).Assembly.GetTypes()
    .FirstOrDefault(t => t.GetCustomAttribute<NodeNameAttribute>()?.Name == args[0]);
if (type == null)
{
    Console.Error.WriteLine("usage: dotnet run --project example -- \"<node name>\" [\"<label>\"]");
    return 1;
}

var node = (DSDropDownBase)Activator.CreateInstance(type);
if (args.Length > 1)
{
    node.SelectedIndex = node.Items.ToList().FindIndex(item => item.Name == args[1]);
}
for (int i = 0; i < node.Items.Count; i++)
{
    Console.WriteLine((i == node.SelectedIndex ? "* " : "  ") + node.Items[i].Name);
}
Console.WriteLine(string.Concat(node.BuildOutputAst([])));

var reopened = (NodeModel)JsonConvert.DeserializeObject(JsonConvert.SerializeObject(node), type);
Console.WriteLine("reopened: " + string.Concat(reopened.BuildOutputAst([])));
return 0;
