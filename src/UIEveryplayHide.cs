/*
 * In Awake, deactivates its object if hideIfNotSupported is set and recording is unsupported.
 * Otherwise, if hideIfNotActive is set, it matches the object's activity to
 * EveryplayManager.active.
 */
using UnityEngine;

public class UIEveryplayHide : MonoBehaviour
{
    #region INSTANCE PROPERTIES

    public bool hideIfNotSupported = true;
    public bool hideIfNotActive = true;

    #endregion

    #region INSTANCE METODS

    #region BASE METHODS

    void Awake()
    {
        if (hideIfNotSupported && !EveryplayManager.supported)
        {
            gameObject.SetActive(false);
        }
        else if (hideIfNotActive)
        {
            gameObject.SetActive(EveryplayManager.active);
        }
    }

    #endregion
    #endregion
}
