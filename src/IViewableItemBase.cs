/*
 * An item that can be shown with a count, icon, background and card.
 */
using UnityEngine;

public interface IViewableItemBase
{
	int count { get; }
	Sprite GetIcon();
	Sprite GetBackground();
	IViewableItemCard GetCard();
}
