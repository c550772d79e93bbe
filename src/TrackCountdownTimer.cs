/*
 * Shows time bonuses and penalties as they happen and exposes the component through a static
 * instance. Awake subscribes to the global game-time event and OnDestroy unsubscribes, and each
 * event recolours and refills two texts before an animation is triggered.
 */
using System.Diagnostics;
using UnityEngine;
using UnityEngine.UI;
using Debug = UnityEngine.Debug;


[RequireComponent(typeof(Text))]
public class TrackCountdownTimer : MonoBehaviour
{
    public Animator textCopyAnimator;
    public Text textCopy;
    public Text bonusTime;

    Text m_label;
    DynamicModels.RaceTimer m_raceTimerModel;
    
    public static TrackCountdownTimer instance { get; private set; }

    void Awake()
    {
        m_label = GetComponent<Text>();
        m_label.text = string.Empty;

        // If several of these components wake, the last one to wake becomes the instance.
        instance = this;
        GlobalEventSystem.GlobalEventSystem<Utils.CustomEvents.GameTimeChangedEvent>.EventHappened += OnGameTimeChanged;
    }

    void OnDestroy()
    {
        GlobalEventSystem.GlobalEventSystem<Utils.CustomEvents.GameTimeChangedEvent>.EventHappened -= OnGameTimeChanged;
    }

    private void OnGameTimeChanged(Utils.CustomEvents.GameTimeChangedEvent gameTimeChangedEvent)
    {
        bonusTime.color = gameTimeChangedEvent.amountSec > 0
            ? UIUtils.successColor
            : UIUtils.failColor;
        // For example, 2.5 becomes "+2.5" and -1 becomes "-1.0". A value of 0 shows "0.0" in the
        // fail colour.
        bonusTime.text = (gameTimeChangedEvent.amountSec > 0 ? "+" : null) + gameTimeChangedEvent.amountSec.ToString("F1");
        textCopy.color = gameTimeChangedEvent.amountSec > 0
            ? UIUtils.successColor
            : UIUtils.failColor;
        // Both colours and the text are set before the animation is triggered.
        textCopyAnimator.SetTrigger(HashIDs.activateTrigger);
    }
}
