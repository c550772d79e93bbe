/*
 * Unit tests for small engine-level components, each run on a freshly booted game. They check that
 * enabling a parent switches on only its direct children, and that the log mailer builds a
 * percent-encoded mail link from captured logs. They also check that the reporter overlay pauses
 * time and input and then restores them, that the reporter spawner destroys itself, that a toggle
 * recolours its text, and that a text fade can be killed by its target.
 */
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class EngineComponentsTests
{
	[Fact]
	public void EnableChildrenSwitchesOnDirectChildrenOnly()
	{
		Boot.Game();
		var root = new GameObject("root");
		// The root starts inactive, so the component's work happens when it is switched on, and
		// the grandchild check proves the activation does not recurse.
		root.SetActive(false);
		var child = new GameObject("child");
		child.transform.SetParent(root.transform);
		child.SetActive(false);
		var grandChild = new GameObject("grandChild");
		grandChild.transform.SetParent(child.transform);
		grandChild.SetActive(false);
		root.AddComponent<EnableChildren>();
		root.SetActive(true);
		Assert.True(child.activeSelf);
		Assert.False(grandChild.activeSelf);
	}

	[Fact]
	public void DebugLogMailOpensMailWithCollectedLogs()
	{
		Boot.Game();
		// The mailer is spawned and given a frame before logging so that it is already collecting
		// when the two messages are written.
		Boot.Spawn<DebugLogMail>();
		Boot.Frames(0.1f);
		Debug.Log("hello world");
		Debug.LogError("went wrong");
		DebugLogMail.SendLogs();
		var url = Application.lastOpenedURL;
		Assert.StartsWith("mailto:logs@studio.example?subject=CXHR_LOG&body=", url);
		Assert.Contains("Log%3A%20hello%20world", url);
		// Errors are written with two spaces and "ST:" before the stack trace, and spaces must be
		// encoded as %20, which is why the next line forbids "+".
		Assert.Contains("Error%3A%20went%20wrong%20%20ST%3A", url);
		Assert.DoesNotContain("+", url);
	}

	[Fact]
	public void ReporterStopsTimeAndInputWhileShown()
	{
		Boot.Game();
		var events = new GameObject("EventSystem").AddComponent<EventSystem>();
		var reporterObject = new GameObject("Reporter", typeof(Reporter), typeof(ReporterMessageReceiver));
		Boot.Frames(0.1f);
		// The scale is set to 0.5 rather than left at 1, so the hide step must restore the prior
		// value instead of resetting to a default.
		Time.timeScale = 0.5f;
		reporterObject.GetComponent<Reporter>().ShowReporter();
		Assert.False(events.gameObject.activeSelf);
		Assert.Equal(0f, Time.timeScale);
		reporterObject.GetComponent<Reporter>().HideReporter();
		Assert.True(events.gameObject.activeSelf);
		Assert.Equal(0.5f, Time.timeScale);
	}

	[Fact]
	public void ReporterSpawnerRemovesItself()
	{
		Boot.Game();
		var spawner = new GameObject("spawner").AddComponent<ReporterSpawner>();
		Boot.Frames(0.1f);
		Assert.True(spawner == null);
	}

	[Fact]
	public void TextColorFollowsToggleChangesOnly()
	{
		Boot.Game();
		var changer = new GameObject("toggle").AddComponent<ChangeTextColorOnToggle>();
		changer.onColor = Color.green;
		changer.offColor = Color.red;
		var text = changer.GetComponent<TextMeshProUGUI>();
		// The text keeps its default white until the toggle actually changes, so colours apply
		// only on change and not at start.
		Assert.Equal(Color.white, text.color);
		changer.GetComponent<Toggle>().isOn = true;
		Assert.Equal(Color.green, text.color);
		changer.GetComponent<Toggle>().isOn = false;
		Assert.Equal(Color.red, text.color);
	}

	[Fact]
	public void TextFadeRunsOverFramesAndIsKilledByTarget()
	{
		Boot.Game();
		var text = new GameObject("text").AddComponent<TextMeshProUGUI>();
		text.DOFade(0f, 1f).SetEase(Ease.Linear);
		Boot.Frames(0.5f);
		// With a linear one-second fade from full alpha, half a second leaves alpha near 0.5.
		Assert.InRange(text.alpha, 0.4f, 0.6f);
		DOTween.Kill(text);
		Boot.Frames(1f);
		// Killing tweens by their target freezes the fade where it stopped, so a further second
		// changes nothing.
		Assert.InRange(text.alpha, 0.4f, 0.6f);
		text.DOFade(0f, 1f);
		Boot.Frames(1.1f);
		Assert.Equal(0f, text.alpha);
	}
}
