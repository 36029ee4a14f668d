/*
 * Stores a name behind a virtual BaseName property, which derived classes may override to read or
 * write differently.
 */
namespace App.Loading
{
    internal class NamedReference
    {
        private string baseName;
        public NamedReference(string name) { this.baseName = name; }
        public virtual string BaseName { get { return this.baseName; } set { this.baseName = value; } }
    }
}
