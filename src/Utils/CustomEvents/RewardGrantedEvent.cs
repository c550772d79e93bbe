/*
 * Global event payload that names the context type whose reward has been granted.
 */
using System;

namespace Utils.CustomEvents
{
	public struct RewardGrantedEvent
	{
		public Type contextType;
	}
}
