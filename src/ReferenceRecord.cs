/*
 * A plain mutable record holding four version numbers, a token, flags and an associated reference,
 * with no behavior of its own.
 */
using System.Windows.Forms;

namespace App.Loading
{
    internal sealed class ReferenceRecord
    {
        public ReferenceRecord() { }
        public int MajorVersion;
        public int MinorVersion;
        public int BuildNumber;
        public int RevisionNumber;
        public int Token;
        public AssemblyReference Reference;
        public int Flags;
    }
}
