using System;
using App.Loading;

internal static class Program
{
    private static void Main(string[] args)
    {
        foreach (string arg in args)
        {
            int comma = arg.IndexOf(", ", StringComparison.Ordinal);
            AssemblyReference reference = new AssemblyReference(arg.Substring(0, comma)) { Scope = new d(arg.Substring(comma + 2)) };
            FrameworkReference framework = new FrameworkReference(reference);
            Console.WriteLine(arg + " -> " + Resolve(reference));
            Console.WriteLine("  FrameworkReference: Kind " + framework.Kind + ", " + framework.QualifiedName + " -> " + Resolve(framework));
        }
    }

    private static string Resolve(AssemblyReference reference)
    {
        try { return AssemblyResolver2.ResolveType(reference).ToString(); }
        catch (Exception exception) { return exception.GetType() + ": " + exception.Message; }
    }
}
