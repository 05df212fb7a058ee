/*
 * Starts the message loop on an STA thread, with the game form as the main window.
 */
using System;
using System.Windows.Forms;

namespace grafika
{
	internal sealed class Program
	{
		[STAThread]
		private static void Main(string[] args)
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			Application.Run(new MainForm());
		}
		
	}
}
