/*
 * Registers itself with DebugRender through its own linked-list node on Awake and unregisters it
 * on destroy; SetVisible works through the component's enabled state.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shows a collider's mesh while DebugRender makes its layer visible.
/// </summary>
public class CollisionMeshRenderer : MonoBehaviour
{
    public DebugRender.ColViewLayer viewLayer = DebugRender.ColViewLayer.Default;

    LinkedListNode<CollisionMeshRenderer> m_node;

    void Awake()
    {
        m_node = new LinkedListNode<CollisionMeshRenderer>(this);
        DebugRender.Instance.Register(m_node, this);
    }

    void OnDestroy()
    {
        // The check lets this run after DebugRender itself is already gone.
        if (DebugRender.Instance != null)
            DebugRender.Instance.UnRegister(m_node);
    }

    public void SetVisible(bool isVisible)
    {
        enabled = isVisible;
    }
}
