/*
 * A MIDIDevice that turns its volume into a master or global volume MIDI message, depending on
 * deviceType. It sends that message at Start and again whenever the volume changes.
 */
using UnityEngine;
namespace GalvaNix.EnchantedForest
{
	public class VolumeDevice : MIDIDevice 
	{
		[System.Serializable]
		public enum DeviceType
		{
			MasterVolume,
			GlobalVolume
		}

		public VolumeDevice.DeviceType deviceType;

		private float m_volume;

		public float volume
		{
			get 
			{
				return m_volume;
			}
			set 
			{
				// Assigning the current value sends nothing, so repeated writes of the same volume
				// produce no messages.
				if(value != m_volume)
				{
					m_volume = value;
					Send();
				}
			}
		}

		// Use this for initialization
		void Start () 
		{
			Send();
		}

		void Send()
		{
			switch(deviceType)
			{
				case VolumeDevice.DeviceType.MasterVolume:
					this.SendMIDIMessage(MIDIMessage.CreateMasterVolumeMessage(this.volume));
					break;
				case VolumeDevice.DeviceType.GlobalVolume:
					this.SendMIDIMessage(MIDIMessage.CreateGlobalVolumeMessage(this.volume));
					break;
				// Reached only if deviceType holds a value outside the two named cases.
				default:
					Debug.LogWarning("Unknown device type.");
					break;
			}
		}
	}

}
