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
}
