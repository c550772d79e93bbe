using System;

namespace DB.Meta.NonStatic
{
	/// <summary>
	/// A hired mechanic; free when not busy with a car.
	/// </summary>
	[Serializable]
	public class CarMechanicData
	{
		public bool isFree;
	}
}
