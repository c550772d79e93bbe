/*
 * Keeps an AI rival car near a target gap from the player's car by adjusting it every frame.
 * Update predicts both cars' positions a short time ahead and compares the predicted gap with a
 * target curve sampled by track progress. It passes the signed distance-to-target and the progress
 * to each enabled skill component. Init reads the global parameters and builds that component
 * list, and until it runs Update changes nothing. OnSpawn resets the components. The corrections
 * change the car's perks, AI skill, external brake or nitro.
 */
using System.Collections.Generic;
using System.Text;
using DB.Globals;
using DB.Meta;
using UnityEngine;
using Utils;

namespace Races {
	public class RubberBanding {
		/// <summary>
		/// Components receive a signed distance-to-target every frame: positive when the rival is
		/// short of its target gap, negative when it is ahead of it.
		/// </summary>
		internal interface ISkillComponent {
			void Reset();
			void Update(float distanceToTarget, float progress);
			void BuildDebugString(StringBuilder sb);
		}

		private RacerCar          m_car;

		private AnimationCurve    m_targetCurve;
		/// <summary>
		/// Time of the curve's last key, so a progress ratio can be stretched over the whole curve;
		/// with a last key at 2, progress 0.5 samples time 1.
		/// </summary>
		private float             m_targetCurveLastTime;
		private float             m_distanceToTarget;
		/// <summary>
		/// Look-ahead factor multiplied by speed to predict positions; stays 1 until Init reads it
		/// from the global parameters.
		/// </summary>
		private float             m_prediction = 1.0f;

		private ISkillComponent[] m_skillComponents = new ISkillComponent[0];

		public RubberBanding(RacerCar car) {
			m_car = car;
			// A zero-gap linear curve lets Update run before Init and when the meta supplies no
			// curve.
			SetLinearTargetCurve(0f, 0f);
		}

		public void SetTargetCurve(AnimationCurve targetCurve) {
			m_targetCurve         = targetCurve;
			m_targetCurveLastTime = m_targetCurve.GetLastKeyTime();
		}

		/// <summary>
		/// Runs from time 0 to 1, so its last key time is 1 and progress maps straight onto the
		/// curve.
		/// </summary>
		public void SetLinearTargetCurve(float targetDistanceStart,	float targetDistanceFinish) {
			SetTargetCurve(
				AnimationCurve.Linear(0f, targetDistanceStart, 1f, targetDistanceFinish)
			);
		}

		public void Init(RivalsBehaviourModelMeta behaviourModelMeta) {
			GlobalParams.RubberBandingParams p = GlobalParams.instance.rubberBandingParams;

			m_prediction = p.prediction;

			// Build skill component list

			List<ISkillComponent> skillComponents = new List<ISkillComponent>();

			// Components are added in the order power, skill, brake, nitro, which is also the
			// order used by Update, Reset and the debug string.
			if (p.powerCorrectionEnabled) {
				skillComponents.Add(
					new PowerCorrection(
						m_car,
						p.powerIncScale,
						p.powerDecScale,
						p.powerIncMaxProgress,
						p.powerDecMaxProgress,
						p.powerNearDistance,
						p.powerFarDistance
					)
				);
			}

			if (p.skillCorrectionEnabled) {
				skillComponents.Add(
					new SkillCorrection(
						m_car,
						p.skillIncScale,
						p.skillDecScale,
						p.skillIncMaxProgress,
						p.skillDecMaxProgress,
						p.skillNearDistance,
						p.skillFarDistance,
						behaviourModelMeta.baseSkill
					)
				);
			}

			if (p.brakeCorrectionEnabled) {
				skillComponents.Add(
					new BrakeCorrection(
						m_car,
						p.brakeScale,
						p.brakeMaxProgress,
						p.brakeNearDistance,
						p.brakeFarDistance,
						p.brakeMinSpeedKPH
					)
				);
			}

			if (p.nitroControlEnabled) {
				skillComponents.Add(new NitroControl(m_car, p.GetNitroDistanceRange(), p.GetNitroRatioRange()));
			}

			m_skillComponents = skillComponents.ToArray();

			// Without a meta curve, the curve already set stays in use.
			if (behaviourModelMeta.targetCurve != null) {
				SetTargetCurve(behaviourModelMeta.targetCurve);
			}
		}

		public void OnSpawn() {
			ResetSkills();
		}

