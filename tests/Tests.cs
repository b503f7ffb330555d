using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using RFID_Controller;
using Xunit;

namespace Tests
{
	/// <summary>
	/// Drives Form1 as Program runs it, with the reader's stand-in fed lines through standard input.
	/// </summary>
	public class FormTests : IDisposable
	{
		private readonly LineReader input = new LineReader();
		private readonly StringWriter output = new StringWriter();
		private readonly Form1 form = new Form1();

		public FormTests()
		{
			// Both streams are redirected before the form is shown, so nothing is read from or
			// written to the real console.
			Console.SetIn(input);
			Console.SetOut(output);
			form.Show();
			WaitFor("attachedLabel", "Attached: " + new Jalvavans.RFID().Name);
		}

		public void Dispose()
		{
			input.Lines.CompleteAdding();
			// A test may already have closed the form itself.
			if (form.IsDisposed)
				return;
			WaitFor("attachedLabel", "Not Attached");
			form.Close();
		}

		[Fact]
		public void AttachShowsTheDeviceAndDetachClearsIt()
		{
			Jalvavans.RFID device = new Jalvavans.RFID();
			WaitFor("serialLabel", " Serial: " + device.SerialNumber);
			WaitFor("versionLabel", " Version: " + device.Version);
			WaitFor("outputsLabel", "Outputs: 2");
			input.Lines.CompleteAdding();
			WaitFor("attachedLabel", "Not Attached");
		}

		[Fact]
		public void TagsShowInTurnAndABlankLineClearsThem()
		{
			input.Lines.Add("0102ABCD");
			WaitFor("tagTextBox", "0102ABCD");
			input.Lines.Add("44AA0F");
			WaitFor("tagTextBox", "44AA0F");
			input.Lines.Add("");
			WaitFor("tagTextBox", "");

			Exception thrown = null;
			AppDomain.CurrentDomain.UnhandledException += (sender, e) => thrown = (Exception)e.ExceptionObject;
			form.Close();
			input.Lines.Add("0102ABCD");
			while (input.Lines.Count > 0)
				Thread.Sleep(10);
			Thread.Sleep(500);
			Assert.Null(thrown);
		}

		[Fact]
		public void ClicksWriteEachBoxToTheDeviceAndCodeWritesNothing()
		{
			// OnClick is protected, so it is called by reflection; for a CheckBox it toggles
			// Checked as a user click would.
			MethodInfo onClick = typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic);
			foreach (string name in new[] { "antennaCheckBox", "ledCheckBox", "output0CheckBox", "output1CheckBox" })
				onClick.Invoke(form.Controls[name], new object[] { EventArgs.Empty });
			Assert.Equal("Antenna: True|LED: True|Output 0: True|Output 1: True|", output.ToString().Replace(Environment.NewLine, "|"));

			((CheckBox)form.Controls["ledCheckBox"]).Checked = false;
			Application.DoEvents();
			Assert.DoesNotContain("LED: False", output.ToString());
		}

		private void WaitFor(string control, string text)
		{
			Stopwatch watch = Stopwatch.StartNew();
			// Gives up after ten seconds, so the assertion below reports the text actually shown.
			while (form.Controls[control].Text != text && watch.Elapsed < TimeSpan.FromSeconds(10))
				Application.DoEvents();
			Assert.Equal(text, form.Controls[control].Text);
		}

		/// <summary>
		/// Standard input whose ReadLine waits for the next line the test hands it.
		/// </summary>
		private class LineReader : TextReader
		{
			public readonly BlockingCollection<string> Lines = new BlockingCollection<string>();

			public override string ReadLine()
			{
				string line;
				// A timeout of -1 waits indefinitely, and TryTake fails once adding is complete
				// and the collection is empty.
				return Lines.TryTake(out line, -1) ? line : null;
			}
		}
	}
}
