/*
 * Works out one speed cap for AI cars from a stage's settings and writes it to each car passed to
 * Apply. The candidates are the player car's top speed shifted by aiAddSpeed, which may be
 * negative, and the stage's aiMaxSpeed. The smallest candidate wins.
 */
using System.Collections.Generic;
using System.Linq;
using DB.Meta;

public class CarSpeedConstraints
{
    float maxSpeedMPS;

    public CarSpeedConstraints(StageMetaGrom stageMeta)
    {
        var speedCaps = new List<float>();
        if (stageMeta.aiAddSpeed != 0f)
        {
            if (RaceGameCtx.instance != null)
            {
                float playerTopSpeed = RaceGameCtx.instance.playerCar.baseCar.dynoParams.topSpeedMPS;
                playerTopSpeed += CarUtils.KPH2MPS(stageMeta.aiAddSpeed);
                speedCaps.Add(playerTopSpeed);
            }
        }

        if (stageMeta.aiMaxSpeed > 0f)
        {
            float speedMPS = CarUtils.KPH2MPS(stageMeta.aiMaxSpeed);
            speedCaps.Add(speedMPS);
        }

        // -1 means there is no cap, and Apply skips any value at or below zero. For example,
        // candidates of 50 and 42 give a cap of 42.
        maxSpeedMPS = -1f;
        if (speedCaps.Count > 0)
        {
            maxSpeedMPS = speedCaps.Min();
        }
    }

    public void Apply(BaseCar baseCar)
    {
        if (maxSpeedMPS > 0f)
        {
            baseCar.aiAgent.maxSpeedMPS = maxSpeedMPS;
        }
    }
}
