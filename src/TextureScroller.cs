/*
 * Each fixed step, offsets the material's texture by elapsed time times speed, scrolling X by
 * scrollSpeed2 and Y negatively by scrollSpeed, and reapplies the texture scale.
 */
using UnityEngine;

public class TextureScroller : MonoBehaviour {

	public float scrollSpeed = 0.9f;
	public float scrollSpeed2 = 0.9f;
    public float scale1 = 0.9f;
    public float scale2 = 0.9f;
	
	void FixedUpdate () {
		float offset = Time.time * scrollSpeed;
		float offset2 = Time.time * scrollSpeed2;
		renderer.material.mainTextureOffset = new Vector2 (offset2, -offset);
        renderer.material.mainTextureScale = new Vector2(scale1, scale2);
	}
}
