// Stand-in for the Unity engine (UnityEngine): LayerMask, own code written from the game's calls.
namespace UnityEngine
{
	public struct LayerMask
	{
		// the engine's built-in layer names; user layers 8..31 have none here
		static readonly string[] names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };

		int m_Mask;

		public int value
		{
			get { return m_Mask; }
			set { m_Mask = value; }
		}

		public static implicit operator int(LayerMask mask) { return mask.m_Mask; }

		public static implicit operator LayerMask(int intVal)
		{
			LayerMask m = new LayerMask();
			m.m_Mask = intVal;
			return m;
		}

	}
}
