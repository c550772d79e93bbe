/*
 * Drives the race HUD. Each frame it writes the followed car's speed in whole km/h and its gear.
 * The nitro bar changes only when the player car raises its nitro event, which OnEnable subscribes
 * to and OnDisable removes, so enabling and disabling must stay paired.
 */
using Utils;
using UnityEngine;
using UnityEngine.UI;

public class RaceIndicatorRenderer : MonoBehaviour
{
	public Text speedValueText;

    [Space(15)]
    public Text transmissionGear;

    public Image nitroFill;
    public Image fuelFill;

    protected UIRaceWindowContext m_raceWindowContext;

	Vector3? m_initialPosition;
    CarNitro m_carNitro;

    /// <summary>
    /// Starts at -1 so the first Update writes the speed text unless the truncated speed is itself
    /// -1.
    /// </summary>
    int m_cachedSpeed = -1;

    protected virtual void OnEnable()
    {
        ///////////////////////////////////////////////////////////////////
        /////////////////////// позиция текстов ///////////////////////////
        if (m_initialPosition == null)
        {
            m_initialPosition = transform.localPosition;
        }
        UIRaceIndicatorsContext raceContext = gameObject.GetComponentInParent<UIRaceIndicatorsContext>();
		if (raceContext == null) 	
			raceContext = FindObjectOfType<UIRaceIndicatorsContext>();

		///////////////////////////////////////////////////////////////////
		/////////////////////// получение машины //////////////////////////

        if (RaceGameCtx.instance.playerCar != null)
        {
            m_carNitro = RaceGameCtx.instance.playerCar.GetExistingComponent<CarNitro>();
            m_carNitro.NitroValueChangedEvent += OnNitroValueChanged;
        }
    }

    protected virtual void OnDisable()
    {
        if (m_carNitro != null) m_carNitro.NitroValueChangedEvent -= OnNitroValueChanged;
    }

    void OnNitroValueChanged(CarNitro carNitro)
    {
        nitroFill.fillAmount = carNitro.nitroRatio;
    }

    protected virtual void Update()
	{
        BaseCar car = CameraSwitch.instance.car;

        // The cast truncates, so 87.9 km/h becomes 87, and the text is rebuilt only when this
        // integer changes.
        int speedAsInt = (int)car.curSpeedKPH;

        if (m_cachedSpeed != speedAsInt)
        {
            m_cachedSpeed = speedAsInt;
            speedValueText.text = m_cachedSpeed.IntToStringNonAlloc();
        }

        // Any negative gear shows as "R", so a gear of -1 displays "R" and 3 displays "3".
        transmissionGear.text = car.pelvaLix.gear >= 0 ? car.pelvaLix.gear.IntToStringNonAlloc() : "R";
	}
}
