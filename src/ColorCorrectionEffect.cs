/*
 * Recolours each rendered camera frame by giving textureRamp to the inherited material as
 * _RampTex, then blitting source through it.
 */
using UnityEngine;

[AddComponentMenu("Image Effects/Color Correction (Ramp)")]
[ExecuteInEditMode]
public class ColorCorrectionEffect : ImageEffectBase 
{
	public Texture textureRamp;
	// Called by camera to apply image effect
	void OnRenderImage (RenderTexture source, RenderTexture destination)
	{
	    material.SetTexture("_RampTex", textureRamp);
		Graphics.Blit (source, destination, material);
	}
}
