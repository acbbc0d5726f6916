// Stand-in for the program's hidden value table, which the source does not hold: every read throws
// MissingManifestResourceException naming the reader and the slot. Nothing is decoded or returned
// in place of a value.
using System.Resources;

namespace App
{
    public static class EmbeddedDataReader
    {
        public static int ReadInt32(int slot) => throw Missing("EmbeddedDataReader.ReadInt32", slot);
        public static float ReadSingle(int slot) => throw Missing("EmbeddedDataReader.ReadSingle", slot);
        public static double ReadDouble(int slot) => throw Missing("EmbeddedDataReader.ReadDouble", slot);

        internal static MissingManifestResourceException Missing(string reader, int slot) =>
            new MissingManifestResourceException(
                $"{reader}({slot}): the program's value table is not in the source.");
    }

    public static class EmbeddedStringReader
    {
        public static string ReadPrefixedString(int slot) =>
            throw EmbeddedDataReader.Missing("EmbeddedStringReader.ReadPrefixedString", slot);
    }

    /// <summary>String slot n of the table.</summary>
    public static class Strings
    {
        public static string S_6138 => EmbeddedStringReader.ReadPrefixedString(6138);
        public static string S_6251 => EmbeddedStringReader.ReadPrefixedString(6251);
        public static string S_6972 => EmbeddedStringReader.ReadPrefixedString(6972);
        public static string S_7029 => EmbeddedStringReader.ReadPrefixedString(7029);
        public static string S_7052 => EmbeddedStringReader.ReadPrefixedString(7052);
        public static string S_7073 => EmbeddedStringReader.ReadPrefixedString(7073);
        public static string S_7110 => EmbeddedStringReader.ReadPrefixedString(7110);
        public static string S_7161 => EmbeddedStringReader.ReadPrefixedString(7161);
        public static string S_7236 => EmbeddedStringReader.ReadPrefixedString(7236);
        public static string S_7313 => EmbeddedStringReader.ReadPrefixedString(7313);
    }
}
