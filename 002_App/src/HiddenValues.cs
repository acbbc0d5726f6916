// Stands in for the program's hidden value table, which the source does not hold. The code reads
// its numbers and strings from that table by slot; here every read throws
// MissingManifestResourceException naming the reader and the slot. Nothing is decoded or guessed.
using System.Resources;

namespace App
{
	public static class EmbeddedData
	{
		public static int ReadInt(int slot) => throw Missing("EmbeddedData.ReadInt", slot);

		public static float ReadFloat(int slot) => throw Missing("EmbeddedData.ReadFloat", slot);

		public static double ReadDouble(int slot) => throw Missing("EmbeddedData.ReadDouble", slot);

		internal static MissingManifestResourceException Missing(string reader, int slot) =>
			new MissingManifestResourceException(string.Format("{0}({1}): the hidden value table is not in the source.", reader, slot));
	}

	public static class StringResources
	{
		public static string ReadString(int slot) => throw EmbeddedData.Missing("StringResources.ReadString", slot);
	}
}
