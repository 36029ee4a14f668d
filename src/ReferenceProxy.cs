/*
 * Wraps another reference and forwards base name, qualified name and scope to it, so setting Scope
 * on the proxy changes the wrapped object. The proxy's own stored name is empty, while Revision
 * and its own cached qualified name are not forwarded.
 */
using System;

namespace App.Loading
{
    internal abstract class ReferenceProxy : AssemblyReference
    {
        private AssemblyReference inner;
        public AssemblyReference Inner() => inner;
        /// <summary>
        /// Setting the name always throws NotSupportedException, because the name belongs to the
        /// wrapped reference.
        /// </summary>
        public override string BaseName { get { return inner.BaseName; } set { throw new NotSupportedException(StringDecoder.Decode("", 61773)); } }
        public override string QualifiedName { get { return inner.QualifiedName; } }
        public override AssemblyScope Scope { get { return inner.Scope; } set { inner.Scope = value; } }
        internal ReferenceProxy(AssemblyReference reference) : base(string.Empty) { inner = reference; }
    }
}
