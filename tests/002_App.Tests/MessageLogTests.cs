/*
 * Checks that MessageLog keeps at most as many entries as its constructor is given, dropping the
 * oldest, and stores each value as text.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Threading;
using Xunit;

namespace App.Tests
{
	public sealed class MessageLogTests
	{
		[Fact]
		public void EveryAddDropsTheOldestEntryPastTheLimit()
		{
			CultureInfo culture = Thread.CurrentThread.CurrentCulture;
			// Invariant culture fixes the formatting: 1234.5 becomes 1,234.500 and true becomes
			// True.
			Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
			var log = new MessageLog(2);

			log.Add("first");
			log.Add(1);
			log.Add(true);
			log.Add(1234.5);
			// The Log field is private, so the queue is read by reflection.
			var entries = (Queue<string>)typeof(MessageLog).GetField("Log", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(log);

			Assert.Equal(new[] { "True", "1,234.500" }, entries);
			log.Add("last");
			Assert.Equal(new[] { "1,234.500", "last" }, entries);
			Thread.CurrentThread.CurrentCulture = culture;
		}
	}
}
