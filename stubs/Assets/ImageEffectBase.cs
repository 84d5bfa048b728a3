// Stand-in for ImageEffectBase of Unity's Standard Assets image effects: each effect gets a
// material of its own, named after the effect; there is no shader behind it.
using UnityEngine;

public class ImageEffectBase : MonoBehaviour
{
	private Material effectMaterial;

	protected Material material
	{
		get
		{
			if (effectMaterial == null)
			{
				effectMaterial = new Material();
				effectMaterial.name = GetType().Name;
			}
			return effectMaterial;
		}
	}
}
