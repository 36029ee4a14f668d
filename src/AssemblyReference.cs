/*
 * Models a named type reference with a virtual numeric kind, an assembly scope and a revision
 * number. Its qualified name is the base name joined by a decoded two-character string to the name
 * that the scope's AssemblyName returns. The three Is methods test the virtual Kind, so subclasses
 * that override Kind change their results.
 */
namespace App.Loading
{
    internal class AssemblyReference : NamedReference
    {
        public AssemblyReference(string name) : base(name) { }
        private AssemblyScope scope;
        private string qualifiedName;
        public int Revision;
        public virtual int Kind => 0;
        public bool IsKindZero() => Kind == 0;
        public bool IsKindThree() => Kind == 3;
        public bool IsKindOne() => Kind == 1;
        public virtual AssemblyScope Scope { get { return this.scope; } set { this.scope = value; } }
        /// <summary>
        /// Built on first read and cached in qualifiedName, so later changes to Scope or BaseName
        /// do not alter the value already returned.
        /// </summary>
        public virtual string QualifiedName { get { return (qualifiedName ?? (qualifiedName = base.BaseName + StringDecoder.Decode("\uEDC6\uEDCA", 60906) + Scope.AssemblyName())); } }
    }
}
