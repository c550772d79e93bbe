/*
 * Declares a dynamic model whose OnDestroy does nothing. It also lists the states a race can be
 * in: still in progress, or one of several ways it ends.
 */
using Utils;
using Utils.CustomEvents;
using DI;
using SaveData;
using DB;
using DB.Meta;

namespace DynamicModels
{
    public class  RaceState : DynamicModel
    {
        public override void OnDestroy()
        {
        }
        public enum RaceStateType
        {
            InProgress,
            StageCompleted,
            TimeEnded,
            Arrested,
            OutOfFuel,
            Knockout,
            StageFailed,
            ForceRestartOrExit
        }
    }
}
