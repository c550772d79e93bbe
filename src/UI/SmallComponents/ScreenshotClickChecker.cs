/*
 * Reports whether the primary mouse button was released this frame.
 */
using UnityEngine;

namespace UI.SmallComponents
{
    public class ScreenshotClickChecker
    {
        public bool IsClickHappenedThisFrame()
        {
            return Input.GetMouseButtonUp(0);
        }
    }
}
