using System;

namespace Jalvavans.Events
{
    /// <summary>
    /// Event Data for the Packet Event.
    /// </summary>
    public class PacketEventArgs : EventArgs
    {
		/// <summary>
		/// The received packet as an array of byte.
		/// The packet data is copied and is not subject to change. The contents of the packet are defined by your jalvavan.
		/// 
		/// </summary>
		public readonly byte[] Packet;

		/// <summary>
		/// A null packet throws here; an empty one gives an empty copy.
		/// </summary>
		internal PacketEventArgs(byte[] Packet)
        {
			// Copying lets the caller reuse its buffer without changing what subscribers see.
			this.Packet = new byte[Packet.Length];
			for (int i = 0; i < Packet.Length; i++)
				this.Packet[i] = Packet[i];
        }
    }

	/// <summary>
	/// Represents the method that will handle a Packet event.
	/// </summary>
	public delegate void PacketEventHandler(object sender, PacketEventArgs e);

	/// <summary>
	/// Event Data for the Attach Event. The attached device is the sender.
	/// </summary>
	public class AttachEventArgs : EventArgs
	{
		internal AttachEventArgs()
		{
		}
	}

	/// <summary>
	/// Represents the method that will handle an Attach event.
	/// </summary>
	public delegate void AttachEventHandler(object sender, AttachEventArgs e);

	/// <summary>
	/// Event Data for the Detach Event. The detached device is the sender.
	/// </summary>
	public class DetachEventArgs : EventArgs
	{
		internal DetachEventArgs()
		{
		}
	}

	/// <summary>
	/// Represents the method that will handle a Detach event.
	/// </summary>
	public delegate void DetachEventHandler(object sender, DetachEventArgs e);

	/// <summary>
	/// Event Data for the Tag and TagLost Events.
	/// </summary>
	public class TagEventArgs : EventArgs
	{
		/// <summary>
		/// The tag's text.
		/// </summary>
		public readonly string Tag;

		internal TagEventArgs(string Tag)
		{
			this.Tag = Tag;
		}
	}

	/// <summary>
	/// Represents the method that will handle a Tag or TagLost event.
	/// </summary>
	public delegate void TagEventHandler(object sender, TagEventArgs e);
}
