namespace SocialPublish.Twitter
{
    /// <summary>
    /// Twitter publishing exists only on device builds; on this platform sharing reports a failure
    /// (see ShareScreenshotPanelBase.OnShare).
    /// </summary>
    public static class TwitterPublisher
    {
    }
}
