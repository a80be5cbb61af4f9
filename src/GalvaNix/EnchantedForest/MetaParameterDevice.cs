/*
 * Holds one parameter value and pushes it to every map in the list, once at Start and again
 * whenever the value changes.
 */
using System.Collections.Generic;
using UnityEngine;
namespace GalvaNix.EnchantedForest
{
	public class MetaParameterDevice : MonoBehaviour 
	{
		public List<ParameterMap> maps;

		private float m_parameter = 0.5f;
		public float parameter
		{
			get 
			{
				return m_parameter;
			}
			set 
			{
				// Writing the same value again sends nothing.
				if(value != m_parameter)
				{
					m_parameter = value;
					SendParameters();
				}
			}
		}

		// Use this for initialization
		void Start () 
		{
			SendParameters();
		}

		void SendParameters()
		{
			for(int i=0;i<maps.Count;i++)
			{
				maps[i].Send(parameter);
			}
		}
	}
}
