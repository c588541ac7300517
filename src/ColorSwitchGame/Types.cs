/*
 * Serializable data classes edited in the Inspector: spawn entries with a chance value, messages
 * sent on touch with a target tag and float argument, and waypoints with wait times.
 */
using UnityEngine;

namespace ColorSwitchGame
{
	namespace Types
	{
		[System.Serializable]
		public class Spawn
		{
			public Transform spawnObject;
			public int       spawnChance = 1;
		}

		[System.Serializable]
		public class TouchFunction
		{
			public string functionName = "ChangeScore";
			public string targetTag = "GameController";
			public float functionParameter;
		}

		[System.Serializable]
		public class Waypoint
		{
			public Vector2 waypoint;
			public float waitTime;
		}
	}
}
