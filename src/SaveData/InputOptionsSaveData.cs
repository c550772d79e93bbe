/*
 * Stores the player's driving-control options, with defaults from the constructor: automatic
 * transmission and acceleration, device-tilt steering, on-screen brake, handbrake and horizon tilt
 * on, tachometer off. Every property has a private setter. Set replaces every option except
 * tachometerOn and then raises DataInvalidatedEvent through Call.
 */
using System;
using System.Linq;
using PelvaLix.InputControl.Enums;
using UnityEngine;

namespace SaveData {
    public class InputOptionsSaveData : ISaveData {
        public event Action<ISaveData> DataInvalidatedEvent;


        public bool handbrakeOn { get; private set; }

        public bool tachometerOn { get; private set; }

        public bool horizonTiltOn { get; private set; }

        public BrakeType brake { get; private set; }

        public SteeringType steering { get; private set; }

        public AccelerationType acceleration { get; private set; }

        public TransmissionType transmissionType { get; private set; }


        public InputOptionsSaveData() {
            transmissionType = TransmissionType.Auto;
            handbrakeOn = true;
            horizonTiltOn = true;
            tachometerOn = false;
            brake = BrakeType.OnScreen;
            steering = SteeringType.DeviceTilt;
            acceleration = AccelerationType.Auto;
        }

        public void Set(SteeringType steering, bool horizonTiltOn, AccelerationType acceleration, TransmissionType transmissionType, BrakeType brake, bool handbrakeOn) {
            this.handbrakeOn = handbrakeOn;
            this.horizonTiltOn = horizonTiltOn;
            this.transmissionType = transmissionType;
            this.brake = brake;
            this.steering = steering;
            this.acceleration = acceleration;

            // Raised only after all fields are assigned, so handlers see the complete new state.
            DataInvalidatedEvent.Call(this);
        }

        private string DescribeForAnalytics(){
            // Builds one string of "name: value" pairs joined by "; ". The transmission type
            // appears under the label autoShift.
            return string.Join("; ", new string[] {
                    "autoShift: " + transmissionType.ToString(),
                    "acceleration: " + acceleration.ToString(),
                    "handbrakeOn: " + handbrakeOn,
                    "horizonTiltOn: " + horizonTiltOn,
                    "tachometerOn: " + tachometerOn,
                    "brake: " + brake.ToString(),
                    "steering: " + steering.ToString(),
                });
        }
    }
}
