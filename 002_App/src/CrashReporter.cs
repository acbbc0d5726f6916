/*
 * Writes an exception's type, message and stack trace to a new log file in a logs folder under the
 * current working directory, creating that folder when needed.
 */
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
		string logDirectory = Path.Combine(Directory.GetCurrentDirectory(), "logs");
		if (!Directory.Exists(logDirectory)) Directory.CreateDirectory(logDirectory);
		string type = exception.GetType().ToString();
		// The file name joins the exception type with a timestamp down to the ten-millionth of a
		// second, so crashes at different moments get distinct files; the path separator is a
		// fixed backslash.
		string logFile = string.Format("{0}\\{1}-{2:M-d-y-H.m.s.fffffff}.log", logDirectory, type, DateTime.Now);

		string message = exception.Message;
		string stackTrace = exception.StackTrace;

		string[] pieces = new string[16];
		pieces[0] = "Error type: ";
		pieces[1] = type;
		pieces[2] = ".";
		pieces[3] = Environment.NewLine;
		pieces[4] = Environment.NewLine;
		pieces[5] = "Error message: ";
		pieces[6] = message;
		pieces[7] = Environment.NewLine;
		pieces[8] = Environment.NewLine;
		pieces[9] = "Affected class/file: ";
		pieces[10] = Environment.NewLine;
		pieces[11] = stackTrace;
		pieces[12] = ".";
		pieces[13] = Environment.NewLine;
		pieces[14] = Environment.NewLine;
		// DateTime.Now is read again for the Date line, so it can differ slightly from the
		// timestamp in the file name.
		pieces[15] = string.Format("Date: {0}", DateTime.Now);

		File.WriteAllText(logFile, string.Concat(pieces));
	}
}
}
