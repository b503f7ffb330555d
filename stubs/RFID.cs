// Stand-in for the RFID reader device, whose reader and driver can't be had here.
// Tags are typed on standard input, a line each: a blank line loses the tag in range and the end
// of input detaches the reader; after close() no event is raised. Each setting written to the device
// is printed on standard output.
using System;
using System.Threading;
using Jalvavans.Events;

namespace Jalvavans
{
	/// <summary>
	/// Stand-in for the RFID reader device.
	/// </summary>
	public class RFID
	{
		public event AttachEventHandler Attach;
		public event DetachEventHandler Detach;
		public event TagEventHandler Tag;
		public event TagEventHandler TagLost;

		/// <summary>
		/// The reader's two digital outputs.
		/// </summary>
		public readonly Outputs outputs = new Outputs();

		public string Name { get { return "RFID Reader Stand-in"; } }
		public int SerialNumber { get { return 10001; } }
		public int Version { get { return 100; } }

		private volatile bool closed;

		public bool Antenna
		{
			set { Console.WriteLine("Antenna: " + value); }
		}

		public bool LED
		{
			set { Console.WriteLine("LED: " + value); }
		}

		/// <summary>
		/// Starts the library thread, which attaches the reader and then reads tags from standard input.
		/// </summary>
		public void open()
		{
			Thread thread = new Thread(read);
			thread.IsBackground = true;
			thread.Start();
		}

		/// <summary>
		/// Closes the device; the library thread raises no event after it.
		/// </summary>
		public void close()
		{
			closed = true;
		}

		private void read()
		{
			if (Attach != null)
				Attach(this, new AttachEventArgs());
			string tag = null;
			string line;
			while ((line = Console.In.ReadLine()) != null && !closed)
			{
				line = line.Trim();
				if (line.Length > 0)
				{
					tag = line;
					if (Tag != null)
						Tag(this, new TagEventArgs(tag));
				}
				else if (tag != null)
				{
					if (TagLost != null)
						TagLost(this, new TagEventArgs(tag));
					tag = null;
				}
			}
			if (Detach != null && !closed)
				Detach(this, new DetachEventArgs());
		}

		/// <summary>
		/// The reader's digital outputs; an index outside them throws as an array does.
		/// </summary>
		public class Outputs
		{
			private readonly bool[] states = new bool[2];

			public int Count { get { return states.Length; } }

			public bool this[int index]
			{
				set { states[index] = value; Console.WriteLine("Output " + index + ": " + value); }
			}
		}
	}
}
