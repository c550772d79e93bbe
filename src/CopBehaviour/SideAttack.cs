/*
 * A cop state that pushes sideways into the racer. Enter picks the side to move toward and a
 * random 1 to 2 second countdown, and hooks the car's collision event; the first collision with
 * the racer starts that countdown. Update returns to machine.staySideBySide once the cop reaches
 * the target side, leaves the attack zone, or the countdown runs out.
 */
namespace CopBehaviour
{
    using UnityEngine;
    using CarXAIApi;

    public class SideAttack : BaseState
    {
        public SideAttack(Machine machine) : base(machine) { }

        float m_targetSide;
        float m_desiredRacerToCopDistance;
        float m_impactTimer;
        bool m_impactTimerStarted;

        public override void Enter()
        {
            base.Enter();

            m_desiredRacerToCopDistance = GetRacerToCopDistance(0);
            // The target is the side opposite the current sign of GetDeltaX; Update ends the
            // attack once that sign flips to match it.
            m_targetSide = -Mathf.Sign(GetDeltaX());
            m_impactTimer = Random.Range(1f, 2f);
            m_impactTimerStarted = false;
            // Exit must remove this handler, otherwise each re-entry adds another subscription to
            // the same car.
            cop.baseCar.CollisionEnterEvent += OnCollisionEnterEvent;
        }

        void OnCollisionEnterEvent(Collision collInfo)
        {
            if (!m_impactTimerStarted && racer == collInfo.gameObject.GetComponent<RacerCar>())
            {
                m_impactTimerStarted = true;
            }
        }

        public override void Exit()
        {
            base.Exit();
            // GetTargetInput sets forceSteer on every call, so without this reset the cop would
            // keep steering after the state ends.
            cop.baseCar.aiAgent.forceSteer = null;

            cop.baseCar.CollisionEnterEvent -= OnCollisionEnterEvent;
        }

        public override CarTargetInput GetTargetInput()
        {
            var result = base.GetTargetInput();

            cop.baseCar.aiAgent.forceSteer = -m_targetSide;

            // The desired gap is sampled once in Enter from GetRacerToCopDistance(0) and held for
            // the whole attack.
            if (IsNeedBrake(m_desiredRacerToCopDistance))
                result.extraBrake = 1;

            return result;
        }

        public override bool InAttack()
        {
            return true;
        }

        public override void Update()
        {
            base.Update();

            if (m_impactTimerStarted)
                m_impactTimer -= Time.deltaTime;

            if (m_targetSide == Mathf.Sign(GetDeltaX()) || !IsCopInAttackZone() || (m_impactTimerStarted && m_impactTimer <= 0))
            {
                ChangeState(machine.staySideBySide);
            }
        }
    }
}
