// Stand-in for the Unity engine's Mathf.
using System;

namespace UnityEngine
{
	/// <summary>
	/// Only Clamp and Round exist here, out of Unity's many Mathf members.
	/// </summary>
	public static class Mathf
	{
		public static int Clamp(int value, int min, int max)
		{
			return value < min ? min : value > max ? max : value;
		}

		public static float Clamp(float value, float min, float max)
		{
			return value < min ? min : value > max ? max : value;
		}

		public static float Round(float value)
		{
			return (float)Math.Round(value, MidpointRounding.ToEven);
		}
	}
}
