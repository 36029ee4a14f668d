/*
 * Checks that TypeBinder, built from an expected return or member type and optional generic
 * arguments, makes reflection lookups pick only members of that type. It covers both GetMethod and
 * InvokeMember, as well as properties and fields. It also checks that ChangeType converts a
 * parsable string and gives null for an unconvertible object.
 */
using System;
using System.Reflection;
using Xunit;

namespace App.Loading.Tests
{
    public class TypeBinderTests
    {
        private const BindingFlags PublicStatic = BindingFlags.Public | BindingFlags.Static;

        [Fact]
        public void SelectsAndInvokesMethodsByExactSignature()
        {
            Assert.Equal(typeof(Math).GetMethod("Max", new[] { typeof(long), typeof(long) }), typeof(Math).GetMethod("Max", PublicStatic, new TypeBinder(typeof(long)), new[] { typeof(long), typeof(long) }, null));
            // The same lookup with an int return type finds no match and returns null rather than
            // another Max overload.
            Assert.Null(typeof(Math).GetMethod("Max", PublicStatic, new TypeBinder(typeof(int)), new[] { typeof(long), typeof(long) }, null));
            // The generic argument list closes Array.IndexOf<T> over string, as the next assertion
            // confirms.
            MethodInfo indexOf = typeof(Array).GetMethod("IndexOf", PublicStatic, new TypeBinder(typeof(int), new[] { typeof(string) }), new[] { typeof(string[]), typeof(string) }, null);
            Assert.Equal(new[] { typeof(string) }, indexOf.GetGenericArguments());
            Assert.Equal(7, typeof(Math).InvokeMember("Max", BindingFlags.InvokeMethod | PublicStatic, new TypeBinder(typeof(int)), null, new object[] { 3, 7 }));
            Assert.Equal(1, typeof(Array).InvokeMember("IndexOf", BindingFlags.InvokeMethod | PublicStatic, new TypeBinder(typeof(int), new[] { typeof(string) }), null, new object[] { new[] { "a", "b" }, "b" }));
            // A null argument still binds to a Concat overload with a string result, and the call
            // returns "a".
            Assert.Equal("a", typeof(string).InvokeMember("Concat", BindingFlags.InvokeMethod | PublicStatic, new TypeBinder(typeof(string)), null, new object[] { "a", null }));
            Assert.Equal(12, new TypeBinder(typeof(int)).ChangeType("12", typeof(int), null));
            // An object with no conversion to int gives null instead of throwing.
            Assert.Null(new TypeBinder(typeof(int)).ChangeType(new object(), typeof(int), null));
        }

        /// <summary>
        /// Public fields of types int and string give BindToField a typed pair to choose between.
        /// </summary>
        public int Number;
        public string Text;

        [Fact]
        public void SelectsPropertiesAndFieldsByTheirType()
        {
            Assert.Equal(typeof(string).GetProperty("Chars"), typeof(string).GetProperty("Chars", BindingFlags.Public | BindingFlags.Instance, new TypeBinder(typeof(char)), typeof(char), new[] { typeof(int) }, null));
            // Asking for an int-typed indexer on string finds nothing, since Chars returns char.
            Assert.Null(typeof(string).GetProperty("Chars", BindingFlags.Public | BindingFlags.Instance, new TypeBinder(typeof(int)), typeof(int), new[] { typeof(int) }, null));
            FieldInfo[] fields = { typeof(TypeBinderTests).GetField("Number"), typeof(TypeBinderTests).GetField("Text") };
            Assert.Equal(fields[1], new TypeBinder(typeof(void)).BindToField(BindingFlags.Public, fields, "x", null));
            // With a void binder, Text is chosen over Number whether the bound value is "x" or
            // null.
            Assert.Equal(fields[1], new TypeBinder(typeof(void)).BindToField(BindingFlags.Public, fields, null, null));
        }
    }
}
