/*
 * Settings toggle pair bound to EveryplayManager.isOn, coloring each toggle's text with onColor or
 * offColor. Turning it on asks for confirmation in a modal and sets the flag only on yes.
 * Declining restores the toggles from the current flag. Turning it off applies immediately.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class UIEveryplayToogle : UIEveryplayElementBase {
	public UISettingsMenuContext settingsPanel;

	[Header("Color")]
	public	Color				onColor;
	public	Color				offColor;

	[Header("Toogle")]
	public	Toggle				onToggle;
	public	Toggle				offToggle;


	protected override void OnEnable() {
		base.OnEnable();
		SetToggles(EveryplayManager.isOn);
	}

	public void OnToogleChange(bool value) {
		bool on = onToggle.isOn;
		if(on) {
			UIModalWindowContext.Show(settingsPanel.owner, 
				"#ui_everyplay_attention_caption",
				"#ui_everyplay_attention_description", 
				"#ui_everyplay_yes", 
				"#ui_everyplay_no",
				() => {
					EveryplayManager.isOn = true;
					SetToggles(true);
				},
				() => {
					SetToggles(EveryplayManager.isOn);
				} 
			);
		}
		else {
			EveryplayManager.isOn = false;
			SetToggles(false);
		}
	}

	void SetToggles(bool isEveryplayOn) {
		onToggle.isOn = isEveryplayOn;
		offToggle.isOn = !isEveryplayOn;
		onToggle.GetComponent<TextMeshProUGUI>().color = isEveryplayOn ? onColor : offColor;
		offToggle.GetComponent<TextMeshProUGUI>().color = !isEveryplayOn ? onColor : offColor;
	}
}
