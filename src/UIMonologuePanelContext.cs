/*
 * Monologue panel that runs the base setup and then shows the character name, localized through
 * LocDB, in its own text field.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class UIMonologuePanelContext : MonologueContextBaseImpl {
    

    // components
    public TextMeshProUGUI characterName;

    public override void SetData(int monologueID, Sprite characterSprite, string characterName, string message) {
        base.SetData(monologueID, characterSprite, characterName, message);
        this.characterName.text = LocDB.Get(characterName);
    }
}
