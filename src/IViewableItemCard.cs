/*
 * A card view that shows an item and can be released.
 */
using UnityEngine;

public interface IViewableItemCard
{
	Transform GetTransform();
	void Release();
	void Set(IViewableItemBase item, ContextOwner owner);
	void SetCountActive(bool value);
}
