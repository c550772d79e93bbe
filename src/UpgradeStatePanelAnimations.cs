using DG.Tweening;
using UnityEngine;
using UnityEngine.Serialization;

public class UpgradeStatePanelAnimations : MonoBehaviour
{
    private Animator m_animator;
    private string m_animationName;
    private CarUpgradeService m_carUpgradeService;

    private void Awake()
    {
        m_animator = GetComponent<Animator>();
    }

    public void SetAnimation(string animationName)
    {
        if (animationName != "None" && m_animationName == animationName)
        {
            return;
        }
        
        m_animator.enabled = true;
       
        m_animator.SetTrigger(animationName);
        m_animationName = animationName;
    }
}
