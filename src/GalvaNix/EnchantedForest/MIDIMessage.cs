/*
 * A volume message: its type says which volume it sets and value carries the level. Each factory
 * fills in both fields.
 */
namespace GalvaNix.EnchantedForest
{
	public class MIDIMessage
	{
		public enum MessageType
		{
			MasterVolume,
			GlobalVolume
		}

		public MessageType type;
		public float value;

		public static MIDIMessage CreateMasterVolumeMessage(float volume)
		{
			return new MIDIMessage { type = MessageType.MasterVolume, value = volume };
		}

		public static MIDIMessage CreateGlobalVolumeMessage(float volume)
		{
			return new MIDIMessage { type = MessageType.GlobalVolume, value = volume };
		}
	}
}
