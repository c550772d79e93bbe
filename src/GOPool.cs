/*
 * Grows a component list to a requested size by cloning its first entry. An empty list is first
 * seeded from a child of the root, then surplus entries are handed to Deactivate.
 */
using System.Collections.Generic;
using UnityEngine;

public static class GOPool
{
    public static void Allocate<T>(GameObject root, ref List<T> pool, int allocateCount, System.Action<T> AllocateInit, System.Action<T> Deactivate) where T : MonoBehaviour
    {
        if (pool.Count == 0)
        {
            // Passing true also finds inactive children, so the template may be hidden.
            var template = root.GetComponentInChildren<T>(true);
            if (template == null)
            {
                Debug.LogErrorFormat("[Pool] Not found {0} Object in Root {1}", typeof(T).ToString(), root.name, root.gameObject);
                return;
            }
            AllocateInit.Call(template);
            pool.Add(template);
        }

        // Clones share the template's parent; for example, with one entry and a request of three,
        // two are added.
        while (allocateCount > pool.Count)
        {
            var template = pool[0];
            var item = Object.Instantiate(template, template.transform.parent, false);
            AllocateInit.Call(item);
            pool.Add(item);
        }

        if (Deactivate != null)
        {
            // Surplus entries remain in the list; they are only deactivated.
            for (int i = allocateCount; i < pool.Count; i++)
            {
                Deactivate.Invoke(pool[i]);
            }
        }
    }
}
