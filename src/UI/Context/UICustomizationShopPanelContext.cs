/*
 * Runs the car paint shop panel. On activation it finds the selected car and its CustomizeCar
 * component, then lists every color from the model, plus the car's default color, as toggleable
 * templates. Picking a template previews that color on the car and shows its coin cost. OnPaint
 * checks affordability and asks the player to confirm, and only the confirmed path saves the color
 * and deducts coins. On deactivation, an unbought preview is reverted to the stored restore color.
 */
using UI.Templates;
using UnityEngine;
using UnityEngine.SocialPlatforms.Impl;
using UnityEngine.UI;

namespace UI.Context
{
    public class UICustomizationShopPanelContext : BaseContext
    {
        /// <summary>
        /// Темплейты покраски автомобиля
        /// </summary>
        public PaintTemplate paintTemplate;
        /// <summary>
        /// Холдер для спавна темплейтов покраски автомобиля
        /// </summary>
        public Transform paintTemplatesHolder;
        /// <summary>
        /// Определяет какие темплейты покраски и диски выбраны
        /// </summary>
        public ToggleGroup paintTemplateToggleGroup;
        /// <summary>
        /// Стоимость выбранной покраски
        /// </summary>
        public Text paintCostText;

        /// <summary>
        /// Темплейт выбора дисков
        /// </summary>
        public RimSelectionTemplate rimTemplate;
        /// <summary>
        /// Выбирает диск
        /// </summary>
        public ToggleGroup rimsTemplateToggleGroup;
        /// <summary>
        /// Холдер для спавна дисков
        /// </summary>
        public Transform rimsTemplatesHolder;

        [DI.Dependency]
        private DB.BaseModel m_model;

        [DI.Dependency]
        private MoneyManager m_moneyManager;

        [DI.Dependency]
        private PlayerManager m_playerManager;

        /// <summary>
        /// Pooled across activations: templates are created on demand and reused, so this list only
        /// grows.
        /// </summary>
        private System.Collections.Generic.List<PaintTemplate> m_instantiatedPaintTemplates;
        /// <summary>
        /// The color the car had when the panel opened, or the last bought one, which OnDeactivate
        /// restores.
        /// </summary>
        private Color m_originalCarColor;
        /// <summary>
        /// Cleared by each new preview and set by a confirmed purchase; only while false does
        /// OnDeactivate revert the color.
        /// </summary>
        private bool m_hasBoughtNewColor;
        /// <summary>
        /// The color under preview; OnPaint does nothing while this is null.
        /// </summary>
        private DB.Meta.CarColorMetaGrom m_lastSelectedColor;
        private CustomizeCar m_customizeCarComponent;
        private DB.Meta.WheelRimMeta m_originalRim;
        private bool m_hasBoughtNewRim;
        private DB.Meta.WheelRimMeta m_lastSelectedRim;
        private DynamicModels.CarSelection m_carSelection;

        public UICustomizationShopPanelContext()
        {
        }

        /// <summary>
        /// Когда выбран цвет из всего списка
        /// </summary>
        /// <param name="paintTemplate"></param>
        public void OnPaintTemplateSelected(PaintTemplate paintTemplate)
        {
            m_lastSelectedColor = paintTemplate.linkedCarColor;
            // A new preview counts as unbought even after an earlier purchase, so leaving now
            // reverts to the last bought color.
            m_hasBoughtNewColor = false;
            m_customizeCarComponent.SetCarColor(paintTemplate.linkedCarColor);
            // Format "D" writes the integer cost without separators, so a cost of 1500 shows as
            // "1500".
            paintCostText.text = paintTemplate.linkedCarColor.coinsCost.ToString("D");
        }

        /// <summary>
        /// Вызывается при клике на кнопку покрасить
        /// </summary>
        public void OnPaint()
        {
            if (m_lastSelectedColor != null && m_carSelection != null)
            {
                // Equal amounts pass, so a cost of 500 with exactly 500 coins is allowed.
                if (m_lastSelectedColor.coinsCost <= m_moneyManager.totalMoney)
                {
                    // OnOkPaint runs only if the player confirms, and the cost is inserted into
                    // the localized question.
                    UIModalWindowContext.ShowPreformattedMessage(owner, "#ui_paint", string.Format(LocDB.Get("#really_paint"), m_lastSelectedColor.coinsCost), "#ui_yes", "#ui_no",
                        OnOkPaint);
                }
                else
                {
                    UIModalWindowContext.Show(this.owner, "#no_money", "#cant_afford", "#ui_ok");
                }
            }
        }

