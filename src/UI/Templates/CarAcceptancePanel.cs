/*
 * Shows which car classes a stage accepts, one pooled icon per class under this object. The
 * stage's acceptance mode picks the fill: all four listed classes with an all-classes caption, the
 * stage's own class list, or the single class of the hardcoded or specific car looked up by id.
 * Every fill first hides the caption and returns all icons to the pool, so repeated calls replace
 * rather than add.
 */
using System.Collections.Generic;
using DB;
using DB.Meta;
using UnityEngine;
using Utils.UI;

namespace UI.Templates
{
    public class CarAcceptancePanel : MonoBehaviour
    {
        public CarClassAcceptanceIcon carClassAcceptanceIconTemplate;
        public GameObject allClassesCaption;

        private TemplatePool<CarClassAcceptanceIcon> m_carAcceptanceTemplatesPool;
        /// <summary>
        /// The classes shown for AnyClass, in display order.
        /// </summary>
        private readonly List<CarClass> m_allPossibleClasses = new List<CarClass>()
        {
            CarClass.SUV,
            CarClass.JDM,
            CarClass.Muscle,
            CarClass.Touring,
        };
        
        void Awake()
        {
            m_carAcceptanceTemplatesPool = new TemplatePool<CarClassAcceptanceIcon>(carClassAcceptanceIconTemplate);
        }

        public void SetCarClassAcceptanceByStage(StageMetaGrom stage)
        {
            // An acceptance value outside these four cases leaves the panel as it was.
            switch (stage.carClassAcceptance)
            {
                case DB.Enums.CarClassAcceptance.AnyClass:
                    FillAllPossibleClasses();
                    break;
                case DB.Enums.CarClassAcceptance.SpecifiedClasses:
                    FillSpecifiedClasses(stage);
                    break;
                case DB.Enums.CarClassAcceptance.HardcodedCar:
                    FillHardcodedCar(stage);
                    break;
                case DB.Enums.CarClassAcceptance.SpecificCar:
                    FillSpecificCar(stage);
                    break;
            }
        }
        
        void FillSpecifiedClasses(StageMetaGrom stage)
        {
            DisableAllTemplates();
            List<CarClass> classes = stage.acceptedCarClasses;
            EnableSpecificClasses(classes);
        }

        void FillHardcodedCar(StageMetaGrom stage)
        {
            DisableAllTemplates();
            BaseModel dbModel = DI.DependencyInjector.Resolve<BaseModel>();
            PlayerCarMetaGrom car = dbModel.GetById<PlayerCarMetaGrom>(stage.hardcodedCarId);
            // A car id not found in the model leaves the panel empty.
            if (car != null)
            {
                EnableSpecificClasses(new List<CarClass>() {car.carClass});
            }
        }
        
        void FillSpecificCar(StageMetaGrom stage)
        {
            DisableAllTemplates();
            BaseModel dbModel = DI.DependencyInjector.Resolve<BaseModel>();
            PlayerCarMetaGrom car = dbModel.GetById<PlayerCarMetaGrom>(stage.specificCarId);
            if (car != null)
            {
                EnableSpecificClasses(new List<CarClass>() {car.carClass});
            }
        }

        void FillAllPossibleClasses()
        {
            DisableAllTemplates();
            if (allClassesCaption != null)
            {
                allClassesCaption.gameObject.SetActive(true);
            }
            // Per-icon class names are hidden here, leaving the all-classes caption as the only
            // label.
            EnableSpecificClasses(m_allPossibleClasses, shoudDisableClassNameCaption: true);
        }

        void EnableSpecificClasses(List<CarClass> classes, bool shoudDisableClassNameCaption = false)
        {
            for (int i = 0; i < classes.Count; i++)
            {
                // Each icon comes from the pool and is reparented with worldPositionStays false,
                // so it takes this panel's layout instead of keeping its world position.
                CarClassAcceptanceIcon icon = m_carAcceptanceTemplatesPool.Get();
                icon.gameObject.SetActive(true);
                icon.transform.SetParent(transform, false);
                icon.SetCarAcceptanceClass(classes[i], shoudDisableClassNameCaption);
            }
        }

        void DisableAllTemplates()
        {
            if (allClassesCaption != null)
            {
                allClassesCaption.gameObject.SetActive(false);
            }
            // Disables every pooled icon and marks it reusable so later Get calls hand it back.
            m_carAcceptanceTemplatesPool.DisableAllAndMarkAsReusable();
        }
    }
}
