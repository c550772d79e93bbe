/*
 * On activation, injects dependencies and collects the player cars whose save data marks them as
 * not visible.
 */
using DI;
using SaveData;
using System.Collections.Generic;
using UnityEngine;
using Utils;
using DB;
using DB.Meta;

namespace UI.Context
{
    public class UIGarageDebugContext : BaseContext
    {
        /// <summary>
        /// Filled by MakeDependenciesInjected in OnActivate, so it is null before the first
        /// activation.
        /// </summary>
        [Dependency]
        BaseModel m_model;
        
        public UIGarageDebugContext()
        {
        }

        public override void OnActivate()
        {
            base.OnActivate();

            DependencyInjector.MakeDependenciesInjected(this);

            SaveDataProxy saveDataManager = DependencyInjector.Resolve<SaveDataProxy>();

            List<PlayerCarMetaGrom> invisibleCars = m_model.QueryAll<PlayerCarMetaGrom>().FindAll(car => !saveDataManager.Get<PlayerCarsSaveData>().IsCarVisible(car.id));
        }
    }
}
