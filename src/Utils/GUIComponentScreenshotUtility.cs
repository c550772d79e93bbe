/*
 * Copies the screen area under a RectTransform into a new RGB texture and hands it to onComplete.
 * It must run as a coroutine.
 */
using System;
using System.Collections;
using UnityEngine;

namespace Utils
{
    public static class GUIComponentScreenshotUtility
    {
        /// <summary>
        /// Waits for the frame to be rendered, then hands over the component's area of the screen as a texture.
        /// </summary>
        public static IEnumerator TakeComponentScreenshot(RectTransform component, Camera camera, Action<Texture2D> onComplete)
        {
            // ReadPixels needs the rendered frame, so the copy waits until the end of the frame.
            yield return new WaitForEndOfFrame();

            Vector3[] corners = new Vector3[4];
            component.GetWorldCorners(corners);
            // GetWorldCorners puts bottom-left at index 0 and top-right at index 2.
            Vector2 min = RectTransformUtility.WorldToScreenPoint(camera, corners[0]);
            Vector2 max = RectTransformUtility.WorldToScreenPoint(camera, corners[2]);
            // The area is clamped to the screen; a rect from x -20 to 200 gives x 0 and width 200.
            int x = Mathf.Clamp((int)min.x, 0, Screen.width);
            int y = Mathf.Clamp((int)min.y, 0, Screen.height);
            int width = Mathf.Clamp((int)max.x, 0, Screen.width) - x;
            int height = Mathf.Clamp((int)max.y, 0, Screen.height) - y;

            Texture2D texture = new Texture2D(width, height, TextureFormat.RGB24, false);
            texture.ReadPixels(new Rect(x, y, width, height), 0, 0);
            texture.Apply();
            onComplete(texture);
        }
    }
}
