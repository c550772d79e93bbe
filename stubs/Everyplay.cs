// Stand-in for the Everyplay gameplay recording SDK: a plain recorder that keeps its settings and
// its recording/paused state and raises its events when that state changes. Whether the device can
// record is a setting the host sets; the viewer opened by Show... stays open until the host Closes it.
using System;
using UnityEngine;

public static class Everyplay
{
    public static bool recordingSupported = true;
    public static int maxRecordingMinutesLength;
    public static bool lowMemoryDevice;
    public static int targetFPS;
    public static Texture2D thumbnailTargetTexture;
    public static string openedView { get; private set; }

    static bool s_recording, s_paused;

    public static event Action WasClosed;
    public static event Action<bool> ReadyForRecording;
    public static event Action RecordingStarted;
    public static event Action RecordingStopped;

    public static bool IsRecordingSupported() { return recordingSupported; }
    public static void SetMaxRecordingMinutesLength(int minutes) { maxRecordingMinutesLength = minutes; }
    public static void SetLowMemoryDevice(bool value) { lowMemoryDevice = value; }
    public static void SetTargetFPS(int fps) { targetFPS = fps; }
    public static void SetThumbnailTargetTexture(Texture2D texture) { thumbnailTargetTexture = texture; }
    public static void TakeThumbnail() { }

    public static bool IsRecording() { return s_recording; }
    public static bool IsPaused() { return s_paused; }
    public static bool IsReadyForRecording() { return recordingSupported && !s_recording; }

    public static void StartRecording()
    {
        if (!IsReadyForRecording()) return;
        s_recording = true;
        ReadyForRecording?.Invoke(false);
        RecordingStarted?.Invoke();
    }

    public static void StopRecording()
    {
        if (!s_recording) return;
        s_recording = s_paused = false;
        RecordingStopped?.Invoke();
        ReadyForRecording?.Invoke(true);
    }

    public static void PauseRecording() { s_paused = s_recording; }
    public static void ResumeRecording() { s_paused = false; }

    public static void Show() { openedView = "Everyplay"; }
    public static void ShowSharingModal() { openedView = "Sharing"; }
    public static void PlayLastRecording() { openedView = "LastRecording"; }

    /// <summary>The player closes the Everyplay viewer.</summary>
    public static void Close()
    {
        openedView = null;
        WasClosed?.Invoke();
    }
}
