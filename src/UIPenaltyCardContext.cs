using DI;
using DynamicModels;
using RaceResults;
using SaveData;
using UnityEngine;
using DB;
using DB.Meta;
using System;
using TMPro;
using UI.Previews;
using UnityEngine.UI;
using Utils;
using Utils.UI;


public class UIPenaltyCardContext : ShareScreenshotPanelBase
{
    [Space(10)]
    public RectTransform cardRootPanel;

    [Space(10)]
    public TextMeshProUGUI title;
    [Space(10)]
    public TextMeshProUGUI maxSpeed;
    public TextMeshProUGUI username;
    public TextMeshProUGUI date;

    [Space(10)]
    public Image photo;
    public TextMeshProUGUI photoDate;
    public TextMeshProUGUI photoCameraName;

    [DI.Dependency]
    BaseModel m_model;

    Texture2D m_screenshot;
    IPreviewImageProvider m_photoPreview;

    bool m_canShare = true;

    public UIPenaltyCardContext()
    {
    }

    public override void OnActivate()
    {
        base.OnActivate();

        DependencyInjector.MakeDependenciesInjected(this);

        m_canShare = true;
        m_screenshot = null;

        RaceScores raceScores = DynamicModelManager.Get<RaceScores>();

        StageMetaGrom stage = UserSettings.lastStage;

        title.text = LocDB.Get(stage.name);

        string formattedDateString = string.Format("{0:dd / MM / yyyy}", DateTime.Now);

        maxSpeed.text = string.Format("{0} {1}", Mathf.FloorToInt(raceScores.raceSummary.maxSpeedKph), LocDB.Get("#ui_topspeed").ToLower());
        
        SaveDataProxy saveDataProxy = DependencyInjector.Resolve<SaveDataProxy>();
        UserProfileSaveData userProfileData = saveDataProxy.Get<UserProfileSaveData>();
        username.text = userProfileData.name;

        date.text = formattedDateString;

        photoDate.text = formattedDateString;
        photoCameraName.text = "CAM " + stage.raceChainId.ToString() + ":" + stage.order.ToString();

        if (m_photoPreview != null)
            m_photoPreview.Free(photo);

        SaveData.SaveDataProxy saveDataManager = DI.DependencyInjector.Resolve<SaveData.SaveDataProxy>();
        SaveData.CarSelectionSaveData carSelection = saveDataManager.Get<SaveData.CarSelectionSaveData>();
        int carId = carSelection.lastCarSelectedId;

        m_photoPreview = UIUtils.LoadCarPreviewImage(carId, photo);
    }

    public override void OnDeactivate()
    {
        if (m_photoPreview != null)
        {
            m_photoPreview.Free(photo);
            m_photoPreview = null;
        }
    }

    public override void OnShare()
    {
        if (!m_canShare)
            return;
        
        m_canShare = false;

        if (m_screenshot == null)
        {
#if UNITY_ANDROID
            StartCoroutine(GUIComponentScreenshotUtility.TakeComponentScreenshot(cardRootPanel,
                                                                                 owner.canvas.canvas.worldCamera,
                                                                                 OnScreenshotComplete, 550));
#else
            StartCoroutine(GUIComponentScreenshotUtility.TakeComponentScreenshot(cardRootPanel,
                                                                                 owner.canvas.canvas.worldCamera,
                                                                                 OnScreenshotComplete));
#endif // UNITY_ANDROID
        }
        else
        {
            base.OnShare();
        }
    }

    void OnScreenshotComplete(Texture2D screenshot)
    {
        m_screenshot = screenshot;
        base.OnShare();
    }
    protected override void SendMessageAndImageToTwitter()
    {
        SendMessageAndImageToTwitter(GetPelvalixURL(), m_screenshot);

        m_canShare = true;
    }
}