		public void Update() {
			float progress = RaceGameCtx.instance.trackBuilder.GetTrackProgressRatio(m_car.baseCar);

			RacerCar playerCar = GetTargetCar(m_car);

			// position + size (without AABB fix)
			float posZ         = m_car.baseCar.positionOnTrack.pos2dZ     + m_car.baseCar.lengthFront;
			float playerPosZ   = playerCar.baseCar.positionOnTrack.pos2dZ + playerCar.baseCar.lengthFront;
			float speedZ       = m_car.baseCar.positionOnTrack.speed2dZ;
			float playerSpeedZ = playerCar.baseCar.positionOnTrack.speed2dZ;

			float speedDiffZ     = speedZ - playerSpeedZ;
			// Example with prediction 1: a rival at 100 doing 20 and a player at 90 doing 30 both
			// predict to 120, so distance is 0.
			float predPosZ       = posZ       + speedZ       * m_prediction;
			float predPlayerPosZ = playerPosZ + playerSpeedZ * m_prediction;
			float distance       = predPosZ   - predPlayerPosZ;

			float distanceLimit  = m_targetCurve.Evaluate(progress * m_targetCurveLastTime);

			// Positive when the predicted gap is below the curve's target gap, so the rival should
			// gain; negative when it is beyond it.
			m_distanceToTarget = distanceLimit - distance;

			// If the rival is predicted ahead and past its target but is slower than the player,
			// the squared speed gap pulls the value toward zero. For example, -10 with speedDiffZ
			// -2 becomes -10 + 8 = -2, which softens the slowdown while the player closes in.
			if (distance > 0f && m_distanceToTarget < 0f && speedDiffZ < 0f) {
				m_distanceToTarget += speedDiffZ * speedDiffZ * 2f;
			}

			UpdateSkills(m_distanceToTarget, progress);
		}

		public void BuildDebugString(StringBuilder sb) {
			sb.Append(" DistanceToTarget = ").Append(m_distanceToTarget.ToString("F1"));
			for (int i = 0; i < m_skillComponents.Length; ++i) {
				sb.Append(" ");
				m_skillComponents[i].BuildDebugString(sb);
			}
		}

		#region Skills

		private void ResetSkills() {
			for (int i = 0; i < m_skillComponents.Length; ++i) {
				m_skillComponents[i].Reset();
			}
		}

		private void UpdateSkills(float distanceToTarget, float progress) {
			for (int i = 0; i < m_skillComponents.Length; ++i) {
				m_skillComponents[i].Update(distanceToTarget, progress);
			}
		}

		/// <summary>
		/// The argument is ignored and the player's car is always returned.
		/// </summary>
		private RacerCar GetTargetCar(RacerCar car) {
			return RaceGameCtx.instance.playerCar.racerCar;
		}

		internal abstract class BaseSkillComponent : ISkillComponent {
			public RacerCar               car { get; private set; }
			public abstract void          Reset();
			public abstract void          Update(float distanceToTarget, float progress);
			public abstract void          BuildDebugString(StringBuilder sb);
			public BaseSkillComponent(RacerCar car) {
				this.car = car;
			}
		}

		/// <summary>
		/// Turns the distance into a 0..1 scale between the near and far distances. It multiplies
		/// that by the decrease scale when the distance is negative and by the increase scale
		/// otherwise, each only while progress is under its limit. The result is never negative,
		/// because the sign only picks the scale.
		/// </summary>
		internal abstract class BaseCorrection : BaseSkillComponent {
			private float m_nearDistance;
			private float m_distanceRangeInv;
			private float m_incScale;
			private float m_decScale;
			private float m_incMaxProgress;
			private float m_decMaxProgress;
			private float m_correction;

			protected abstract void ApplyCorrection(float correction);

			public BaseCorrection(
				RacerCar car,
				float incScale,
				float decScale,
				float incMaxProgress,
				float decMaxProgress,
				float nearDistance,
				float farDistance
			) : base(car) {
				m_incScale       = incScale;
				m_decScale       = decScale;
				m_incMaxProgress = incMaxProgress;
				m_decMaxProgress = decMaxProgress;
				m_nearDistance   = nearDistance;

				// The inverse is computed once so Update can multiply; the far distance has to
				// exceed the near one for the scale to rise with distance.
				m_distanceRangeInv = 1.0f / (farDistance - nearDistance);
			}

			/// <summary>
			/// Applying zero makes each subclass write its baseline: perk multiplier 1, the base
			/// skill, or no brake.
			/// </summary>
			public override void Reset() {
				m_correction = 0f;
				ApplyCorrection(m_correction);
			}

			public override void Update(float distanceToTarget, float progress) {
				float scale = 0.0f;

				// Mathf.Sign returns 1 for zero, so an exact hit on the target takes the increase
				// branch.
				if (Mathf.Sign(distanceToTarget) < 0f) {
					// Once progress passes the limit, scale stays 0 and the correction turns off
					// for the rest of the race.
					if (progress < m_decMaxProgress) {
						scale = m_decScale;
					}
				} else {
					if (progress < m_incMaxProgress) {
						scale = m_incScale;
					}
				}

				// scale correction according to distance

				float distance = Mathf.Abs(distanceToTarget);

				// Example: near 10, far 50, distance 30 gives 0.5, and with scale 0.4 the
				// correction is 0.2. Distances under near give 0, and distances over far give 1.
				float correctionScale = (distance - m_nearDistance) * m_distanceRangeInv;

				if (correctionScale < 0f) {
					correctionScale = 0f;
				} else if (correctionScale > 1f) {
					correctionScale = 1f;
				}

				m_correction = correctionScale * scale;

				ApplyCorrection(m_correction);
			}

