namespace Utils
{
	using System.Collections.Generic;
	using UnityEngine;

	/// <summary>
	/// The objects a tutorial tip points at, with the tip's key.
	/// </summary>
	public class TipTargetList
	{
		public string tipKey;
		public List<Transform> targets = new List<Transform>();
	}
}
