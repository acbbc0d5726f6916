/*
 * Checks that CrashReporter.WriteCrashLog writes one log into a logs folder under the current
 * directory, with a file name that starts with the exception's full type name.
 */
using System;
using System.IO;
using Xunit;

namespace App.Tests
{
	public sealed class CrashReporterTests
	{
		[Fact]
		public void WriteCrashLogWritesTheTypeAndMessageUnderLogsInTheCurrentDirectory()
		{
			string directory = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
			Directory.CreateDirectory(directory);
			string current = Directory.GetCurrentDirectory();
			// The log path is relative to the current directory, so the test points it at a fresh
			// temporary folder and restores it in finally, even if the call throws.
			Directory.SetCurrentDirectory(directory);
			try
			{
				CrashReporter.WriteCrashLog(new InvalidOperationException("boom"));
			}
			finally
			{
				Directory.SetCurrentDirectory(current);
			}

			string log = Assert.Single(Directory.GetFiles(Path.Combine(directory, "logs")));
			string text = File.ReadAllText(log);
			Assert.StartsWith("System.InvalidOperationException-", Path.GetFileName(log));
			Assert.StartsWith("Error type: System.InvalidOperationException." + Environment.NewLine, text);
			Assert.Contains("Error message: boom" + Environment.NewLine, text);
			Assert.Contains("Date: ", text);
			Directory.Delete(directory, true);
		}
	}
}
