/*
 * Entry point that runs the form's message loop until it closes.
 */
using System;
using System.Windows.Forms;

namespace RFID_Controller
{
	static class Program
	{
		[MTAThread]
		static void Main()
		{
			Application.Run(new Form1());
		}
	}
}
