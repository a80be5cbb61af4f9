using System.Collections.Generic;
using UnityEngine;
namespace GalvaNix.EnchantedForest
{
	public class MIDIDevice : MonoBehaviour
	{
		public List<MIDIDevice> connectedDevices = new List<MIDIDevice>();

		public void SendMIDIMessage(MIDIMessage message)
		{
			for(int i=0;i<connectedDevices.Count;i++)
			{
				connectedDevices[i].ReceiveMIDIMessage(message);
			}
		}

		/// <summary>
		/// A receiving device, such as the instrument that plays the sound, overrides this.
		/// </summary>
		public virtual void ReceiveMIDIMessage(MIDIMessage message)
		{
		}
	}
}
