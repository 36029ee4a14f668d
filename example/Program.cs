/*
 * Turns each command-line argument of the form "Type, Assembly" into an AssemblyReference and
 * prints what it resolves to. It then wraps the same reference in a FrameworkReference and prints
 * that wrapper's Kind, QualifiedName and resolution too.
 */
using System;
using App.Loading;

internal static class Program
{
    private static void Main(string[] args)
    {
        foreach (string arg in args)
        {
            // Ordinal search splits at the first ", " only, so "System.String, mscorlib" gives
            // comma 13, name "System.String" and scope "mscorlib", while a full assembly name
            // after it keeps its own commas.
            int comma = arg.IndexOf(", ", StringComparison.Ordinal);
            if (comma < 0) { Console.WriteLine(arg + " -> expected a type name, \", \" and an assembly name"); continue; }
            AssemblyReference reference = new AssemblyReference(arg.Substring(0, comma)) { Scope = new AssemblyScope(arg.Substring(comma + 2)) };
            FrameworkReference framework = new FrameworkReference(reference);
            Console.WriteLine(arg + " -> " + Resolve(reference));
            Console.WriteLine("  FrameworkReference: Kind " + framework.Kind + ", " + framework.QualifiedName + " -> " + Resolve(framework));
        }
    }

    private static string Resolve(AssemblyReference reference)
    {
        // Exceptions become the printed text, so one bad argument does not stop the loop.
        try { return AssemblyResolver2.ResolveType(reference).ToString(); }
        catch (Exception exception) { return exception.GetType() + ": " + exception.Message; }
    }
}
