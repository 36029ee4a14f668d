/*
 * xUnit tests for resolving name-plus-scope references to runtime types through AssemblyResolver2,
 * including single and batched lookups and failure cases. They also check that wrapper references
 * forward reads and resolution to an inner reference and that the private assembly-resolve hook
 * answers only for one assembly. The rest cover FrameworkReference.SelectValue and StringDecoder
 * round trips.
 */
using System;
using System.Reflection;
using Xunit;

namespace App.Loading.Tests
{
    public class ReferenceTests
    {
        /// <summary>
        /// Sets Scope through an object initializer, as Program does, so each test reference has
        /// both parts.
        /// </summary>
        private static AssemblyReference Reference(string name, string scope) => new AssemblyReference(name) { Scope = new AssemblyScope(scope) };

        [Fact]
        public void ResolvesReferencesToTypes()
        {
            Assert.Equal(typeof(string), AssemblyResolver2.ResolveType(Reference("System.String", "mscorlib")));
            Assert.Equal(typeof(TypeBinder), AssemblyResolver2.ResolveType(Reference("App.Loading.TypeBinder", "App.Loading")));
            AssemblyReference button = Reference("System.Windows.Forms.Button", "System.Windows.Forms, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089");
            Assert.Equal(typeof(System.Windows.Forms.Button), AssemblyResolver2.ResolveType(button));
            Assert.Equal(typeof(System.Windows.Forms.Button), AssemblyResolver2.ResolveType(new FrameworkReference(button)));
            AssemblyReference unknown = Reference("No.Such.Type", "mscorlib");
            // An unknown type in a loadable assembly throws, and the message must contain the
            // reference's QualifiedName, whereas an empty name yields null instead of an
            // exception.
            Assert.Contains(unknown.QualifiedName, Assert.Throws<InvalidOperationException>(() => AssemblyResolver2.ResolveType(unknown)).Message);
            Assert.Null(AssemblyResolver2.ResolveType(Reference("", "mscorlib")));
            // ResolveTypes returns results in the same order as its input.
            Assert.Equal(new[] { typeof(TypeBinder), typeof(string) }, AssemblyResolver2.ResolveTypes(new[] { Reference("App.Loading.TypeBinder", "App.Loading"), Reference("System.String", "mscorlib") }));
        }

        [Fact]
        public void WrappedReferencesReadAndResolveThroughTheInnerReference()
        {
            AssemblyReference inner = Reference("System.String", "mscorlib");
            Assert.True(inner.IsKindZero());
            ReferenceProxy[] wrappers = { new CultureReference(inner), new FrameworkReference(inner) };
            // Each wrapper reports its own Kind, 2 and 4, unlike the inner reference, which is
            // kind zero.
            Assert.Equal(new[] { 2, 4 }, Array.ConvertAll(wrappers, wrapper => wrapper.Kind));
            foreach (ReferenceProxy wrapper in wrappers)
            {
                Assert.False(wrapper.IsKindZero());
                Assert.Equal("System.String", wrapper.BaseName);
                Assert.Same(inner.Scope, wrapper.Scope);
                // Reads pass through to the inner reference, but writing BaseName through a
                // wrapper throws NotSupportedException.
                Assert.Throws<NotSupportedException>(() => wrapper.BaseName = "System.Int32");
                Assert.Equal(typeof(string), AssemblyResolver2.ResolveType(wrapper));
            }
            AssemblyScope scope = new AssemblyScope("mscorlib");
            // Scope, unlike BaseName, is writable through the wrapper and lands on the inner
            // reference.
            wrappers[1].Scope = scope;
            Assert.Same(scope, inner.Scope);
        }

        [Fact]
        public void AssemblyResolveHookAnswersOnlyForThisAssembly()
        {
            // The hook is private static, so it is fetched by reflection and invoked with a null
            // sender.
            MethodInfo hook = typeof(AssemblyResolver2).GetMethod("OnAssemblyResolve", BindingFlags.NonPublic | BindingFlags.Static);
            Assembly assembly = typeof(ThisAssembly).Assembly;
            Assert.Same(assembly, hook.Invoke(null, new object[] { null, new ResolveEventArgs(assembly.FullName) }));
            // Any other requested name gets null, which the runtime treats as not resolved by this
            // handler.
            Assert.Null(hook.Invoke(null, new object[] { null, new ResolveEventArgs("Other, Version=1.0.0.0") }));
        }

        [Fact]
        public void FrameworkReferenceSelectsListedValues()
        {
            Assert.Equal(-60, FrameworkReference.SelectValue(27));
            Assert.Equal(-1, FrameworkReference.SelectValue(28));
        }

        [Fact]
        public void DecodingAnEncodedTextWithTheSameKeyGivesItBack()
        {
            // Decoding twice with the same key must give the input back, and an empty string stays
            // empty.
            Assert.Equal("Could not resolve type {0}.", StringDecoder.Decode(StringDecoder.Decode("Could not resolve type {0}.", 62052), 62052));
            Assert.Equal("", StringDecoder.Decode("", 62052));
        }
    }
}
