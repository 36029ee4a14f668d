/*
 * Holds an assembly name set at construction and read back by AssemblyName().
 */
namespace App.Loading
{
    internal sealed class AssemblyScope
    {
        private string assemblyName;
        public AssemblyScope(string assemblyName) { this.assemblyName = assemblyName; }
        public string AssemblyName() => this.assemblyName;
    }
}
