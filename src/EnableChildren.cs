/*
 * On Awake, switches on every direct child of this object whose own active flag is off.
 */
using UnityEngine;
using UnityEngine.Assertions;

public class EnableChildren : MonoBehaviour
{
    void Awake()
    {
        var count = transform.childCount;

        for (int i = 0; i < count; ++i)
        {
            var child = transform.GetChild(i);
            // activeSelf reads only the child's own flag, ignoring its parents.
            if (!child.gameObject.activeSelf)
                child.gameObject.SetActive(true);
        }
    }
}
