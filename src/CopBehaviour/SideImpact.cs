/*
 * Cop state that picks the side of the target opposite the one it starts on, aims just clear of
 * the target's flank there and brakes through NeedBrake. Update hands over to stayCloseAhead once
 * the enemy has crossed to that side.
 */
using UnityEngine;

namespace CopBehaviour
{
    public class SideImpact : BaseState
    {
        /// <summary>
        /// Zero means no side has been chosen yet; otherwise it is -1 or 1. Enter resets it, and
        /// the first GetTargetInput sets it.
        /// </summary>
        private float m_targetDeltaXSign;

        public SideImpact()
        {
        }

        public override void Enter(Machine machine)
        {
            base.Enter(machine);

            m_targetDeltaXSign = 0;
        }

        public override CarXAIApi.CarTargetInput GetTargetInput(Machine machine)
        {
            CarXAIApi.CarTargetInput result = base.GetTargetInput(machine);

            BaseCar carEnemy = machine.owner.baseCar;
            BaseCar carTarget = machine.target.baseCar;

            if (m_targetDeltaXSign == 0)
            {
                float deltaX = carEnemy.positionOnTrack.pos2dX - carTarget.positionOnTrack.pos2dX;
                // Mathf.Sign returns 1 for zero, so a car exactly in line with the target is sent
                // to the negative side.
                float sign = Mathf.Sign(deltaX);

                m_targetDeltaXSign = -sign;
            }

            // With half widths 1 and 0.9 the aim is 2.15 to the chosen side, which leaves a 0.25
            // margin past contact.
            result.dx = m_targetDeltaXSign * (carEnemy.halfWidth + carTarget.halfWidth + 0.25f);
            result.dz = carEnemy.lengthRear + carTarget.lengthFront;

            if (NeedBrake(carEnemy, carTarget, carTarget.lengthFront, 1))
            {
                result.extraBrake = 1;
            }

            return result;
        }

        public override void Update(Machine machine)
        {
            BaseCar carEnemy = machine.owner.baseCar;
            BaseCar carTarget = machine.target.baseCar;

            float deltaX = carEnemy.positionOnTrack.pos2dX - carTarget.positionOnTrack.pos2dX;
            float sign = Mathf.Sign(deltaX);

            // Mathf.Sign never returns 0, so this cannot match before GetTargetInput has chosen a
            // side.
            if (m_targetDeltaXSign == sign)
            {
                machine.ChangeState(machine.stayCloseAhead);
            }
        }
    }
}
