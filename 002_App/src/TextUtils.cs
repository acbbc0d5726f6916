namespace App {
///////////////////////////////////////////////////////////////////////////////
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System.Linq;
///////////////////////////////////////////////////////////////////////////////

/// <summary>
/// Provides helper methods for strings.
/// </summary>
public static class TextUtils {
	/// <summary>
	/// Measures a string with the given SpriteFont.
	/// </summary>
	/// <param name="string"> String to measure. </param>
	/// <param name="spriteFont"> SpriteFont of this given string. </param>
	/// <returns> A 2D vector of the size of the given string using the given SpriteFont. </returns>
	public static Vector2 MeasureString(string @string, SpriteFont spriteFont) {
		return spriteFont.MeasureString(@string);
	}

	/// <summary>
	/// Measures a string with the given SpriteFont and scale.
	/// </summary>
	/// <param name="string"> String to measure. </param>
	/// <param name="spriteFont"> SpriteFont of this given string. </param>
	/// <param name="scale"> Scale of the string. </param>
	/// <returns> A 2D vector of the scaled size of the given string using the given SpriteFont. </returns>
	public static Vector2 MeasureString(string @string, SpriteFont spriteFont, float scale) {
		// Scales the measured size evenly on both axes, so a scale of 2 turns a 40 by 10 size into
		// 80 by 20.
		return spriteFont.MeasureString(@string) * scale;
	}

	/// <summary>
	/// Counts the words in a string.
	/// </summary>
	/// <param name="string"> String to count the words of. </param>
	/// <returns> The number of words. </returns>
	public static int CountWords(string @string) {
		char[] spaces = { ' ' };
		// Only the space character separates words; tabs and newlines stay inside a word.
		string[] words = @string.Split(spaces);
		// Consecutive spaces create empty entries, and those are not counted, so "a  b" counts 2.
		return words.Count(IsWord);
	}

	private static bool IsWord(string word) {
		// Any non-empty piece counts, so a one-letter word counts too.
		return word.Length > 0;
	}
}
}
