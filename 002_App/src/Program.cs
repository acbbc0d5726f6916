/*
 * Runs the editor's game loop; any exception from Run is logged and shown in an error box, and the
 * game is disposed in every case.
 */
namespace App {
///////////////////////////////////////////////////////////////////////////////
using System;
using System.Windows.Forms;
///////////////////////////////////////////////////////////////////////////////

public static class Program {

	[STAThread] static void Main() {
		// Construction happens outside the try, so an exception thrown here is neither logged nor
		// shown.
		MainGame mapEditor = new MainGame();
		try {
			mapEditor.Run();
		} catch (Exception exception) {
			CrashReporter.WriteCrashLog(exception);
			MessageBox.Show(string.Concat(exception.Message, Environment.NewLine, Environment.NewLine, "Void_Source stopped functioning."), string.Concat("Application error: ", exception.GetType().ToString()), MessageBoxButtons.OK);
		} finally {
			if (mapEditor != null) mapEditor.Dispose();
		}
	}
}
}
