/*
 * Shows a banner that fades in while sliding from x = -400 to 0 with a back ease. It then blinks
 * three times by snapping alpha to 0 and back to 1. Finally it slides to x = 400, fades out and
 * deactivates its object.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Animation.TweenedComponents
{
	public class OpponentKnockedOutAnimator : MonoBehaviour
	{
		public RectTransform    mainTransform;
		public CanvasGroup      alphaFader;
		public float            fadeDuration;

		public void PlaySequence()
		{
			gameObject.SetActive(true);
			// Resets the start position on each play so the banner always slides in from the same
			// spot.
			mainTransform.localPosition = new Vector3(-400f, mainTransform.localPosition.y);
			DOTween
				.Sequence()
				.Append(alphaFader.DOFade(1f, fadeDuration))
				.Insert(0, mainTransform.DOLocalMoveX(0, fadeDuration).SetEase(Ease.OutBack))
                .Append(alphaFader.DOFade(0, 0f).SetDelay(0.5f))
                .Append(alphaFader.DOFade(1f, 0f).SetDelay(0.1f))
                .Append(alphaFader.DOFade(0, 0f).SetDelay(0.25f))
                .Append(alphaFader.DOFade(1f, 0f).SetDelay(0.1f))
                .Append(alphaFader.DOFade(0, 0f).SetDelay(0.25f))
                .Append(alphaFader.DOFade(1f, 0f).SetDelay(0.1f))
                .OnComplete(Disappear)
				;
		}

		void Disappear()
		{
			var fadeDuration = this.fadeDuration;

			// With fadeDuration 0.4, the slide runs from 0.4 to 0.8 s and the fade from 0.6 to 1.0
			// s, so deactivation follows the end of the slide.
			alphaFader.DOFade(0, fadeDuration).SetDelay(fadeDuration*1.5f).OnComplete(()=>gameObject.SetActive(false));
			mainTransform.DOLocalMoveX(400f, fadeDuration).SetDelay(fadeDuration).SetEase(Ease.InBack);
		}
	}
}
