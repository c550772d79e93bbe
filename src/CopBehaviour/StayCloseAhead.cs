/*
 * Cop state that keeps the enemy's present lateral offset and brakes through NeedBrake at a gap of
 * 10 with a factor of 0.5. Update times how long the gap stays inside a band. After a wait drawn
 * on each Enter, it moves to frontBlocking if the gap is more than one enemy length, and to
 * staySideBySide otherwise. Leaving the band resets the timer, so the wait must be spent inside it
 * without a break.
 */
using UnityEngine;

namespace CopBehaviour
{
    public class StayCloseAhead : BaseState
    {
        /// <summary>
        /// Seconds spent in the gap band since the gap last left it.
        /// </summary>
        private float m_timeCounter;
        private float m_waitTimeToChangeState;

        private static readonly float DesiredDeltaZ = 10;
        private static readonly float DesiredDeltaZToChangeState = 15;
        private static readonly RangeF WaitTimeToChangeStateRange = new RangeF(0.5f, 1.5f);

        public StayCloseAhead()
        {
        }

        public override void Enter(Machine machine)
        {
            base.Enter(machine);

            m_timeCounter = 0;
            // A new wait is drawn on every Enter, so the delay differs each time the state is
            // entered.
            m_waitTimeToChangeState = WaitTimeToChangeStateRange.GetRandom();
        }

        public override CarXAIApi.CarTargetInput GetTargetInput(Machine machine)
        {
            CarXAIApi.CarTargetInput result = base.GetTargetInput(machine);

            BaseCar carEnemy = machine.owner.baseCar;
            BaseCar carTarget = machine.target.baseCar;

            // dx is set to the offset the cars already have, so this state holds the side it is on
            // rather than moving across.
            result.dx = carEnemy.positionOnTrack.pos2dX - carTarget.positionOnTrack.pos2dX;

            if (NeedBrake(carEnemy, carTarget, DesiredDeltaZ, 0.5f))
            {
                result.extraBrake = 1;
            }

            return result;
        }

        public override void Update(Machine machine)
        {
            BaseCar carEnemy = machine.owner.baseCar;
            BaseCar carTarget = machine.target.baseCar;

            float deltaZ = GetDeltaZ(carEnemy, carTarget, 0);

            // With lengths 4.5 and 4.2, the gap must lie between -8.7 and 15 for the timer to run.
            if (deltaZ > -(carEnemy.lengthOverall + carTarget.lengthOverall) && deltaZ < DesiredDeltaZToChangeState)
            {
                m_timeCounter += Time.deltaTime;

                if (m_timeCounter >= m_waitTimeToChangeState)
                {
                    // With an enemy length of 4.5, a gap of 6 leads to frontBlocking and a gap of
                    // 2 leads to staySideBySide.
                    if (deltaZ > carEnemy.lengthOverall)
                    {
                        machine.ChangeState(machine.frontBlocking);
                    }
                    else
                    {
                        machine.ChangeState(machine.staySideBySide);
                    }
                }
            }
            else
            {
                m_timeCounter = 0;
            }
        }
    }
}
