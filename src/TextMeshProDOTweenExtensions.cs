/*
 * Adds a DOFade extension that tweens a TextMeshProUGUI's alpha to endValue over duration and sets
 * the text as the tween's target.
 */
using DG.Tweening;
using DG.Tweening.Plugins.Options;
using TMPro;
using UnityEngine;

public static class TextMeshProDOTweenExtensions {
	
	public static Tweener DOFade(this TextMeshProUGUI target, float endValue, float duration) {
        return DOTween.To(
			() => target.alpha, 
			x => target.alpha = x, 
				endValue, 
				duration
			)
			.SetTarget(target);
    }
}
