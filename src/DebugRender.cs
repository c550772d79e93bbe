/*
 * Keeps one scene-wide list of collision mesh renderers and shows or hides each by testing its
 * view layer flags against a stored mask. Callers pass Register a linked-list node they keep, so
 * UnRegister can drop it without searching. SetVisibleColliders replaces the mask and reapplies it
 * to every registered renderer, and Register applies the current mask to each newcomer.
 */
using System.Collections.Generic;
using UnityEngine;

public class DebugRender : MonoBehaviour
{
    public static DebugRender Instance { get; private set; }

    public Material colViewMaterial;

    [System.Flags]
    public enum ColViewLayer
    {
        None = 0,
        Default = 1 << 0,
        Road = 1 << 1,
        ALL = int.MaxValue
    }

    void Awake()
    {
        Instance = this;
    }

    void OnDestroy()
    {
        m_renderers.Clear();
        m_renderers = null;
        Instance = null;
    }

    /// <summary>
    /// Defaults to None, so renderers registered before SetVisibleColliders runs stay hidden.
    /// </summary>
    ColViewLayer m_visibleLayers; //FlagEnum 是直接的个组合 Flag
    LinkedList<CollisionMeshRenderer> m_renderers = new LinkedList<CollisionMeshRenderer>();

    public void SetVisibleColliders(ColViewLayer layerMask = ColViewLayer.ALL)
    {
        m_visibleLayers = layerMask;
        foreach (var renderer in m_renderers)
        {
            // Any shared bit shows the renderer: Road (2) against ALL gives 2, so it is visible;
            // against Default (1) it gives 0, so it is hidden.
            if ((renderer.viewLayer & m_visibleLayers) != 0) //Mask = 应用与renderer.viewLayer，并进行层级判断
            {
                renderer.SetVisible(true);
            }
            else
            {
                renderer.SetVisible(false);
            }
        }
    }

    public void Register(LinkedListNode<CollisionMeshRenderer> node, CollisionMeshRenderer collisionMeshRenderer)
    {
        m_renderers.AddLast(node);
        collisionMeshRenderer.SetVisible(CheckVisible(collisionMeshRenderer));
    }

    public bool CheckVisible(CollisionMeshRenderer collisionMeshRenderer)
    {
        return (m_visibleLayers & collisionMeshRenderer.viewLayer) != 0;
    }

    public void UnRegister(LinkedListNode<CollisionMeshRenderer> node)
    {
        if (node != null)
        {
            m_renderers.Remove(node);
        }
    }
}
