/*
 * Base panel for sharing screenshots to Twitter. Subclasses supply the parameterless
 * SendMessageAndImageToTwitter. OnShare shows a working modal and starts a coroutine. After one
 * second, the coroutine shows a failure modal whose OK button calls Back.
 */
using System.Collections.Generic;
using SocialPublish.Twitter;
using UnityEngine;

public abstract class ShareScreenshotPanelBase : BaseContext {
    protected abstract void SendMessageAndImageToTwitter();

    public virtual void OnShare(){
        UIModalWindowContext.Show(owner, "#social_working_title", "#social_working_message", null, null);
        StartCoroutine(EdtitorDebugDelayedFailGenerator());
    }
        
    /// <summary>
    /// Returns a fixed hashtag followed by a share link.
    /// </summary>
    protected string GetPelvalixURL(){
        return "#PelvaLixHighwayRacing http://share.example/hr";
    }

    protected void SendMessageAndImageToTwitter(string message, Texture2D texture){
    }

    private void OnRequestFailed(string message){
        UIModalWindowContext.Show(owner, "#social_something_went_wrong_title", "#social_something_went_wrong_message", "#ui_ok", Back);
    }

    private void OnRequestFinished(object obj) {
    }

    private void OnLoginSucceeded(string username) {
    }

    private void OnLoginFailed(string error){
    }

    private System.Collections.IEnumerator EdtitorDebugDelayedFailGenerator(){
        yield return new WaitForSeconds(1f);
        OnRequestFailed("Trying to share from unsupported platform");
    }
}
