using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Fades everything on the line from the camera to rotationObject and restores it on the next
/// frame.
/// </summary>
public class MCLOSFade : MonoBehaviour
{
	public LayerMask fadeLayer;

	public float fadeOutAlpha = 0.2f;

	public string fadeShader = "Transparent/Diffuse";

	private MasterCamera camController;

	private RaycastHit[] fadeHits;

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
		Vector3 vector = camController.rotationObject.transform.position - camController.cam.transform.position;
		Debug.DrawRay(camController.cam.transform.position, vector, Color.green);
		fadeHits = Physics.RaycastAll(camController.cam.transform.position, vector, vector.magnitude, fadeLayer);
		// Restore before fading, so objects no longer in the way get back their saved shader and
		// alpha.
		if (fadeHitCollider.Count > 0)
		{
			// The three lists are parallel. Walking from the end makes RemoveAt(Count - 1) drop
			// the entry at index.
			for (int num = fadeHitCollider.Count; num > 0; num--)
			{
				int index = num - 1;
				Collider collider = fadeHitCollider[index];
				List<Renderer> list = new List<Renderer>();
				// A collider's own renderer wins. Child renderers are used only when it has none. A
				// destroyed collider has nothing left to restore.
				if ((bool)collider && (bool)collider.GetComponent<Renderer>())
				{
					list.Add(collider.GetComponent<Renderer>());
				}
				if (list.Count == 0 && (bool)collider)
				{
					Renderer[] componentsInChildren = collider.gameObject.GetComponentsInChildren<Renderer>();
					for (int i = 0; i < componentsInChildren.Length; i++)
					{
						list.Add(componentsInChildren[i]);
					}
				}
				for (int j = 0; j < list.Count; j++)
				{
					// Each entry restores the one renderer whose shader and alpha it saved.
					if ((bool)list[j] && list[j] == fadeHitRenderer[index])
					{
						list[j].material.shader = fadeHitShader[index];
						if (list[j].material.HasProperty("_Color"))
						{
							list[j].material.color = new Color(list[j].material.color.r, list[j].material.color.g, list[j].material.color.b, fadeHitShaderAlpha[index]);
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
			RaycastHit raycastHit = fadeHits[k];
			List<Renderer> list2 = new List<Renderer>();
			if ((bool)raycastHit.collider.GetComponent<Renderer>())
			{
				list2.Add(raycastHit.collider.GetComponent<Renderer>());
			}
			if (list2.Count == 0)
			{
				Renderer[] componentsInChildren2 = raycastHit.collider.gameObject.GetComponentsInChildren<Renderer>();
				for (int l = 0; l < componentsInChildren2.Length; l++)
				{
					list2.Add(componentsInChildren2[l]);
				}
			}
			for (int m = 0; m < list2.Count; m++)
			{
				// Renderers already on the fade shader at fadeOutAlpha are skipped, so that state
				// is never saved as an original.
				if (list2[m].material.shader.name == fadeShader && list2[m].material.color.a == fadeOutAlpha)
				{
					continue;
				}
				fadeHitCollider.Add(raycastHit.collider);
				fadeHitRenderer.Add(list2[m]);
				if ((bool)list2[m])
				{
					fadeHitShader.Add(list2[m].material.shader);
					if (list2[m].material.HasProperty("_Color"))
					{
						fadeHitShaderAlpha.Add(list2[m].material.color.a);
					}
					else
					{
						// Materials without _Color are restored with alpha 1.
						fadeHitShaderAlpha.Add(1f);
					}
					list2[m].material.shader = Shader.Find(fadeShader);
					list2[m].material.color = new Color(list2[m].material.color.r, list2[m].material.color.g, list2[m].material.color.b, fadeOutAlpha);
				}
			}
		}
	}
}
