using UnityEngine;
using UnityEngine.UI;
using System.IO;

public class UIShareScreenshotPanelContext : ShareScreenshotPanelBase 
{
    public Image screenshotImage;
    public InputField inputField;

    private string m_screenshotPath;
    private Sprite m_sprite;

    public UIShareScreenshotPanelContext()
    {
    }

    public override void OnActivate()
    {
        base.OnActivate();

        inputField.text = LocDB.Get("#sharing_defaultMessage");
    }

    /// <summary>
    /// This must be called before any focus or pause callback, because those read m_screenshotPath.
    /// </summary>
    public void DisplayScreenshotSharingWindow(string screenshotPath)
    {
        m_screenshotPath = screenshotPath;
        UpdateScreenshotSprite();
    }

    public void OnEndedEditingText(string newText)
    {
    }

    protected override void SendMessageAndImageToTwitter()
    {
        // The leading space keeps the player's text apart from the URL.
        string pelvalixURL = " " + GetPelvalixURL();
        string messageForSharing = inputField.text + pelvalixURL;
        SendMessageAndImageToTwitter(messageForSharing, screenshotImage.sprite.texture);

        Back();
    }

    void OnApplicationFocus(bool focusStatus)
    {
        // focusStatus is true when app is active; false when app is minimized;
        if (focusStatus)
        {
            UpdateScreenshotSprite();
        }
    }

    void OnApplicationPause(bool pauseStatus)
    {
        // pauseStatus is true when app is in pause (minimized); false when app is active;
        if (!pauseStatus)
        {
            UpdateScreenshotSprite();
        }
    }

    void UpdateScreenshotSprite()
    {
        // When switching to the sms application(or something like that)
        // the game downsizes texture to optimize memory.
        // So we change screenshot sprite back to its original size after minimizing the game, to make the screenshot as to be when it was taken;

        // The texture and sprite made for the last showing are freed first.
        if (m_sprite != null)
        {
            Destroy(m_sprite.texture);
            Destroy(m_sprite);
        }
        byte[] bytes = File.ReadAllBytes(m_screenshotPath);
        // The 2x2 size is only a starting value; LoadImage resizes the texture to match the PNG.
        Texture2D texture = new Texture2D(2, 2);
        texture.LoadImage(bytes);

        // Vector2.zero puts the sprite pivot at the bottom-left corner.
        Sprite sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), Vector2.zero);
        screenshotImage.sprite = m_sprite = sprite;
    }
}
