/*
 * Holds container string ids and a tag as constants, and builds the pre-pack container id from a
 * pack number.
 */
using UnityEngine;

public static class ContainerIDs
{
	public const string TYPE_1 = "container_1";
	public const string TYPE_2 = "container_2";
	public const string TYPE_3 = "container_3";
	public const string TYPE_4 = "container_4";
	public const string TYPE_5 = "container_5";
	public const string TYPE_6 = "container_6";
	public const string TAG_GUARANTEED = "GUARANTEED";

	public const string CONTAINER_PRE_PACK_152_PREFIX = "container_prepack_1.52_";
	public const int CONTAINER_PRE_PACK_152_MIN = 1;
	public const int CONTAINER_PRE_PACK_152_MAX = 12;

	/// <summary>
	/// The pack number is clamped to 1..12. For example, 0 gives the prefix plus "1", and 15 gives
	/// the prefix plus "12".
	/// </summary>
	public static string GetContainerPrePack_1_52(int packNumber)
	{
		var index = Mathf.Clamp(packNumber, CONTAINER_PRE_PACK_152_MIN, CONTAINER_PRE_PACK_152_MAX);
		return CONTAINER_PRE_PACK_152_PREFIX + index;
	}
}
