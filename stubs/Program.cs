// Stand-in for the CAD host: loads the plug-in named by the first argument and runs the commands typed on standard input.
using System;
using System.Linq;
using System.Reflection;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.Runtime;

Application.DocumentManager.MdiActiveDocument = new Document();
var methods = Assembly.LoadFrom(args[0]).GetTypes().SelectMany(t => t.GetMethods()).ToList();
for (string line; (line = Console.ReadLine()?.Trim()) != null;)
{
    if (line == "") continue;
    var method = methods.Find(m => string.Equals(m.GetCustomAttribute<CommandMethodAttribute>()?.Name, line, StringComparison.OrdinalIgnoreCase));
    if (method == null) Console.WriteLine($"Unknown command \"{line}\".");
    else method.Invoke(Activator.CreateInstance(method.DeclaringType), null);
}
