/*
 * Fades objects that stand between the camera and its pivot. Each Update casts from MasterCamera's
 * cam to its rotationObject. It first undoes every fade recorded on the previous frame, then gives
 * each hit renderer the fadeShader and lowers its alpha. Four parallel lists hold, at one shared
 * index, the collider, renderer, original shader and original alpha of each faded renderer. Awake
 * has to find a MasterCamera on the same GameObject before Update runs.
 */
using System.Collections.Generic;
using UnityEngine;

public class MCLOSFade : MonoBehaviour
{
	public LayerMask fadeLayer;

	public float fadeOutAlpha = 0.2f;

	public string fadeShader = "Transparent/Diffuse";

	private MasterCamera camController;

	/// <summary>
	/// Holds the latest RaycastAll result, which is replaced every frame.
	/// </summary>
	private RaycastHit[] fadeHits;

	/// <summary>
	/// Entry i of this list and the next three describes the same faded renderer, so all four grow
	/// and shrink together.
	/// </summary>
	private List<Collider> fadeHitCollider = new List<Collider>();

	private List<Renderer> fadeHitRenderer = new List<Renderer>();

	private List<Shader> fadeHitShader = new List<Shader>();

	private List<float> fadeHitShaderAlpha = new List<float>();

	private void Awake()
	{
		camController = GetComponent<MasterCamera>();
	}

	private void Update()
	{
		// The cast runs along the full camera-to-pivot vector and uses its own magnitude as the
		// limit, so it only hits objects between the two.
		Vector3 lineOfSight = camController.rotationObject.transform.position - camController.cam.transform.position;
		Debug.DrawRay(camController.cam.transform.position, lineOfSight, Color.green);
		fadeHits = Physics.RaycastAll(camController.cam.transform.position, lineOfSight, lineOfSight.magnitude, fadeLayer);
		if (fadeHitCollider.Count > 0)
		{
			// The loop walks backward, so the current index is always the last entry, and the
			// removals below can safely drop the tail.
			for (int index = fadeHitCollider.Count - 1; index >= 0; index--)
			{
				Collider collider = fadeHitCollider[index];
				List<Renderer> renderers = new List<Renderer>();
				// A collider's own renderer wins. Child renderers are used only when it has none. A
				// destroyed collider has nothing left to restore.
				if (collider && collider.GetComponent<Renderer>())
				{
					renderers.Add(collider.GetComponent<Renderer>());
				}
				if (renderers.Count == 0 && collider)
				{
					Renderer[] childRenderers = collider.gameObject.GetComponentsInChildren<Renderer>();
					for (int i = 0; i < childRenderers.Length; i++)
					{
						renderers.Add(childRenderers[i]);
					}
				}
				for (int j = 0; j < renderers.Count; j++)
				{
					// Each entry restores the one renderer whose shader and alpha it saved.
					if (renderers[j] && renderers[j] == fadeHitRenderer[index])
					{
						renderers[j].material.shader = fadeHitShader[index];
						if (renderers[j].material.HasProperty("_Color"))
						{
							renderers[j].material.color = new Color(renderers[j].material.color.r, renderers[j].material.color.g, renderers[j].material.color.b, fadeHitShaderAlpha[index]);
						}
					}
				}
				fadeHitShader.RemoveAt(fadeHitShader.Count - 1);
				fadeHitShaderAlpha.RemoveAt(fadeHitShaderAlpha.Count - 1);
				fadeHitCollider.RemoveAt(fadeHitCollider.Count - 1);
				fadeHitRenderer.RemoveAt(fadeHitRenderer.Count - 1);
			}
		}
		for (int k = 0; k < fadeHits.Length; k++)
		{
			RaycastHit hit = fadeHits[k];
			List<Renderer> hitRenderers = new List<Renderer>();
			if (hit.collider.GetComponent<Renderer>())
			{
				hitRenderers.Add(hit.collider.GetComponent<Renderer>());
			}
			if (hitRenderers.Count == 0)
			{
				Renderer[] hitChildRenderers = hit.collider.gameObject.GetComponentsInChildren<Renderer>();
				for (int l = 0; l < hitChildRenderers.Length; l++)
				{
					hitRenderers.Add(hitChildRenderers[l]);
				}
			}
			for (int m = 0; m < hitRenderers.Count; m++)
			{
				// Renderers that already show the fade are skipped, such as one reached through
				// two hit colliders in the same frame, so the faded state is never saved as the
				// original.
				if (hitRenderers[m].material.shader.name == fadeShader && hitRenderers[m].material.color.a == fadeOutAlpha)
				{
					continue;
				}
				fadeHitCollider.Add(hit.collider);
				fadeHitRenderer.Add(hitRenderers[m]);
				if (hitRenderers[m])
				{
					fadeHitShader.Add(hitRenderers[m].material.shader);
					if (hitRenderers[m].material.HasProperty("_Color"))
					{
						fadeHitShaderAlpha.Add(hitRenderers[m].material.color.a);
					}
					else
					{
						// A material without _Color gets alpha 1, which keeps the alpha list the
						// same length as the other three.
						fadeHitShaderAlpha.Add(1f);
					}
					hitRenderers[m].material.shader = Shader.Find(fadeShader);
					hitRenderers[m].material.color = new Color(hitRenderers[m].material.color.r, hitRenderers[m].material.color.g, hitRenderers[m].material.color.b, fadeOutAlpha);
				}
			}
		}
	}
}
