/*
 * Passes ImageEffectBase's material with the angle, center and radius fields to
 * ImageEffects.RenderDistortion, which writes the distorted image to the destination.
 */
using UnityEngine;

[ExecuteInEditMode]
[AddComponentMenu("Image Effects/Displacement/Twirl")]
public class TwirlEffect : ImageEffectBase
{
  public Vector2 radius = new Vector2(0.3f, 0.3f);
  public float angle = 50f;
  public Vector2 center = new Vector2(0.5f, 0.5f);

  private void OnRenderImage (RenderTexture source, RenderTexture destination)
  {
    ImageEffects.RenderDistortion(this.material, source, destination, this.angle, this.center, this.radius);
  }
}
