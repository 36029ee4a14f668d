/*
 * A proxy of kind 2 that adds a decoded suffix to the wrapped base name. Its qualified name uses
 * the wrapped base name without that suffix, plus a decoded pair and the scope's assembly name.
 */
namespace App.Loading
{
    internal sealed class CultureReference : ReferenceProxy
    {
        public CultureReference(AssemblyReference reference) : base(reference) { }
        public override int Kind => 2;
        public override string BaseName { get => base.BaseName + StringDecoder.Decode("", 59343); }
        public override string QualifiedName { get => base.BaseName + StringDecoder.Decode("\uE9F3\uE9FF", 59871) + Scope.AssemblyName(); }
    }
}
