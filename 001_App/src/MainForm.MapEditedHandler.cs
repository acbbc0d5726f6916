/*
 * Declares a delegate type, nested in MainForm, for handlers that take a sender and an integer.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using NetVips;
using Newtonsoft.Json;
using Image = System.Drawing.Image;

namespace App
{
	public sealed partial class MainForm : Form
	{
		/// <summary>
		/// Handlers get the source object and the new interval, and return nothing.
		/// </summary>
		public delegate void MapEditedHandler(object sender, int newInterval);
	}
}
