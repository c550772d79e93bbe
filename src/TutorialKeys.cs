/// <summary>
/// Tutorial step identifiers with explicit, non-sequential numeric values.
/// </summary>
public enum TutorialKeys 
{
    TutorialStage = 1,
    BuyCar = 5,
    FirstStage = 15,
    Upgrades = 30,
    MeetPolice = 50,
    Inventory = 100,
    VIP = 151,
    StageTypePolice = 210
}
