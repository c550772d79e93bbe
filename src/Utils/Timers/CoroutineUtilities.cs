/*
 * Coroutines that run an action after one frame or after some seconds; WaitForSeconds uses scaled
 * time, so a zero timeScale holds it.
 */
using System;
using System.Collections;
using UnityEngine;

namespace Utils.Timers
{
	public static class CoroutineUtilities
	{
		public static IEnumerator CallOnNextFrame(Action action)
		{
			yield return null;
			action();
		}

		public static IEnumerator CallAfterSeconds(float seconds, Action action)
		{
			yield return new WaitForSeconds(seconds);
			action();
		}
	}
}
