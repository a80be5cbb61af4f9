/*
 * A serializable class with no fields or behaviour.
 */
namespace GalvaNix.EnchantedForest
{
	[System.Serializable]
	public class Clip
	{
	}
}
