/*
 * Waits one frame after start, then drops special race timers that no race still recognises.
 */
using System.Collections;

using SpecialRaces;

using UnityEngine;

public class SpecialRaceTimersFilter : MonoBehaviour
{
	IEnumerator Start()
	{
		yield return null;
		SpecialRacesUtils.FilterUnusedSpecialRacesTimers();
	}
}