        /// <summary>
        /// Покраска, когда точно есть деньги
        /// </summary>
        private void OnOkPaint()
        {
            // OnActivate has already gone back when currentCarId has no value, so Value is read
            // directly.
            int carId = m_carSelection.currentCarId.Value;

            SaveData.SaveDataProxy saveDataManager = DI.DependencyInjector.Resolve<SaveData.SaveDataProxy>();
            SaveData.PlayerCarsSaveData playerCars = saveDataManager.Get<SaveData.PlayerCarsSaveData>();
            Prefs.PlayerCarPrefs settings = playerCars.GetSettingsForCar(carId);

            settings.SetCustomColor(m_lastSelectedColor);           
            playerCars.SetSettingsForCar(carId, settings);
            
            // Setting this flag stops OnDeactivate from putting back the original colour, which is
            // now the bought one.
            m_hasBoughtNewColor = true;
            // The bought color becomes the restore point, so a later preview followed by leaving
            // the panel returns to it.
            m_originalCarColor = m_customizeCarComponent.GetCarColor();
            m_moneyManager.SubMoney(m_lastSelectedColor.coinsCost, MoneyManager.MoneyDecreasedReason.CarPainted);
        }

        public override void OnActivate()
        {
            base.OnActivate();

            // Injection must come before InitColor, which uses m_model and m_playerManager.
            DI.DependencyInjector.MakeDependenciesInjected(this);
            // Clearing all toggles first lets InitColor turn on only the toggle matching the car's
            // current color.
            this.paintTemplateToggleGroup.SetAllTogglesOff();

            m_carSelection = DynamicModels.DynamicModelManager.Get<DynamicModels.CarSelection>();
            // Without a current car id nothing can be shown or saved, so the panel logs an error
            // and goes back.
            if (m_carSelection == null || m_carSelection.currentCarId.HasValue == false)
            {
                Trace.LogError("No car selection. Halting..");
                Back();
                return;
            }
            m_customizeCarComponent = m_carSelection.currentCarInstance.GetComponent<CustomizeCar>();
            if (m_customizeCarComponent == null)
            {
                Trace.LogError("There's no СustomizeСar component on the car. Halting..");              
                Back();
                return;
            }

            InitColor();
            InitRims();
        }

        /// <summary>
        /// Инициализация дисков
        /// </summary>
        private void InitRims()
        {
        }

        /// <summary>
        /// Инициализация цвета
        /// </summary>
        private void InitColor()
        {
            // Captured before any preview changes the car; it is both the color whose toggle gets
            // preselected and the color restored on exit.
            m_originalCarColor = m_customizeCarComponent.GetCarColor();
            paintTemplate.gameObject.SetActive(false);

            var colorsQuery = m_model.QueryAll<DB.Meta.CarColorMetaGrom>();
            // Copied into a list so the default color can be inserted without changing the query
            // result.
            var colors = new System.Collections.Generic.List<DB.Meta.CarColorMetaGrom>(colorsQuery);

            if (m_instantiatedPaintTemplates == null)
                m_instantiatedPaintTemplates = new System.Collections.Generic.List<PaintTemplate>(colors.Count);

            // Также добавляем оригинальный цвет
            DB.Meta.PlayerCarMetaGrom carMeta = m_model.GetById<DB.Meta.PlayerCarMetaGrom>(m_carSelection.currentCarId.Value);
            DB.Meta.CarColorMetaGrom defaultColorMeta = m_model.GetById<DB.Meta.CarColorMetaGrom>(carMeta.defaultColorId);
            if (defaultColorMeta == null)
            {
                Trace.LogError("No default color for car with id: " + carMeta.id);
            }
            else
            {
                if (!colors.Contains(defaultColorMeta))
                {
                    // The default goes first, so colors [A, B] with default D become [D, A, B]; a
                    // default that is already listed keeps its place.
                    colors.Insert(0, defaultColorMeta);
                }
            }

            for (int i = 0; i < colors.Count; ++i)
            {
                // A clone is made only when the pool is shorter than the color list, so with 3
                // pooled templates and 5 colors, 2 are cloned.
                if (i >= m_instantiatedPaintTemplates.Count)
                {
                    var newColorTemplate = Instantiate(paintTemplate);
                    newColorTemplate.transform.SetParent(paintTemplatesHolder, false);
                    m_instantiatedPaintTemplates.Add(newColorTemplate);
                }

                m_instantiatedPaintTemplates[i].gameObject.SetActive(true);

                m_instantiatedPaintTemplates[i].LinkToCarColor(colors[i], this, m_playerManager);

                // Если это тот цвет, в который крашена наша машинка на данный момент, то активируем галку для этого цвета
                if (m_originalCarColor == m_instantiatedPaintTemplates[i].linkedCarColor.color)
                {
                    // Colors are compared by exact Color equality, so only an identical color is
                    // preselected.
                    m_instantiatedPaintTemplates[i].toggle.isOn = true;
                }
            }
        }

        /// <summary>
        /// Деактивация
        /// </summary>
        public override void OnDeactivate()
        {
            base.OnDeactivate();

            // Reverts only when nothing was bought since the last preview; the restore wraps the
            // saved color in a temporary color meta.
            if (m_customizeCarComponent != null && !m_hasBoughtNewColor)
            {
                m_customizeCarComponent.SetCarColor(new DB.Meta.CarColorMetaGrom() { color = new XmlColor(this.m_originalCarColor) });
            }

            // Clearing the selection makes OnPaint do nothing until the next activation.
            m_carSelection = null;
        }
    }
}
