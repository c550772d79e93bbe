/*
 * Cop state that aims at the target's lane with a lead from its sideways speed, and brakes only
 * while the cars overlap sideways. The gap captured on Enter is lowered each Update, and Update
 * hands control to staySideBySide or stayCloseAhead when the gap leaves its band.
 */
using UnityEngine;

namespace CopBehaviour
{
    public class FrontBlocking : BaseState
    {
        /// <summary>
        /// Gap taken on Enter and lowered by 2 per second in Update, so the NeedBrake threshold
        /// falls over time: a start value of 12 becomes 6 after 3 seconds.
        /// </summary>
        private float m_desiredDeltaZ;

        public FrontBlocking()
        {
        }

        public override void Enter(Machine machine)
        {
            base.Enter(machine);

            m_desiredDeltaZ = GetDeltaZ(machine.owner.baseCar, machine.target.baseCar, 0);
        }

        public override CarXAIApi.CarTargetInput GetTargetInput(Machine machine)
        {
            CarXAIApi.CarTargetInput result = base.GetTargetInput(machine);

            BaseCar carEnemy = machine.owner.baseCar;
            BaseCar carTarget = machine.target.baseCar;

            // Lateral aim leads the target by 0.02 of its sideways speed, so a speed of 5 gives
            // 0.1.
            result.dx = carTarget.positionOnTrack.speed2dX * 0.02f;
            result.dz = GetDeltaZ(carEnemy, carTarget, 0) + carEnemy.lengthOverall * 2;

            float deltaX = carEnemy.positionOnTrack.pos2dX - carTarget.positionOnTrack.pos2dX;

            // With half widths 1 and 0.9, a deltaX of 1.5 counts as overlap and 2.0 does not.
            if (Mathf.Abs(deltaX) < carEnemy.halfWidth + carTarget.halfWidth && NeedBrake(carEnemy, carTarget, m_desiredDeltaZ, 1))
            {
                result.extraBrake = 1;
            }

            return result;
        }

        public override void Update(Machine machine)
        {
            m_desiredDeltaZ -= Time.deltaTime * 2;

            BaseCar carEnemy = machine.owner.baseCar;
            BaseCar carTarget = machine.target.baseCar;

            float deltaZ = GetDeltaZ(carEnemy, carTarget, 0);

            // Below minus one enemy length this goes to staySideBySide, above 25 to
            // stayCloseAhead, and in between the state is kept.
            if (deltaZ < -carEnemy.lengthOverall)
            {
                machine.ChangeState(machine.staySideBySide);
            }
            else if (deltaZ > 25)
            {
                machine.ChangeState(machine.stayCloseAhead);
            }
        }
    }
}
