/*
 * Checks the audio devices by wiring them into a fresh scene and recording what an Instrument
 * subclass receives. A VolumeDevice is expected to send its volume to every connected device at
 * start and then only when the volume changes. A MetaParameterDevice is expected to push its
 * parameter through each ParameterMap to the volumes. Utils is expected to format a fraction of a
 * day as a time and to log warnings only while DEBUG is on.
 */
using System.Collections.Generic;
using System.Globalization;
using GalvaNix.EnchantedForest;
using Xunit;
using static Host;

public class AudioTests
{
	// Stands for the instrument that plays the sound, which these files do not hold.
	public class Instrument : MIDIDevice
	{
		/// <summary>
		/// Pairs in arrival order; the assertions compare the whole list, so any extra or repeated
		/// message fails them.
		/// </summary>
		public List<(MIDIMessage.MessageType, float)> received = new();
		public override void ReceiveMIDIMessage(MIDIMessage message) => received.Add((message.type, message.value));
	}

	static VolumeDevice Volume(VolumeDevice.DeviceType type, params Instrument[] instruments)
	{
		VolumeDevice volume = New<VolumeDevice>("Volume");
		volume.deviceType = type;
		volume.connectedDevices.AddRange(instruments);
		return volume;
	}

	[Fact]
	public void MetaParameterDrivesTheVolumeOfItsMapsOnChangeOnly()
	{
		Load();
		Instrument instrument = New<Instrument>("Instrument");
		VolumeDevice volume = Volume(VolumeDevice.DeviceType.GlobalVolume, instrument);
		MetaParameterDevice meta = New<MetaParameterDevice>("Meta");
		meta.maps = new List<ParameterMap> { new ParameterMap { volumeDevices = { volume } } };
		Run();
		Assert.Equal(0.5f, volume.volume);
		// Clearing drops the messages from start, so only the change below is counted.
		instrument.received.Clear();
		meta.parameter = 0.8f;
		// Setting the same value again is no change, so exactly one message must arrive.
		meta.parameter = 0.8f;
		Assert.Equal((MIDIMessage.MessageType.GlobalVolume, 0.8f), Assert.Single(instrument.received));
	}

	[Fact]
	public void VolumeDeviceSendsItsVolumeAtStartAndOnChangeToEachDevice()
	{
		Load();
		Instrument first = New<Instrument>("First"), second = New<Instrument>("Second");
		VolumeDevice volume = Volume(VolumeDevice.DeviceType.MasterVolume, first, second);
		Run();
		volume.volume = 0.3f;
		volume.volume = 0.3f;
		// The 0 is the volume sent at start, before it was set; 0.3 appears once, even though it
		// was set twice.
		var expected = new[] { (MIDIMessage.MessageType.MasterVolume, 0f), (MIDIMessage.MessageType.MasterVolume, 0.3f) };
		Assert.Equal(expected, first.received);
		Assert.Equal(expected, second.received);
	}

	[Fact]
	public void UtilsTellTheTimeOfDayAndWarnOnlyInDebug()
	{
		// Invariant culture keeps the time's separator and digits the same on every machine.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Assert.Equal("12:00", Utils.TimeInHours(0.5f));
		Assert.Empty(Log(() => Utils.LogWarning("quiet")));
		Utils.DEBUG = true;
		// Finally turns the static flag back off, so later tests start with DEBUG off.
		try { Assert.Equal("Warning: loud", Log(() => Utils.LogWarning("loud"))); }
		finally { Utils.DEBUG = false; }
	}
}
