/*
 * Resolves references to runtime types by trying the qualified name first and then the bare base
 * name, and fails loudly when neither loads. It also hooks the application domain's
 * assembly-resolve event so that a request for this assembly's exact full name is answered with
 * the already loaded assembly.
 */
using System;
using System.Reflection;

namespace App.Loading
{
    internal sealed class AssemblyResolver2
    {
        /// <summary>
        /// The static constructor runs before the first static member is used, so the handler is
        /// registered only once ResolveType or ResolveTypes has been called.
        /// </summary>
        static AssemblyResolver2() => AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(OnAssemblyResolve);
        internal static Type ResolveType(AssemblyReference reference)
        {
            Type type = Type.GetType(reference.QualifiedName);
            if (type == null)
            {
                type = Type.GetType(reference.BaseName);
                // A failed lookup is returned as null only when the base name equals a decoded
                // constant; any other name throws with a formatted message that includes the
                // qualified name.
                if (type == null && reference.BaseName != StringDecoder.Decode("", 57655))
                    throw new InvalidOperationException(string.Format(StringDecoder.Decode("\uF227\uF20B\uF211\uF208\uF200\uF244\uF20A\uF20B\uF210\uF244\uF216\uF201\uF217\uF20B\uF208\uF212\uF201\uF244\uF210\uF21D\uF214\uF201\uF244\uF21F\uF254\uF219\uF24A", 62052), reference.QualifiedName));
            }
            return type;
        }
        /// <summary>
        /// Results keep the input order, and the first reference that fails to resolve stops the
        /// whole call with its exception.
        /// </summary>
        internal static Type[] ResolveTypes(AssemblyReference[] references) { Type[] types = new Type[references.Length]; for (int index = 0; index < references.Length; index++) types[index] = ResolveType(references[index]); return types; }
        /// <summary>
        /// Only an exact match on the full name counts; every other name gets null so that other
        /// handlers or the default failure apply.
        /// </summary>
        private static Assembly OnAssemblyResolve(object sender, ResolveEventArgs args) { Assembly assembly = typeof(ThisAssembly).Assembly; if (args.Name == assembly.FullName) return assembly; return null; }
    }
}
