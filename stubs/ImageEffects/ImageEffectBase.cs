// Stand-in for Unity's standard-assets ImageEffectBase: an effect's shader and the material made from it.
using UnityEngine;

public class ImageEffectBase : MonoBehaviour
{
	public Shader shader;

	Material mMaterial;

	// Made once, on first use.
	protected Material material
	{
		get
		{
			if (mMaterial == null)
				mMaterial = new Material(shader);
			return mMaterial;
		}
	}
}
