/*
 * Sets one value as the volume of every listed VolumeDevice; with an empty list it does nothing.
 */
using System.Collections.Generic;
namespace GalvaNix.EnchantedForest
{
	[System.Serializable]
	public class ParameterMap
	{
		public List<VolumeDevice> volumeDevices = new List<VolumeDevice>();

		public void Send(float value)
		{
			for(int i=0;i<volumeDevices.Count;i++)
			{
				volumeDevices[i].volume = value;
			}
		}
	}
}
