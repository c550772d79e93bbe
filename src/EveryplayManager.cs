using UnityEngine;
using DI;
using SaveData;
using Tutors;

/// <summary>
/// Static front for Everyplay recording. The static members go through instance, so this component
/// must have run Awake first.
/// </summary>
public class EveryplayManager : MonoBehaviour
{
    #region INSTANCE PROPERTIES

    public static EveryplayManager instance;
    public bool allowInRace = false;

    [Header("Editor Debug")]
    public bool isDebug;

    #region STATIC PROPERTIES

    /// <summary>
    /// Applied to the recorder only when targetFPS is set, which happens just on low-level devices.
    /// </summary>
    static protected int m_targetFPS = 30;
    static protected bool m_isOn = true;
    /// <summary>
    /// Stays true after the first run so the saved init flag, statistics and InitedEvent happen
    /// once per install.
    /// </summary>
    static bool m_inited;

    public delegate void EveryplayInitDelegate(bool supported, bool isOn);

    public static event EveryplayInitDelegate InitedEvent;
    /// An event executed when the everyplay UI has been opened.
    public static event System.Action WasOpenedEvent;
    /// An event executed when the everyplay UI has been closed.
    public static event System.Action WasClosedEvent;
    /// An event executed when everyplay is ready to start recording.
    public static event System.Action<bool> ReadyForRecordingEvent;
    /// An event executed when recording has started.
    public static event System.Action RecordingStartedEvent;
    /// An event executed when recording has stopped.
    public static event System.Action RecordingStoppedEvent;

#endregion

    public static event System.Action<bool> IsOnStateEvent;

    /// <summary>
    /// Gets a value indicating whether this EveryplayManager is active.
    /// </summary>
    /// <value><c>true</c> if active; otherwise, <c>false</c>.</value>
    public static bool active
    {
        get
        {
            // Both parts are checked on every read, and support is asked of the recorder each
            // time.
            return supported && isOn;
        }
    }

    public static bool supported
    {
        get 
        {
            return Everyplay.IsRecordingSupported();
        }
    }

    /// <summary>
    /// Gets or sets the target FPS number.
    /// </summary>
    /// <value>The target FPS number. Default is 30.</value>
    public static int targetFPS
    {
        get
        {
            return m_targetFPS;
        }

        set
        {
            m_targetFPS = value;
            Everyplay.SetTargetFPS(m_targetFPS);
        }
    }

    /// <summary>
    /// Gets or sets a value indicating whether this EveryplayManager is on.
    /// </summary>
    /// <value><c>true</c> if is on; otherwise, <c>false</c>.</value>
    public static bool isOn 
    {
        get
        {
            // A saved on state is reported as off on a device that cannot record.
            return m_isOn && supported;
        }
        set
        {
            m_isOn = value;

            // The race listeners are always removed before they may be added, so toggling on twice
            // does not subscribe twice.
            instance.RemoveRecordEvents();
            if (m_isOn)
            {
                instance.AddRecordEvents();
                // Turning recording on during the race start or play state starts it at once
                // rather than waiting for the next race.
                if (States.current is RaceStartState || States.current is RacePlayState)
                {
                    StartRec();
                }
            }
            else
            {
                StopRec();
            }

            // Every assignment is saved, including the one made in Load, so the default chosen for
            // the device is stored on first launch.
            EveryplaySaveData everyplaySaveData = DependencyInjector.Resolve<SaveDataProxy>().Get<EveryplaySaveData>();
            everyplaySaveData.SetIsOnState(m_isOn);

            if (IsOnStateEvent!=null)
            {
                IsOnStateEvent(m_isOn);
            }
        }
    }

    /// <summary>
    /// Delays the stop after a race ends, since stopping straight away caused trouble with the
    /// video file.
    /// </summary>
    [Header("Race")]
    /// <summary>
    /// Secondes to stop recording after race end, because deals with video file too much soon.
    /// </summary>
    public float stopRecordingDelaySeconds = 1.0f;

