/*
 * Makes the same RenderDistortion call as the twirl effect, with a default radius of 0.4 instead
 * of 0.3.
 */
using UnityEngine;

[ExecuteInEditMode]
[AddComponentMenu("Image Effects/Displacement/Vortex")]
public class VortexEffect : ImageEffectBase
{
  public Vector2 radius = new Vector2(0.4f, 0.4f);
  public float angle = 50f;
  public Vector2 center = new Vector2(0.5f, 0.5f);

  private void OnRenderImage (RenderTexture source, RenderTexture destination)
  {
    ImageEffects.RenderDistortion(this.material, source, destination, this.angle, this.center, this.radius);
  }
}
