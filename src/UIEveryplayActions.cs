/*
 * Backs the Everyplay buttons. Start dims and disables the panel when recording is off, and
 * destroys the panel during a race unless the manager allows it. StopAndEditVideo chains
 * self-removing event handlers. They stop recording, open the last recording once it has stopped,
 * and start recording again once the Everyplay UI closes.
 */
using UnityEngine;
using DI;

public class UIEveryplayActions : MonoBehaviour
{
    #region INSTANCE PROPERTIES

    public CanvasGroup canvasGroup;

    #endregion

    #region INSTANCE METODS

    void Start()
    {
        bool isOn = EveryplayManager.isOn;
        canvasGroup.alpha = isOn ? 1f : 0.5f;
        canvasGroup.interactable = isOn;

        if (!EveryplayManager.instance.allowInRace)
        {
            if (States.current is RaceRootState || States.current is RaceStartState || States.current is RacePlayState)
            {
                Destroy(gameObject);
            }
        }
    }

    public void OpenEveryplay()
    {
        EveryplayManager.Show();
    }

    public void EditVideo()
    {
        EveryplayManager.PlayLastRecording();
    }

    public void ShareVideo()
    {
        EveryplayManager.ShowSharingModal();
    }

    public void StopAndEditVideo()
    {
        if (EveryplayManager.IsRecording())
        {
            // Subscribed before the stop is requested, so the handler is in place for the stop
            // notification.
            EveryplayManager.RecordingStoppedEvent += RecordingStopped;
            EveryplayManager.StopRec();
        }
        else
        {
            EditVideoAndStartRecordingWasClosed();
        }
    }

    void RecordingStopped()
    {
        EveryplayManager.RecordingStoppedEvent -= RecordingStopped;
        EditVideoAndStartRecordingWasClosed();
    }

    void EditVideoAndStartRecordingWasClosed()
    {
        EveryplayManager.WasClosedEvent += EveryplayUIWasClosed;
        EditVideo();
    }

    void EveryplayUIWasClosed()
    {
        EveryplayManager.WasClosedEvent -= EveryplayUIWasClosed;
        EveryplayManager.StartRec();
    }
    #endregion
}
