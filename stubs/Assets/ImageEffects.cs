// Stand-in for ImageEffects of Unity's Standard Assets image effects: the distortion is handed to
// the effect's material as its angle, center and radius, and the frame goes through it.
using UnityEngine;

public class ImageEffects
{
	public static void RenderDistortion(Material material, RenderTexture source, RenderTexture destination, float angle, Vector2 center, Vector2 radius)
	{
		material.SetFloat("_Angle", angle);
		material.SetVector("_Center", center);
		material.SetVector("_Radius", radius);
		Graphics.Blit(source, destination, material);
	}
}
