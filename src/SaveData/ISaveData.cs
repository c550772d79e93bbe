/*
 * Save data raises DataInvalidatedEvent when it needs writing.
 */
using System;

namespace SaveData
{
	public interface ISaveData
	{
		event Action<ISaveData> DataInvalidatedEvent;
	}
}
