/*
 * Tracks the attempts left on one XRace stage and whether that stage started locked, and raises
 * DataInvalidatedEvent after each change. Each method that changes state saves, and a different
 * stage id restarts the count from XRace.xRaceMaxAttempts.
 */
using System;
using SpecialRaces.XRaces;
namespace SaveData
{
    [Serializable]
    public class XRacesSaveData : ISaveData
    {
        public event Action<ISaveData> DataInvalidatedEvent;

        public int stageId { get; private set; }
        public int attemptsLeft { get; private set; }
        public bool initiallyLocked { get; private set; }

        private void SetAttemptsLeft(int stageId, int attemptsLeft)
        {
            this.stageId = stageId;
            // Clamped at zero, so 0 - 1 stays 0.
            this.attemptsLeft = Math.Max(0, attemptsLeft);
            Save();
        }

        public void ResetAttempts()
        {
            // A stageId of 0 means no stage is recorded yet, so nothing is reset.
            if(stageId > 0)
            {
                initiallyLocked = false;
                SetAttemptsLeft( stageId, XRace.xRaceMaxAttempts );
            }
        }

        public void SetInitiallyLocked(int stageId)
        {
            SetAttemptsLeft( stageId, XRace.xRaceMaxAttempts );
            // The flag is set after SetAttemptsLeft has already saved, so this second Save
            // publishes it.
            initiallyLocked = true;
            Save();
        }

        public int DecreaseAttempts(int stageId)
        {
            initiallyLocked = false;
            if(this.stageId == stageId)
            {
                SetAttemptsLeft( stageId, attemptsLeft - 1 );
            }
            else
            {
                // The attempt now being used counts against a fresh maximum: with a maximum of 3,
                // 2 are left.
                SetAttemptsLeft( stageId, XRace.xRaceMaxAttempts - 1);
            }
            return GetAttemptsLeft();
        }

        public int GetCurrentStageId()
        {
            return stageId;
        }

        public int GetAttemptsLeft()
        {
            return attemptsLeft;
        }

        public void Save()
        {
            DataInvalidatedEvent.Call( this );
        }
    }
}
