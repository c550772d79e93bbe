/*
 * Shows a mechanic button in one of three looks: recruit when no mechanic data is given, free when
 * the data is marked free, and speedup otherwise. Each look activates one child group and sets a
 * matching sprite on the same object's Image, while RedrawCosts fills in the prices separately.
 */
using TMPro;
using UnityEngine;

public class MechanicButton : MonoBehaviour
{
    public int      mechanicID;
    public Sprite   sprBtnRecruit;
    public Sprite   sprBtnFree;
    public Sprite   sprBtnSpeedup;
    public GameObject speedupData;
    public GameObject recruitData;
    public GameObject freeData;
    public TextMeshProUGUI recruitCost;
    public TextMeshProUGUI speedupCost;

    /// <summary>
    /// The parameters shadow the text fields of the same names, so the fields are reached through
    /// this.
    /// </summary>
    public void RedrawCosts(int recruitCost, int speedupCost)
    {
        this.recruitCost.text = recruitCost.FormatCash();
        this.speedupCost.text = speedupCost.FormatCash();
    }

    public void RedrawButton(DB.Meta.NonStatic.CarMechanicData cmd)
    {
        if (cmd != null)
        {
            recruitData.SetActive(false);

            if (cmd.isFree)
            {
                freeData.SetActive(true);
                // Only the free branch sets interactable, so the other looks keep whatever
                // interactable state the button already had.
                GetComponent<UnityEngine.UI.Button>().interactable = true;
                speedupData.SetActive(false);
                GetComponent<UnityEngine.UI.Image>().sprite = sprBtnFree;
            }
            else
            {
                freeData.SetActive(false);
                speedupData.SetActive(true);
                GetComponent<UnityEngine.UI.Image>().sprite = sprBtnSpeedup;
            }
        }
        else
        {
            recruitData.SetActive(true);
            freeData.SetActive(false);
            speedupData.SetActive(false);
            GetComponent<UnityEngine.UI.Image>().sprite = sprBtnRecruit;
        }
    }
}
