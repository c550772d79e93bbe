/*
 * Pauses the game and disables the scene's EventSystem while the reporter is shown, then
 * re-enables it and restores the saved time scale when hidden.
 */
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// This class demonstrate how to receive callback message from reporter
/// </summary>
public class ReporterMessageReceiver : MonoBehaviour
{
	protected Reporter reporter;
	private EventSystem m_eventSystem;

    private float m_savedTimeScale = 1f;

	void Start () 
	{
		reporter = gameObject.GetComponent<Reporter> ();
	}
	
	void OnHideReporter ()
	{
		if(m_eventSystem)
		{
			m_eventSystem.gameObject.SetActive(true);
		}
        Time.timeScale = m_savedTimeScale;
    }

	void OnShowReporter()
	{
		// Looked up on each show, so hiding re-enables whichever EventSystem was found here.
		m_eventSystem = FindObjectOfType<EventSystem>();
		if (m_eventSystem)
		{
			m_eventSystem.gameObject.SetActive(false);
		}
        // Saved before zeroing so hiding restores the earlier value, e.g. 0.5, rather than forcing
        // 1.
        m_savedTimeScale = Time.timeScale;
        Time.timeScale = 0;
    }
}
