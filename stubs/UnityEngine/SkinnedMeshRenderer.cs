// Stand-in for the Unity engine's SkinnedMeshRenderer: materials and blend-shape weights.
using System.Collections.Generic;

namespace UnityEngine
{
	public class SkinnedMeshRenderer : Component
	{
		public Material[] materials = new Material[0];
		readonly Dictionary<int, float> weights = new Dictionary<int, float>();

		public void SetBlendShapeWeight(int index, float value)
		{
			weights[index] = value;
		}

		public float GetBlendShapeWeight(int index)
		{
			return weights.TryGetValue(index, out float value) ? value : 0;
		}
	}
}
