/*
 * Draws random integers, clamped doubles, characters and strings from one shared System.Random,
 * with characters looked up in a table the static constructor loads from EmbeddedData.
 */
using Microsoft.Xna.Framework;

namespace App {
    public static class RandomText {
        private static readonly System.Random random;
        private static readonly System.Collections.Generic.Dictionary<int, char> characterMap;
        static RandomText() {
            random = new System.Random();
            var map = new System.Collections.Generic.Dictionary<int, char>();
            // Reads 94 pairs of ints, a key and then a character code, eight bytes apart;
            // Dictionary.Add throws on a repeated key.
            for (int offset = 2092; offset <= 2836; offset += 8) {
                map.Add(EmbeddedData.ReadInt(offset), (char)EmbeddedData.ReadInt(offset + 4));
            }
            characterMap = map;
        }
        public static int NextInt(int min, int max) {
            max += EmbeddedData.ReadInt(2068);
            return random.Next(min, max);
        }
        public static double NextClampedDouble(int min, int max) {
            // NextDouble is below 1, so with min 2, max 10 and a draw of 0.9 the sum is 11, then
            // clamped to 10.
            var value = min + max * random.NextDouble();
            if (value > max) {
                value = max;
            }
            return value;
        }
        public static char NextChar() {
            // The drawn index must be a key loaded by the constructor, or the lookup throws.
            var index = NextInt(EmbeddedData.ReadInt(2072), characterMap.Count);
            return characterMap[index];
        }
        public static string NextString(int length = 2) {
            if (length < EmbeddedData.ReadInt(2076)) {
                length = EmbeddedData.ReadInt(2080);
            }
            var result = "";
            for (int i = EmbeddedData.ReadInt(2084); i < length; i += EmbeddedData.ReadInt(2088)) {
                char character = NextChar();
                result += character;
            }
            return result;
        }
        public static Color DefaultColor() {
            return default;
        }
    }
}
