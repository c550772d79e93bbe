using System;
using UnityEngine;

/// <summary>
/// A colour kept in data as its components.
/// </summary>
[Serializable]
public class XmlColor
{
	public float r, g, b, a = 1f;

	public XmlColor()
	{
	}

	public XmlColor(Color color)
	{
		r = color.r;
		g = color.g;
		b = color.b;
		a = color.a;
	}

	public static implicit operator Color(XmlColor color)
	{
		return new Color(color.r, color.g, color.b, color.a);
	}
}
