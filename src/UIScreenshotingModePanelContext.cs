/*
 * Leaves screenshot mode on a click. TakeScreenshot hides the UI, captures the full screen to a
 * PNG in persistent storage and opens the share panel on that file. Only one capture coroutine
 * runs at a time, because a new request ends the previous one.
 */
using System.Collections;
using System.IO;
using UI.SmallComponents;
using UnityEngine;

public class UIScreenshotingModePanelContext : BaseContext
{
    Coroutine m_activatedScreenshotCoroutine;

    ScreenshotClickChecker m_screenshotClickChecker = new ScreenshotClickChecker();

    const string SCREENSHOT_FILE_NAME = "Screenshot.png";

    public UIScreenshotingModePanelContext()
    {
    }

    public void Update()
    {
        if (m_screenshotClickChecker.IsClickHappenedThisFrame())
        {
            Back();
            return;
        }
    }

    public void TakeScreenshot()
    {
        if (m_activatedScreenshotCoroutine != null) TimeController.EndCoroutine(m_activatedScreenshotCoroutine);
        m_activatedScreenshotCoroutine = TimeController.RunCoroutine(Screenshot());
    }

    private void DeleteScreenshot(string screenshotPath)
    {
        if (File.Exists(screenshotPath))
        {
            File.Delete(screenshotPath);
        }
    }

    private IEnumerator Screenshot()
    {

        owner.HideStackAndPush<UIEmptyPanelContext>();

        // Pixels are read only after the frame finishes rendering, so the image is taken with the
        // empty panel pushed over the hidden UI.
        yield return new WaitForEndOfFrame();

        Texture2D texture = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false);
        texture.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
        texture.Apply();

        yield return null;

        string screenshotPath = Application.persistentDataPath + "/" + SCREENSHOT_FILE_NAME;
        // The fixed file name means each capture replaces the previous file.
        DeleteScreenshot(screenshotPath);

        byte[] bytes = texture.EncodeToPNG();
        File.WriteAllBytes(screenshotPath, bytes);

        // Pops the empty panel pushed at the start, before the share panel is pushed.
        owner.Pop();

        UIShareScreenshotPanelContext sharingContext = owner.Push<UIShareScreenshotPanelContext>();
        sharingContext.DisplayScreenshotSharingWindow(screenshotPath);

       Object.DestroyObject(texture);
    }
}
