/*
 * Declares the driving input contract: steering, throttle, brake and handbrake as floats, nitro
 * and assist flags as booleans, gear changes raised as events, and flexible control state loaded
 * from a saved profile.
 */
using System;

namespace PelvaLix.InputControl
{
    public interface IControlScheme
    {
        float GetSteering();
        float GetAcceleration();
        float GetBrake();
        float GetHandBrake();
        bool  GetNitro();
        bool IsAutoShift();
        bool IsAutoAcceleration();
        bool IsButtonSteering();
        
        void LoadFlexControlsState(SaveData.InputControlProfile profile);
        void DeactivateNitro();

        event Action GearUpEvent;
        event Action GearDownEvent;

        bool GetForceSteeringAssist();
    }
}
