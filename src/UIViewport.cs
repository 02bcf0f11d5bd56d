/*
 * Each LateUpdate projects two corner transforms through the source camera and fits this camera's
 * normalized viewport and orthographic size to the screen area between them, while Start caches
 * the camera and falls back to the main camera.
 */
using UnityEngine;

// Fits this camera's viewport to the screen area between two world-space corners
// as seen by the source camera.
[AddComponentMenu("NGUI/UI/Viewport Camera")]
[RequireComponent(typeof(Camera))]
[ExecuteInEditMode]
public class UIViewport : MonoBehaviour
{
    public Camera sourceCamera;
    public Transform topLeft;
    public Transform bottomRight;
    public float fullSize = 1f;

    Camera mCam;

    void Start () { mCam = camera; if (sourceCamera == null) sourceCamera = Camera.main; }

    void LateUpdate ()
    {
        if (topLeft != null && bottomRight != null)
        {
            Vector3 tl = sourceCamera.WorldToScreenPoint(topLeft.position);
            Vector3 br = sourceCamera.WorldToScreenPoint(bottomRight.position);

            // Screen y grows upward, so the bottom-right's y is the rect's bottom; e.g. tl
            // (100,400) and br (300,200) on 800x600 give x 0.125, y 0.333, width 0.25, height
            // 0.333.
            Rect rect = new Rect(tl.x / Screen.width, br.y / Screen.height,
                (br.x - tl.x) / Screen.width, (tl.y - br.y) / Screen.height);

            float size = fullSize * rect.height;

            if (rect != mCam.rect) mCam.rect = rect;
            if (mCam.orthographicSize != size) mCam.orthographicSize = size;
        }
    }
}
