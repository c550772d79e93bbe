/*
 * Adapts a SpecialRaceStageData to IRaceMetaWrapper, exposing its order, timers, attempts and
 * types, and re-raising the data's open and close timer changes as RefreshEvent. Select first
 * checks, for mono races only, that the needed car is available and shows a required-car modal if
 * not; otherwise it stores the race and pushes the panel for its race type. The constructor
 * subscribes to the data's events and Cleanup removes those handlers, so each wrapper needs
 * Cleanup when discarded.
 */
using System;
using DB.Meta;
using DB.Meta.NonStatic;
using DG.Tweening;
using SpecialRaces;
using UI.Popups;
using UnityEngine;

namespace UI.Helpers.Wrappers
{
    public class SpecialRaceMetaWrapper : IRaceMetaWrapper
    {
        public event Action RefreshEvent = null;

        private int m_order = 0;
        private SpecialRaceStageData m_data = null;
        private StageMetaWrapper m_meta = null;
        
        public SpecialRaceStageData data => m_data;
        public int id => m_meta.id;
        /// <summary>
        /// Special races belong to no race chain, so the chain id is always -1.
        /// </summary>
        public int raceChainId => -1;
        public int attemptsLeft => m_data.attempts;
        public int requiredRating => m_data.requiredRating;

        public float timeLeft
        {
            get
            {
                // While the open countdown is positive it is returned; once it reaches zero the
                // close countdown is used instead.
                return m_data.openTimeLeft > 0 ? m_data.openTimeLeft : m_data.closeTimeLeft;
            }
        }

        public int order => m_order;
        public StageType stageType => m_data.stageType;
        public RaceType raceType => m_data.raceType;
        /// <summary>
        /// -1 means no stage and car data is attached.
        /// </summary>
        public int hardcodedCarId => m_data.stageAndCarData != null ? m_data.stageAndCarData.hardcodedCarId : -1;
        
        /// <summary>
        /// Takes the order from the data's stageOrder; the second constructor lets a caller pass
        /// another order.
        /// </summary>
        public SpecialRaceMetaWrapper(SpecialRaceStageData data) : this(data, data.stageOrder)
        {
        }
        
        public SpecialRaceMetaWrapper(SpecialRaceStageData data, int order)
        {
            m_order = order;
            m_data = data;
            m_meta = new StageMetaWrapper(data.GetStageMeta());

            m_data.OpenTimeLeftChangedEvent += Refresh;
            m_data.CloseTimeLeftChangedEvent += Refresh;
        }

        public bool IsNew()
        {
            // New means unlocked with no attempt spent, that is attempts left not below
            // maxAttempts.
            return !IsLocked() && !(attemptsLeft < SpecialRaceStageData.maxAttempts);
        }

        public bool IsLocked()
        {
            // Locked when not yet opened or when attempts have run out.
            return !m_data.opened || m_data.attemptsExpired;
        }

        public bool IsWon()
        {
            return m_data.completed;
        }

        public bool HasFinishRank()
        {
            // Special races report no finish rank.
            return false;
        }

        void DoSelect()
        {
            // The selected race is stored in RaceContextData before any panel is pushed.
            RaceContextData.RememberSpecialRace(m_data);
            var navHistory = DI.DependencyInjector.Resolve<NavigationHistoryManager>();
            navHistory.AddAndExecuteStackActionToCurrentState((owner) =>
            {
                UISpecialRacePreviewPanelContextBase previewPanel = null;
                switch (m_data.raceType)
                {
                  case RaceType.XRace:
                      previewPanel = owner.SubstitutePush<UIXRaceChainContext, UIXRacePreviewPanelContext>();
                      break;
                  case RaceType.RandomRace:
                      // Random races go to a car selection panel linked to a fresh wrapper and
                      // return early, skipping the preview link below.
                      UIRandomRaceCarSelectionPanelContext context = owner.SubstitutePush<UIRandomRaceChainContext, UIRandomRaceCarSelectionPanelContext>();
                      context.LinkToStage(new SpecialRaceMetaWrapper(m_data));
                      return;
                  case RaceType.MonoRace:
                      previewPanel = owner.SubstitutePush<UIMonoRaceChainContext, UIMonoRacePreviewPanelContext>();
                      break;
                }
                // Stays null for a race type not matched above, in which case nothing is linked.
                if (previewPanel != null)
                {
                    previewPanel.Link(m_data);
                }
            });
        }
        
        bool CheckNeededCar()
        {
            // Only mono races need a specific car; every other type passes.
            if(m_data.raceType != RaceType.MonoRace)
                return true;

            if (!m_data.CheckNeededCar())
            {
                var navHistory = DI.DependencyInjector.Resolve<NavigationHistoryManager>();
                navHistory.AddAndExecuteStackActionToCurrentState((owner) =>
                {
                    UIRequiredCarModalPanelContext context = owner.Push<UIRequiredCarModalPanelContext>();
                    // -1 is passed when there is no stage and car data.
                    int carId = m_data.stageAndCarData != null ? m_data.stageAndCarData.hardcodedCarId : -1;
                    context.Link(carId);
                });
                return false;
            }

            return true;
        }

        public void Select()
        {
            if(!CheckNeededCar())
                return;
            
            DoSelect();
        }

        /// <summary>
        /// The TimeSpan is ignored; any timer tick triggers a refresh.
        /// </summary>
        void Refresh(TimeSpan time)
        {
            RefreshEvent.Call();
        }

        public void Cleanup()
        {
            m_data.OpenTimeLeftChangedEvent -= Refresh;
            m_data.CloseTimeLeftChangedEvent -= Refresh;
        }
    }
}
