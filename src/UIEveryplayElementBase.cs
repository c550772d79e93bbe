/*
 * Base for Everyplay UI elements. Each time the element is enabled, it shows one object or the
 * other depending on whether recording is supported. When recording is unsupported, it dims the
 * CanvasGroup to half opacity and makes it non-interactable. Subclasses can override each step.
 */
using UnityEngine;
using DI;

public class UIEveryplayElementBase : MonoBehaviour
{
    #region INSTANCE PROPERTIES

    [Header("Support")]
    public GameObject showIsNotSupport;
    public GameObject hideIsNotSupport;

    [Header("Canvas Group")]
    public CanvasGroup canvasGroup;

    #endregion

    #region INSTANCE METODS

    #region BASE METHODS

    protected virtual void Awake()
    {
        canvasGroup = canvasGroup ?? GetComponent<CanvasGroup>();
    }

    protected virtual void OnEnable()
    {
        SetSupport(EveryplayManager.supported);
    }

    #endregion

    #region SUPPORT AND INTERACTABLE METHODS

    protected virtual void SetSupport(bool value)
    {
        UIUtils.SetActive(showIsNotSupport, !value);
        UIUtils.SetActive(hideIsNotSupport, value);
        
        SetInteractable(value);
    }

    protected virtual void SetInteractable(bool value)
    {
        // With no CanvasGroup assigned or found on this object in Awake, only the support objects
        // change.
        if (canvasGroup!=null)
        {
            canvasGroup.alpha = value ? 1f : 0.5f;
            canvasGroup.interactable = value;
        }
    }

    #endregion

    #endregion
}
