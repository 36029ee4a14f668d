/*
 * A proxy reference of kind 4, shaped like the kind-2 proxy: a decoded suffix on the base name,
 * and a qualified name built from the wrapped base name, a decoded pair and the scope's assembly
 * name.
 */
namespace App.Loading
{
    internal sealed class FrameworkReference : ReferenceProxy
    {
        public FrameworkReference(AssemblyReference reference) : base(reference) { }
        public override int Kind => 4;
        public override string BaseName { get => base.BaseName + StringDecoder.Decode("", 57982); }
        /// <summary>
        /// base.BaseName here is the proxy's forwarded name, so the suffix added by this class's
        /// BaseName is not part of the result.
        /// </summary>
        public override string QualifiedName { get => base.BaseName + StringDecoder.Decode("\uEBB0\uEBBC", 60316) + Scope.AssemblyName(); }
        /// <summary>
        /// Maps a fixed set of input codes to negative results, for example 27 gives -60, 38 gives
        /// -25 and 48 gives -27. Any value that is not listed, including zero, gives -1.
        /// </summary>
        internal static int SelectValue(int value)
        {
            switch (value)
            {
                case 27: return -60;
                case 30: return -61;
                case 31: return -63;
                case 32: return -59;
                case 33: return -64;
                case 35: return -58;
                case 37: return -62;
                case 38: return -25;
                case 39: return -57;
                case 43: return -54;
                case 44: return -17;
                case 47: return -18;
                case 48: return -27;
                default: return -1;
            }
        }
    }
}
