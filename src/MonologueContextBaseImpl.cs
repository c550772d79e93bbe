using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A character's line: portrait and localised message.
/// </summary>
public class MonologueContextBaseImpl : BaseContext
{
	public Image characterImage;
	public TextMeshProUGUI messageText;

	public virtual void SetData(int monologueID, Sprite characterSprite, string characterName, string message)
	{
		characterImage.sprite = characterSprite;
		messageText.text = LocDB.Get(message);
	}
}
