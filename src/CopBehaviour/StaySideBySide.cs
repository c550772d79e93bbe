namespace CopBehaviour
{
    using UnityEngine;
    using CarXAIApi;
    using DB.Enums;

    /// <summary>
    /// A cop state that keeps the cop beside the racer and periodically rolls for a switch to
    /// machine.sideAttack. Enter draws per-behaviour parameters in Randomize and saves
    /// cop.powerupActive, and Exit restores that saved value because Update overwrites the flag
    /// every frame. GetTargetInput places the cop laterally next to the racer and brakes to hold a
    /// longitudinal gap. Update accumulates time spent in the attack zone and rolls against the
    /// attack chance.
    /// </summary>
    public class StaySideBySide : BaseState
    {
        public StaySideBySide(Machine machine) : base(machine) { }

        float m_targetIntervalX;
        float m_desiredRacerToCopDistance;
        float m_timeToAttack;
        float m_attackChance;

        float m_timeToAttackCounter;
        bool m_powerupStored;
        bool m_firstAttack;

        public override void Enter()
        {
            base.Enter();

            Randomize();

            m_timeToAttackCounter = 0;
            m_powerupStored = cop.powerupActive;
            // The first frame in the attack zone rolls at once instead of waiting m_timeToAttack
            // seconds.
            m_firstAttack = true;
        }

        public override void Exit()
        {
            base.Exit();

            cop.powerupActive = m_powerupStored;
        }

        public override CarTargetInput GetTargetInput()
        {
            var result = base.GetTargetInput();

            var copCar = cop.baseCar;
            var racerCar = racer.baseCar;

            // Cop is mainly in the same way that racer, adjust target pos
            if (GetCopToRacerDistance() < 1 || copCar.positionOnTrack.isInOppositeWay != racerCar.positionOnTrack.isInOppositeWay)
            {
                var deltaX = GetDeltaX();
                var absDeltaX = Mathf.Abs(deltaX);

                // Aims ahead of the racer's sideways motion: pos2dX 2 and speed2dX 5 give targetX
                // 2 + 1.5 = 3.5.
                result.targetX = racerCar.positionOnTrack.pos2dX + racerCar.positionOnTrack.speed2dX * 0.3f;
                // For example, absDeltaX 4 with maxSideVel 2 gives targetT 4 / 2 + 3 = 5.
                result.targetT = absDeltaX / copCar.aiAgent.maxSideVel + 3f;

                // Move to side
                if (GetRacerToCopDistance() < -0.3f)
                {
                    // The sign of deltaX picks which way to offset; half-widths 1 and 1 with
                    // interval 0.5 shift targetX by 2.5, so the cars sit side by side without
                    // overlapping.
                    if (deltaX > 0)
                        result.targetX += racerCar.widthHalf + copCar.widthHalf + m_targetIntervalX;
                    else
                        result.targetX -= racerCar.widthHalf + copCar.widthHalf + m_targetIntervalX;
                }
            }

            if (IsNeedBrake(m_desiredRacerToCopDistance))
                result.extraBrake = 1;

            return result;
        }

        public override void Update()
        {
            base.Update();

            // If cop is in attack zone
            if (IsCopInAttackZone())
            {
                // Advance timer
                m_timeToAttackCounter += Time.deltaTime;

                // Attack if it's time to attack
                if (m_timeToAttackCounter >= m_timeToAttack || m_firstAttack)
                {
                    // The counter resets whether or not the roll succeeds, so a failed roll waits
                    // another m_timeToAttack seconds.
                    m_timeToAttackCounter = 0;
                    m_firstAttack = false;

                    // Random.value lies in 0..1 inclusive, so Aggressive (chance 1) attacks on
                    // every roll, and Passive (chance 0) attacks only when the value is exactly 0.
                    if (Random.value <= m_attackChance)
                    {
                        ChangeState(machine.sideAttack);
                    }
                }
            }
            else
            {
                // Reset timer
                m_timeToAttackCounter = 0;
            }

            // The powerup is switched off only while the racer's nitro is active and both
            // distances are 3 or less.
            cop.powerupActive = !racer.nitro.activated || GetCopToRacerDistance() > 3 || GetRacerToCopDistance() > 3;
        }

        void Randomize()
        {
            switch(machine.behaviourType)
            {
            case CopBehaviourType.Passive:
                m_timeToAttack = float.MaxValue;
                m_targetIntervalX = Random.Range(1.5f, 3f);
                m_attackChance = 0;
                break;

            case CopBehaviourType.Normal:
                m_timeToAttack = Random.Range(1f, 2f);
                m_targetIntervalX = Random.Range(0.5f, 1.5f);
                m_attackChance = 0.5f;
                break;

            case CopBehaviourType.Agressive:
                m_timeToAttack = Random.Range(0.5f, 1f);
                m_targetIntervalX = 0;
                m_attackChance = 1;
                break;
            }

            // The gap is negative, between -(racer length + cop rear length) and -cop rear length,
            // and IsNeedBrake uses it as the target.
            m_desiredRacerToCopDistance = Random.Range(-(racer.baseCar.length + cop.baseCar.lengthRear), -cop.baseCar.lengthRear);
        }
    }
}
