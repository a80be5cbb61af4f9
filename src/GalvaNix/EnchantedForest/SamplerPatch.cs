/*
 * Serializable bundle of sampler settings; its defaults are four voices, full master volume,
 * envelope on and a release of 3.
 */
using System.Collections.Generic;
using UnityEngine;
namespace GalvaNix.EnchantedForest
{
	[System.Serializable]
	public class SamplerPatch
	{
		public float Attack;
		public float velocitySensitivity;
		public float PitchRandomization;
		public float PanRandomization;
		public int Polyphony = 4;
		public float MasterVolume = 1.0f;
		public List<Clip> Clips;
		public bool useEnvelope = true;
		public float Release = 3.0f;
		
	}

}