    /// <summary>
    /// Passed to the recorder once, in Initialize.
    /// </summary>
    public int maxRecordingMinutesLength = 10;

    // Low memory optimized devices

    [Header("Low Memory Devices")]
    /// <summary>
    /// Enables low memory optimizations for recording on low memory devices.
    /// This setting will disable Sprite Renderers and UI Graphic components overlay drawing
    /// that is producing overdraw when camera is capturing each frame.
    /// This is enabled by default.
    /// </summary>
    public bool lowMemoryEnabled = true;
    
    /// <summary>
    /// Gets or sets the target FPS number for low memory devices.
    /// </summary>
    /// <value>The target FPS number. Default is 20.</value>
    [Range(1, 30)]
    public int lowMemoryTargetFPS = 20;

    #endregion

    #region INSTANCE METODS

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        Initialize();
    }

    #region STATIC METHODS

    /// <summary>
    /// Order matters: the recorder limits are set first, then Load sets isOn, which starts race
    /// listening and needs instance from Awake.
    /// </summary>
    void Initialize()
    {
        Everyplay.SetMaxRecordingMinutesLength(maxRecordingMinutesLength);

        // Enable low memory optimizations for recording on low memory devices.
        // It is expected that low end Android devices will be mostly affected by this.
        // This setting will disable Sprite Renderers and UI Graphic components overlay drawing
        // that is producing overdraw when camera is capturing each frame.
        if (DeviceUtils.IsDeviceLevel(DeviceLevel.Low) && lowMemoryEnabled)
        {
            Everyplay.SetLowMemoryDevice(true);
            targetFPS = lowMemoryTargetFPS;
        }

        // With no saved choice, recording is on by default only on high-level devices.
        Load();

        if (supported)
        {
            AddEvents();
        }
        
        // The earlier steps run on every start; only the first-time reporting below is skipped.
        if (m_inited)
        {
            return;
        }

        m_inited = true;

        EveryplaySaveData everyplaySaveData = DependencyInjector.Resolve<SaveDataProxy>().Get<EveryplaySaveData>();
        everyplaySaveData.SetInitState(m_inited);

        Statistics.SetEveryplaySupported(supported);
        if (InitedEvent != null)
        {
            // Receives the value of isOn after Load has set it.
            InitedEvent(supported, isOn);
        }
    }

    /// <summary>
    /// Removes all events from Everyplay.
    /// </summary>
    void OnDestroy()
    {
        RemoveEvents();
        RemoveRecordEvents();
        GlobalEventSystem.GlobalEventSystem<Utils.CustomEvents.GamePausedEvent>.EventHappened -= OnGamePaused;
    }

    /// <summary>
    /// Receives a notification when the Everyplay UI is closed.
    /// </summary>
    void OnWasClosed()
    {
        if (WasClosedEvent != null)
        {
            WasClosedEvent();
        }
    }

    /// <summary>
    /// Receives a notification after you have called StartRec() to tell if the recording is ready to begin or not.
    /// </summary>
    /// <param name="enabled"> is true if the recording was enabled by everyplay. </param>
    void OnReadyForRecording(bool enabled)
    {
        if (ReadyForRecordingEvent != null)
        {
            ReadyForRecordingEvent(enabled);
        }
    }

    /// <summary>
    /// Receives a notification when Everyplay has started recording the app.
    /// </summary>
    void OnRecordingStarted()
    {
        if (RecordingStartedEvent != null)
        {
            RecordingStartedEvent();
        }
    }

    /// <summary>
    /// Receives a notification when recording has stopped and video is being processed.
    /// </summary>
    void OnRecordingStopped()
    {
        if (RecordingStoppedEvent != null)
        {
            RecordingStoppedEvent();
        }
    }

    /// <summary>
    /// Loads Everyplay settings.
    /// </summary>
    void Load()
    {
        EveryplaySaveData everyplaySaveData = DependencyInjector.Resolve<SaveDataProxy>().Get<EveryplaySaveData>();

        isOn = everyplaySaveData.isOn.HasValue
            ? everyplaySaveData.isOn.Value
            : DeviceUtils.IsDeviceLevel(DeviceLevel.High);

        m_inited = everyplaySaveData.inited;
    }

    /// <summary>
    /// Starts recording.
    /// </summary>
    void StartRecording()
    {
        Everyplay.StartRecording();
    }

    /// <summary>
    /// Stops recording and processes editing.
    /// This is called automatically if user presses the stop button but if you want to stop programmaticly
    /// this would be the method to call.
    /// </summary>
    void StopRecording()
    {
        Everyplay.StopRecording();
    }

    /// <summary>
    /// Starts recording when a race starts.
    /// </summary>
    void OnRaceStarted(Utils.CustomEvents.RaceStartedEvent e)
    {
        // Recording begins only when the tutorial stage is complete or tutorials are skipped; the
        // pause listener is added only in that case.
        bool isTutorialStageDone = Tutors.TutorialHelper.IsSkipTutorialsOrKeyCompleted(TutorialKeys.TutorialStage);
        if (isTutorialStageDone)
        {
            // Added for each race and removed in OnRaceEnded, so pause handling covers the race
            // that is being recorded; removed first too, as a race whose recording was turned off
            // ends without OnRaceEnded.
            GlobalEventSystem.GlobalEventSystem<Utils.CustomEvents.GamePausedEvent>.EventHappened -= OnGamePaused;
            GlobalEventSystem.GlobalEventSystem<Utils.CustomEvents.GamePausedEvent>.EventHappened += OnGamePaused;
            StartRecording();
        }
    }
    
    /// <summary>
    /// Stops recording when a race ends.
    /// </summary>
    void OnRaceEnded(Utils.CustomEvents.RaceEndedEvent e)
    {
        // Removed even if it was never added, which C# events allow.
        GlobalEventSystem.GlobalEventSystem<Utils.CustomEvents.GamePausedEvent>.EventHappened -= OnGamePaused;

        if (stopRecordingDelaySeconds > 0f)
        {
            // Invoke uses the method name, so renaming StopRecording breaks the delayed stop
            // without any error.
            Invoke("StopRecording", stopRecordingDelaySeconds);
        }
        else
        {
            StopRecording();
        }
    }

    /// <summary>
    /// Add listeners.
    /// </summary>
    void AddEvents()
    {
        Everyplay.WasClosed += OnWasClosed;
        Everyplay.ReadyForRecording += OnReadyForRecording;
        Everyplay.RecordingStarted += OnRecordingStarted;
        Everyplay.RecordingStopped += OnRecordingStopped;
    }
    
    /// <summary>
    /// Add race events.
    /// </summary>
    void AddRecordEvents()
    {
        GlobalEventSystem.GlobalEventSystem<Utils.CustomEvents.RaceStartedEvent>.EventHappened += OnRaceStarted;
        GlobalEventSystem.GlobalEventSystem<Utils.CustomEvents.RaceEndedEvent>.EventHappened += OnRaceEnded;
    }

    /// <summary>
    /// Remove listeners.
    /// </summary>
    void RemoveEvents()
    {
        Everyplay.WasClosed -= OnWasClosed;
        Everyplay.ReadyForRecording -= OnReadyForRecording;
        Everyplay.RecordingStarted -= OnRecordingStarted;
        Everyplay.RecordingStopped -= OnRecordingStopped;
    }

    /// <summary>
    /// Remove race events.
    /// </summary>
    void RemoveRecordEvents()
    {
        GlobalEventSystem.GlobalEventSystem<Utils.CustomEvents.RaceStartedEvent>.EventHappened -= OnRaceStarted;
        GlobalEventSystem.GlobalEventSystem<Utils.CustomEvents.RaceEndedEvent>.EventHappened -= OnRaceEnded;
    }

    void OnGamePaused(Utils.CustomEvents.GamePausedEvent e)
    {
        // Pauses only a recording that is running and resumes only one that is paused, so pause
        // events before or after recording do nothing.
        if (e.isPaused && IsRecording())
        {
            Everyplay.PauseRecording();
        }
        else if (!e.isPaused && Everyplay.IsPaused())
        {
            Everyplay.ResumeRecording();
        }
    }

    #endregion

    #region STATIC METHODS

    /// <summary>
    /// Shows the Everyplay UI.
    /// </summary>
    public static void Show()
    {
        // WasOpenedEvent fires right after the call, without waiting for any reply from the
        // recorder.
        Everyplay.Show();
        if (WasOpenedEvent != null)
        {
            WasOpenedEvent();
        }
    }

    /// <summary>
    /// Shows the Everyplay video sharing modal.
    /// </summary>
    public static void ShowSharingModal() 
    {
        Everyplay.ShowSharingModal();
        if (WasOpenedEvent != null)
        {
            WasOpenedEvent();
        }
    }
    
    /// <summary>
    /// Opens the Everyplay UI and launches a preview of the latest video recording.
    /// If a preview was playing this resumes the playback of the preview. If there is no recording available,
    /// this method does nothing. If you have just stopped a recording (e.g. in OnRecordingStopped callback),
    /// you should wait for OnReadyForRecording to return true before launching the preview as the video file
    /// editing finalization may not have finished yet.
    /// </summary>
    public static void PlayLastRecording()
    {
        Everyplay.PlayLastRecording();
        if (WasOpenedEvent != null)
        {
            WasOpenedEvent();
        }
    }
    
    /// <summary>
    /// Pauses recording if a recording is active. Paused recordings can be resumed by calling ResumeRecording().
    /// You can also stop the paused recording by calling StopRecording().
    /// </summary>
    public static void PauseRecording()
    {
        Everyplay.PauseRecording();
    }

    /// <summary>
    /// Resumes the paused recording.
    /// </summary>
    public static void ResumeRecording() 
    {
        Everyplay.ResumeRecording();
    }

    /// <summary>
    /// Starts recording if not already recording.
    /// </summary>
    public static void StartRec()
    {
        // Uses the scene instance, which must exist and have run Awake.
        instance.StartRecording();
    }
    
    /// <summary>
    /// Stops recording and begins processing the video, allowing it to be viewed, edited or uploaded via your Everyplay profile.
    /// </summary>
    public static void StopRec() 
    {
        instance.StopRecording();
    }

    /// <summary>
    /// Checks if recording is currently in progress.
    /// </summary>
    /// <returns><c>true</c> if recording; otherwise, <c>false</c>.</returns>
    public static bool IsRecording() 
    {
        return Everyplay.IsRecording();
    }

    /// <summary>
    /// Checks if recording is currently paused.
    /// </summary>
    /// <returns><c>true</c> if paused; otherwise, <c>false</c>.</returns>
    public static bool IsPaused() 
    {
        return Everyplay.IsPaused();
    }

    /// <summary>
    /// Can be polled before attempting to start recording to check if recording is currently possible.
    /// </summary>
    /// <returns><c>true</c> if ready for recording; otherwise, <c>false</c>.</returns>
    public static bool IsReadyForRecording()
    {
        return Everyplay.IsReadyForRecording();
    }

    /// <summary>
    /// Sets the target texture to use for the current thumbnail texture. 
    /// This funtion can be used to override the default thumbnail for the next video by setting a 
    /// Texture2D to use as the thumbnail. It must be called with a valid texture before TakeThumbnail()
    /// will take effect. The texture will be resized (if needed) to a size suitable for Everyplay and then 
    /// set as the next thumbnail.
    /// </summary>
    /// <param name="texture">Target texture in RGBA32 format to use as the thumbnail.</param>
    public static void SetThumbnailTargetTexture(Texture2D texture)
    {
        Everyplay.SetThumbnailTargetTexture(texture);
    }

    /// <summary>
    /// Enqueues the thumbnail that has been set for use. The thumbnail will be used for the next video recording.
    /// The thumbnail must have been already initialized by calling SetThumbnailTargetTexture(texture) 
    /// before calling this funtion.
    /// </summary>
    public static void TakeThumbnail()
    {
        Everyplay.TakeThumbnail();
    }
    #endregion
    #endregion
}
