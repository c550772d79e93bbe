using System.Collections;
using UnityEngine;

/// <summary>
/// Runs coroutines for code that is not a MonoBehaviour, on the start's object.
/// </summary>
public class TimeController : MonoBehaviour
{
	static TimeController s_instance;

	void Awake()
	{
		s_instance = this;
	}

	public static Coroutine RunCoroutine(IEnumerator routine)
	{
		return s_instance.StartCoroutine(routine);
	}

	public static void EndCoroutine(Coroutine coroutine)
	{
		s_instance.StopCoroutine(coroutine);
	}
}
