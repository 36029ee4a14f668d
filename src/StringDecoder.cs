/*
 * XORs each character with the low 16 bits of the key through one shared Decoder instance.
 * Applying the same key a second time restores the original text.
 */
using System;

namespace App.Loading
{
    internal sealed class StringDecoder
    {
        public static string Decode(string text, int key) => Decoder.Instance.Transform(text, key);
        private sealed class Decoder
        {
            private Decoder() { }
            /// <summary>
            /// Characters are changed in place in a copied array, and the backward loop order has
            /// no effect on the result.
            /// </summary>
            public string Transform(string text, int key) { char[] chars = text.ToCharArray(); for (int index = text.Length - 1; index >= 0; index--) chars[index] = (char)(chars[index] ^ key); return new String(chars); }
            public static readonly Decoder Instance = new Decoder();
        }
    }
}