			public override void BuildDebugString(StringBuilder sb) {
				sb.Append(m_correction.ToString("F2"));
			}
		}

		internal class PowerCorrection : BaseCorrection {
			public PowerCorrection(RacerCar car,
				float incScale,
				float decScale,
				float incMaxProgress,
				float decMaxProgress,
				float nearDistance,
				float farDistance
			) : base(car, incScale, decScale, incMaxProgress, decMaxProgress, nearDistance, farDistance) {}

			protected override void ApplyCorrection(float correction) {
				CarPerks perks = car.perks;

				// A correction of 0.2 gives a multiplier of 1.2 on all four parameters of the
				// rubber-banding perk.
				float v = 1f + correction;

				perks.SetPerkParamValue(CarPerks.Perk.RubberBanding, CarPerks.Param.Torque,          v);
				perks.SetPerkParamValue(CarPerks.Perk.RubberBanding, CarPerks.Param.TorqueRPM,       v);
				perks.SetPerkParamValue(CarPerks.Perk.RubberBanding, CarPerks.Param.MaxClutchTorque, v);
				perks.SetPerkParamValue(CarPerks.Perk.RubberBanding, CarPerks.Param.RevLimiter,      v);
				perks.Apply(false);
			}

			public override void BuildDebugString(StringBuilder sb) {
				sb.Append("PowerCorrection = ");
				base.BuildDebugString(sb);
			}
		}

		internal class SkillCorrection : BaseCorrection {
			private float m_baseSkill;

			public SkillCorrection(RacerCar car,
				float incScale,
				float decScale,
				float incMaxProgress,
				float decMaxProgress,
				float nearDistance,
				float farDistance,
				float baseSkill
			) : base(car, incScale, decScale, incMaxProgress, decMaxProgress, nearDistance, farDistance) {
				m_baseSkill = baseSkill;
			}

			protected override void ApplyCorrection(float correction) {
				// Skill is set from the stored base rather than added to the current value, so
				// corrections do not pile up across frames.
				car.baseCar.aiAgent.skill = m_baseSkill + correction;
			}

			public override void BuildDebugString(StringBuilder sb) {
				sb.Append("SkillCorrection = ");
				base.BuildDebugString(sb);
			}
		}

		internal class BrakeCorrection : BaseCorrection {
			private float m_minSpeedMps;

			public BrakeCorrection(RacerCar car,
				float decScale,
				float decMaxProgress,
				float nearDistance,
				float farDistance,
				float minSpeedKph
			) : base(car, 0f, decScale, 0f, decMaxProgress, nearDistance, farDistance) {
				m_minSpeedMps = CarUtils.KPH2MPS(minSpeedKph);
			}
			protected override void ApplyCorrection(float correction) {
				// At or below the minimum speed the external brake is cleared, so the rival is not
				// slowed further.
				if (this.car.baseCar.state.speedMPS > m_minSpeedMps) {
					this.car.baseCar.aiAgent.extBrake = correction;
				} else {
					this.car.baseCar.aiAgent.extBrake = 0f;
				}
			}

			public override void BuildDebugString(StringBuilder sb) {
				sb.Append("BrakeCorrection = ");
				base.BuildDebugString(sb);
			}
		}

		/// <summary>
		/// Fires nitro when the rival is at least a random distance short of its target and the
		/// nitro ratio reaches a random threshold. Both thresholds are redrawn after each firing.
		/// </summary>
		internal class NitroControl : BaseSkillComponent {
			private float		m_distanceThreshold;
			private float		m_ratioThreshold;

			private RangeF 		m_distanceRange;
			private RangeF 		m_ratioRange;

			public NitroControl(RacerCar car, RangeF distanceRange, RangeF ratioRange) : base(car) {
				m_distanceRange = distanceRange;
				m_ratioRange    = ratioRange;
				Randomize();
			}

			public override void Reset() {
				// Only deactivates nitro; the current random thresholds are kept.
				car.nitro.activated = false;
			}

			public override void Update(float distanceToTarget, float progress) {
				CarNitro nitro = car.nitro;

				bool activate = nitro.IsReadyToActivate()                &&
				                distanceToTarget  >= m_distanceThreshold &&
				                nitro.nitroRatio  >= m_ratioThreshold;

				if (activate) {
					nitro.activated = true;
					Randomize();
				}
			}

			/// <summary>
			/// Writes nothing, though the outer debug string still adds a separating space for it.
			/// </summary>
			public override void BuildDebugString(StringBuilder sb) {}

			private void Randomize() {
				m_distanceThreshold = m_distanceRange.GetRandom();
				m_ratioThreshold    = m_ratioRange.GetRandom();
			}
		}

		#endregion // Skills
	}
}
