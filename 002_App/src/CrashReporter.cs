namespace App {
///////////////////////////////////////////////////////////////////////////////
using System;
using System.IO;
///////////////////////////////////////////////////////////////////////////////

public static class CrashReporter {
	/// <summary>
	/// Writes an exception to a log file in the logs directory.
	/// </summary>
	/// <param name="exception"> Exception to output. </param>
	public static void WriteCrashLog(Exception exception) {
		// The logs folder is relative to the current working directory, not the executable's
		// folder.
		string logDirectory = Path.Combine(Directory.GetCurrentDirectory(), "logs");
		if (!Directory.Exists(logDirectory)) Directory.CreateDirectory(logDirectory);
		string type = exception.GetType().ToString();
		// The name holds the exception type and the time to ten-millionths of a second, so two
		// crashes in the same second still get separate files.
		string logFile = string.Format("{0}\\{1}-{2:M-d-y-H.m.s.fffffff}.log", logDirectory, type, DateTime.Now);

		string message = exception.Message;
		string stackTrace = exception.StackTrace;

		string[] stringBuilder = new string[16];
		stringBuilder[0] = "Error type: ";
		stringBuilder[1] = type;
		stringBuilder[2] = ".";
		stringBuilder[3] = Environment.NewLine;
		stringBuilder[4] = Environment.NewLine;
		stringBuilder[5] = "Error message: ";
		stringBuilder[6] = message;
		stringBuilder[7] = Environment.NewLine;
		stringBuilder[8] = Environment.NewLine;
		stringBuilder[9] = "Affected class/file: ";
		stringBuilder[10] = Environment.NewLine;
		stringBuilder[11] = stackTrace;
		stringBuilder[12] = ".";
		stringBuilder[13] = Environment.NewLine;
		stringBuilder[14] = Environment.NewLine;
		stringBuilder[15] = string.Format("Date: {0}", DateTime.Now);

		// Each piece is written in array order; a null message or stack trace is concatenated as
		// empty text.
		File.WriteAllText(logFile, string.Concat(stringBuilder));
	}
}
}
