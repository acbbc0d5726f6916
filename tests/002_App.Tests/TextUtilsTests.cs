/*
 * CountWords splits on spaces only, so tabs and newlines join pieces into one word, and repeated
 * or edge spaces add no words.
 */
using Xunit;

namespace App.Tests
{
	public sealed class TextUtilsTests
	{
		[Theory]
		[InlineData("a  b", 2)]
		[InlineData(" one two ", 2)]
		[InlineData("tab\tand\nnewline", 1)]
		[InlineData("", 0)]
		public void CountWordsCountsTheNonEmptyPiecesBetweenSpaces(string text, int words)
		{
			Assert.Equal(words, TextUtils.CountWords(text));
		}
	}
}
