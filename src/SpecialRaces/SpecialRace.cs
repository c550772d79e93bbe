/*
 * Keeps the set of offered stages for one special race type, as a Unity component. Start attaches
 * handlers for player level, stage state and game state changes, then loads the saved stages. Each
 * refresh removes stages that report they are ready to go. It then tops the list up with randomly
 * built stages until it reaches a limit set by the player's level, and raises an event with the
 * displayable stages. While the world map state is active, every stage is updated twice a second
 * unless a preview panel is open on the linked context owner. Static helpers dispatch to the
 * XRace, MonoRace and RandomRace singletons.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DB;
using DB.Meta;
using DB.Meta.NonStatic;
using DB.Meta.SmallSerializables;
using DI;
using SaveData;
using SpecialRaces.MonoRaces;
using SpecialRaces.RandomRaces;
using SpecialRaces.XRaces;
using UnityEngine;
using Random = UnityEngine.Random;

namespace SpecialRaces
{
    /// <summary>
    /// raceType filters every meta lookup and selects the save slot, and subclasses can override
    /// most steps of stage generation.
    /// </summary>
    public abstract class SpecialRace : MonoBehaviour
    {
        /// <summary>
        /// Raised at the end of each UpdateStages with this component's race type and a freshly
        /// filtered list of displayable stages.
        /// </summary>
        public static event Action<RaceType, List<SpecialRaceStageData>> AvailableStagesChandedEvent;


        /// <summary>
        /// Raised by Reset(RaceType) only after the stage list has been rebuilt and
        /// AvailableStagesChandedEvent has fired.
        /// </summary>
        public static event Action<RaceType> ResetEvent;


        [HideInInspector]
        public RaceType raceType;


        protected PlayerManager m_playerManager;


        /// <summary>
        /// Set by Link and cleared whenever a state other than the world map is entered; while it
        /// is null, CanUpdateStages returns false and polling does nothing.
        /// </summary>
        protected ContextOwner m_owner;


        /// <summary>
        /// Replaced outright by Load and DefineStages. After DefineStages it holds only stages with
        /// availableForDisplay set, because the filtered list returned by GetOrCreateOpenedStages
        /// takes its place.
        /// </summary>
        protected List<SpecialRaceStageData> m_stagesData = new List<SpecialRaceStageData>();


        /// <summary>
        /// Node count passed to SpecialRacesUtils.GetFreeNodeId when a new stage is given a node.
        /// </summary>
        public const int MAX_NODES = 7;


        /// <summary>
        /// Node id of the most recently removed stage, or -1; passed to GetFreeNodeId with
        /// MAX_NODES.
        /// </summary>
        protected int lastNode = -1;


        protected virtual void Start()
        {
            // Handlers are attached before Load runs its first UpdateStages.
            AddEvents();
            Load();
        }


        /// <summary>
        /// StageStateChangedEvent is static, so this instance hears state changes from stages of
        /// every race type, not only its own.
        /// </summary>
        protected virtual void AddEvents()
        {
            m_playerManager = DependencyInjector.Resolve<PlayerManager>();
            m_playerManager.PlayerLevelChangedEvent += OnPlayerLevelChanged;

            SpecialRaceStageData.StageStateChangedEvent += OnStageStateChanged;


            States.onEnterToNewState += OnEnterToNewState;
        }


        /// <summary>
        /// Every state change first stops the half-second poll. Entering the world map refreshes
        /// the stages and restarts the poll with no delay. Any other state unlinks the owner and
        /// may spend an attempt.
        /// </summary>
        protected virtual void OnEnterToNewState(BaseState state)
        {
            if (IsInvoking("UpdateStagesData")) CancelInvoke("UpdateStagesData");

            if (state is WorldMapState)
            {
                UpdateStages();

                // The method is named as a string here and in CancelInvoke, so renaming
                // UpdateStagesData breaks both calls without a compile error.
                InvokeRepeating("UpdateStagesData", 0, 0.5f);
                
            }
            else
            {
                DecreaseSpecialRaceAttemptsOnRaceStart(state);
                m_owner = null;
            }
        }



        /// <summary>
        /// Each race component handles this event, but it looks the id up under its own raceType,
        /// so only a stage of the matching type is found and charged an attempt; elsewhere GetStage
        /// returns null and nothing happens.
        /// </summary>
        private void DecreaseSpecialRaceAttemptsOnRaceStart(BaseState state)
        {
            if (state is RacePlayState && RaceContextData.IsLastRaceSpecial())
            {
                SpecialRaceStageData stage = GetStage(raceType, RaceContextData.lastSpecialRaceId);
                if (stage != null) stage.DecreaseAttempts();
            }
        }


        /// <summary>
        /// Unity calls this on focus changes, so stage data is saved whenever the application loses
        /// focus.
        /// </summary>
        private void OnApplicationFocus(bool hasFocus)
        {
            if (!hasFocus) Save();
        }


        /// <summary>
        /// Driven by InvokeRepeating while on the world map; it advances every stage only when
        /// CanUpdateStages allows.
        /// </summary>
        private void UpdateStagesData()
        {
            if (CanUpdateStages())
            {
                for (int i = 0; i < m_stagesData.Count; i++)
                {
                    m_stagesData[i].Update();
                }
            }
        }


        /// <summary>
        /// Stages are frozen while no owner is linked or while either preview panel is active on
        /// it.
        /// </summary>
        protected virtual bool CanUpdateStages()
        {
            if (m_owner == null) return false;

            return !m_owner.IsActive<UIXRacePreviewPanelContext>() && !m_owner.IsActive<UIMonoRacePreviewPanelContext>();
        }


        /// <summary>
        /// Requires a stage meta covering level that has at least one path. Random.Range with int
        /// bounds excludes the maximum, so with 3 paths the index is 0, 1 or 2.
        /// </summary>
        protected virtual string GetRandomStagePath(int level)
        {
            SpecialRaceStageMeta stageMetaInfo = GetStageMeta(level);

            return stageMetaInfo.levelResourcePaths[Random.Range(0, stageMetaInfo.levelResourcePaths.Count)];
        }

        
        /// <summary>
        /// Returns null when the target meta has no combinations; Contains treats a null
        /// combination as never a duplicate.
        /// </summary>
        protected virtual StageAndCarData GetRandomStageAndCarData(int level)
        {
            SpecialRaceTargetMeta targetInfo = GetTargetMeta(level);

            StageAndCarData stageAndCarData = targetInfo.stageAndCarData.Count > 0 ?
                targetInfo.stageAndCarData[Random.Range(0, targetInfo.stageAndCarData.Count)] : null;

            return stageAndCarData;
        }


        /// <summary>
        /// The result is the smaller of the configured amount for the level band and paths ×
        /// combinations, and it is 0 when the race meta, band, stage meta or target meta is
        /// missing. Example: amount 5, 2 paths and 2 combinations give min(4, 5) = 4.
        /// </summary>
        protected virtual int GetMaxNumberOfAvailableRaces(int level)
        {
            BaseModel model = DependencyInjector.Resolve<BaseModel>();


            SpecialRaceMeta specialRaceInfo = model.QueryAll<SpecialRaceMeta>().
                Find(delegate (SpecialRaceMeta target) { return target.raceType == raceType; });

            if (specialRaceInfo == null) return 0;


            SpecialRaceMaxNumberOfAvailableRaces maxNumberInfo = specialRaceInfo.maxNumberOfAvailableRaces.
                Find(delegate (SpecialRaceMaxNumberOfAvailableRaces target) { return level >= target.minLevel && level <= target.maxLevel; });


            int limit = maxNumberInfo != null ? maxNumberInfo.amount : 0;


            SpecialRaceStageMeta stageMetaInfo = GetStageMeta(level);

            SpecialRaceTargetMeta targetMetaInfo = GetTargetMeta(level);


            if (stageMetaInfo == null || targetMetaInfo == null) return 0;


            limit = Mathf.Min(stageMetaInfo.levelResourcePaths.Count * targetMetaInfo.stageAndCarData.Count, limit);


            return limit;
        }


        protected virtual List<string> GetLightPresets(int level)
        {
            return GetStageMeta(level).lightPresets;
        }


        /// <summary>
        /// A level change can move the player into another band, so the limit and metas are worked
        /// out again.
        /// </summary>
        protected virtual void OnPlayerLevelChanged(int level)
        {
            UpdateStages();
        }


        /// <summary>
        /// Removal comes first so that lastNode reflects freed nodes before new stages pick theirs;
        /// listeners are told only after the list is complete.
        /// </summary>
        protected virtual void UpdateStages()
        {
            RemoveUnavailable();

            DefineStages();


            AvailableStagesChandedEvent?.Invoke(raceType, GetAvailableStages());
        }
        

        protected virtual void DefineStages()
        {
            m_stagesData = GetOrCreateOpenedStages(DependencyInjector.Resolve<PlayerManager>().GetCurrentLevel());
        }


        /// <summary>
        /// Adds one stage at a time until the displayable count reaches limit, so each added stage
        /// must count as displayable for the loop to move forward. A limit of 0 adds nothing and
        /// just returns the current displayable stages.
        /// </summary>
        protected virtual List<SpecialRaceStageData> GetOrCreateOpenedStages(int level)
        {
            int limit = GetMaxNumberOfAvailableRaces(level);

            if (limit > 0)
            {
                while (GetAvailableStages().Count < limit) Add(level);
            }

            return GetAvailableStages();
        }


        /// <summary>
        /// The stage is marked Removed even when it is not in this list; only listed stages update
        /// lastNode, leave the list and trigger a save.
        /// </summary>
        protected virtual void Remove(SpecialRaceStageData stageData)
        {
            if (stageData == null) return;


            stageData.SetState(SpecialRaceStageStateType.Removed);


            if (m_stagesData.Contains(stageData))
            {
                lastNode = stageData.nodeId;


                m_stagesData.Remove(stageData);

                Save();
            }
        }


        /// <summary>
        /// A duplicate means an equal path and a stageAndCarData that Equals the other's; a null
        /// combination is never a duplicate.
        /// </summary>
        protected virtual bool Contains(string path, StageAndCarData stageAndCarData)
        {
            if (stageAndCarData != null)
            {
                return m_stagesData.FindAll(delegate (SpecialRaceStageData target) { return target.levelResourcePath == path && target.stageAndCarData.Equals(stageAndCarData); }).Count > 0;
            }

            return false;
        }

        protected virtual SpecialRaceStageData CreateStageData(int level)
        {
            SpecialRaceStageData stageData = CreateStageData(raceType);

            stageData.nodeId = SpecialRacesUtils.GetFreeNodeId(MAX_NODES, lastNode);

            do
            {
                stageData.levelResourcePath = GetRandomStagePath(level);

                stageData.stageAndCarData = GetRandomStageAndCarData(level);

            } while (Contains(stageData.levelResourcePath, stageData.stageAndCarData));


            stageData.raceType = this.raceType;

            stageData.lightPresets = GetLightPresets(level);

            stageData.SetReward(GetReward(level));


            BaseModel model = DependencyInjector.Resolve<BaseModel>();

            ISpecialRaceMeta raceMetaData = model.QueryAll<SpecialRaceMeta>().
                Find(delegate (SpecialRaceMeta target) { return target.raceType == raceType; });

            stageData.SetRaceMeta(raceMetaData);

            List<SpecialRaceStageInfo> stagesInfo = raceMetaData.GetStagesInfo(level);

            stageData.SetStageMeta(GetAvailableStage(stageData.stageAndCarData.stageType, stagesInfo));



            stageData.Add();

            return stageData;
        }


        /// <summary>
        /// Unrecognised race types get a plain SpecialRaceStageData.
        /// </summary>
        protected virtual SpecialRaceStageData CreateStageData(RaceType raceType)
        {
            switch (raceType)
            {
                case RaceType.XRace: return new XRaceStageData();

                case RaceType.MonoRace: return new MonoRaceStageData();

                case RaceType.RandomRace: return new RandomRaceStageData();
            }

            return new SpecialRaceStageData();
        }


        /// <summary>
        /// FindAll's result is discarded; it only serves to collect the distinct ids of infos whose
        /// type matches. Example: matching ids 4, 4 and 7 give {4, 7}, and RandomItem picks one.
        /// With no match, id 1 is used.
        /// </summary>
        protected virtual StageMetaGrom GetAvailableStage(StageType stageType, List<SpecialRaceStageInfo> stagesInfo)
        {
            if (stagesInfo == null) return null;

            List<int> stageIds = new List<int>();


            stagesInfo.FindAll(delegate (SpecialRaceStageInfo target) {
                if (target.type == stageType)
                {
                    if (!stageIds.Contains(target.id)) stageIds.Add(target.id);
                    return true;
                }
                return false;
            });
            
            int id = stageIds.Count > 0 ? stageIds.RandomItem() : 1;
            
            return GetStageMetaByID(id);
        }
        
        /// <summary>
        /// Draws random ids, up to 3000 times, until the stage exists, has a type different from
        /// stageType and is not in exceptStageTypes. When the tries run out, the last draw is
        /// returned whether or not it qualifies, possibly null. An empty id list means id 1 is
        /// drawn every time.
        /// </summary>
        protected virtual StageMetaGrom GetAvailableStage(StageType stageType, List<int> stageMetaIds, List<StageType> exceptStageTypes = null)
        {
            StageMetaGrom availableStage = null;

            int limit = 3000;
            do
            {
                int id = stageMetaIds.Count > 0 ? stageMetaIds.RandomItem() : 1;

                availableStage = GetStageMetaByID(id);

                limit--;
            }
            while (limit > 0 && (availableStage == null || availableStage.stageType == stageType || (exceptStageTypes != null && exceptStageTypes.Contains(availableStage.stageType))));

            return availableStage;
        }

        public virtual StageMetaGrom GetStageMetaByID(int stageMetaGromID)
        {
            BaseModel model = DependencyInjector.Resolve<BaseModel>();

            return model.GetById<StageMetaGrom>(stageMetaGromID);
        }

        /// <summary>
        /// The matching drop meta is dereferenced directly, so one must exist for this race type
        /// and level.
        /// </summary>
        protected virtual DropReward GetReward(int level)
        {
            BaseModel model = DependencyInjector.Resolve<BaseModel>();

            return model.Get<SpecialRaceDropMeta>(delegate (SpecialRaceDropMeta target)
            {
                return target.raceType == this.raceType && level >= target.minLevel && level <= target.maxLevel;
            }).rewardPool;
        }

        /// <summary>
        /// A stage of any race type that becomes closed or completed triggers a refresh of this
        /// component.
        /// </summary>
        protected virtual void OnStageStateChanged(SpecialRaceStageData stageData)
        {
            if (stageData == null) return;


            if (stageData.closed || stageData.completed) UpdateStages();
        }


        protected virtual SpecialRaceStageMeta GetStageMeta(int level)
        {
            return GetStageMeta(delegate (SpecialRaceStageMeta stage) { return level >= stage.minLevel && level <= stage.maxLevel; });
        }


        /// <summary>
        /// Returns the first stage meta of this race type that matches predicate, in query order,
        /// or null if none does.
        /// </summary>
        protected virtual SpecialRaceStageMeta GetStageMeta(Predicate<SpecialRaceStageMeta> predicate)
        {
            BaseModel model = DependencyInjector.Resolve<BaseModel>();

            List<SpecialRaceStageMeta> stages = model.QueryAll<SpecialRaceStageMeta>().
                FindAll(delegate (SpecialRaceStageMeta target) { return target.raceType == this.raceType; });


            return stages.Find(predicate);

        }


        protected virtual SpecialRaceTargetMeta GetTargetMeta(int level)
        {
            return GetTargetMeta(delegate (SpecialRaceTargetMeta target) { return level >= target.minLevel && level <= target.maxLevel; });
        }


        /// <summary>
        /// Same lookup as GetStageMeta, over target metas.
        /// </summary>
        protected virtual SpecialRaceTargetMeta GetTargetMeta(Predicate<SpecialRaceTargetMeta> predicate)
        {

            BaseModel model = DependencyInjector.Resolve<BaseModel>();

            List<SpecialRaceTargetMeta> targets = model.QueryAll<SpecialRaceTargetMeta>().
                FindAll(delegate (SpecialRaceTargetMeta target) { return target.raceType == this.raceType; });


            return targets.Find(predicate);

        }


        /// <summary>
        /// Entering the world map does not link an owner, and leaving it clears the link, so Link
        /// must be called again after each entry for polling to take effect.
        /// </summary>
        public void Link(ContextOwner owner)
        {
            m_owner = owner;
        }


        public virtual void Reset()
        {
            Reset(raceType);
        }


        /// <summary>
        /// Calls for other race types are ignored. RemoveList empties m_stagesData itself, so the
        /// Clear that follows acts on an empty list. Each Remove overwrites lastNode, so it ends as
        /// the node of the last removed stage unless there were none.
        /// </summary>
        public virtual void Reset(RaceType raceType)
        {
            if (this.raceType == raceType)
            {
                lastNode = -1;

                RemoveList(m_stagesData);

                m_stagesData.Clear();


                UpdateStages();

                ResetEvent?.Invoke(raceType);
            }
        }


        /// <summary>
        /// The saved list for raceType is migrated stage by stage before the first refresh uses it.
        /// </summary>
        public virtual void Load()
        {
            SpecialRaceSaveData saveData = DependencyInjector.Resolve<SaveDataProxy>().Get<SpecialRaceSaveData>();

            m_stagesData = saveData.Load(raceType);


            MigrateOldData();


            UpdateStages();
        }


        private void MigrateOldData()
        {
            m_stagesData.ForEach(delegate (SpecialRaceStageData target) { target.MigrateOldData(); });
        }


        /// <summary>
        /// True if any stage owns the named timer; an empty list gives false.
        /// </summary>
        public bool IsTimerValid(string timerName)
        {
            foreach (SpecialRaceStageData stageData in m_stagesData)
            {
                if (stageData.IsTimerOwner(timerName)) return true;
            }

            return false;
        }


        public virtual void Save()
        {
            SpecialRaceSaveData saveData = DependencyInjector.Resolve<SaveDataProxy>().Get<SpecialRaceSaveData>();

            saveData.Save(raceType, m_stagesData);
        }


        /// <summary>
        /// FindAll builds a new list on each call, so callers may change it without touching
        /// m_stagesData.
        /// </summary>
        public virtual List<SpecialRaceStageData> GetAvailableStages()
        {
            return m_stagesData.FindAll(delegate (SpecialRaceStageData target) { return target.availableForDisplay; });
        }


        public virtual bool HasAvailableStages()
        {
            return GetAvailableStages().Count > 0;
        }


        /// <summary>
        /// A stage already in the list, by reference, is ignored and causes no save.
        /// </summary>
        public virtual void Add(SpecialRaceStageData stageData)
        {
            if (!m_stagesData.Contains(stageData))
            {
                m_stagesData.Add(stageData);

                Save();
            }
        }


        public virtual void Add(int level)
        {
            Add(CreateStageData(level));
        }


        /// <summary>
        /// Stages are collected first because Remove shrinks m_stagesData, and changing a List
        /// while iterating it with foreach throws.
        /// </summary>
        public virtual void RemoveUnavailable()
        {
            List<SpecialRaceStageData> unavailableRaces = new List<SpecialRaceStageData>();

            foreach (SpecialRaceStageData target in m_stagesData)
            {
                if (target == null) continue;

                if (target.IsReadyToRemove()) unavailableRaces.Add(target);
            }

            RemoveList(unavailableRaces);
        }


        /// <summary>
        /// The copy lets targetList be m_stagesData itself, which Remove shrinks; the caller's list
        /// is cleared afterwards in every case.
        /// </summary>
        public virtual void RemoveList(List<SpecialRaceStageData> targetList)
        {
            List<SpecialRaceStageData> forRemove = new List<SpecialRaceStageData>(targetList);


            foreach (SpecialRaceStageData stageData in forRemove)
            {
                Remove(stageData);
            }


            targetList.Clear();
        }

        

        /// <summary>
        /// Counts only stages not yet opened whose opening countdown is still positive.
        /// </summary>
        private static bool WillOpen(SpecialRaceStageData stage)
        {
            return !stage.opened && stage.openTimeLeft > 0;
        }


        /// <summary>
        /// Gathers upcoming stages from each selected singleton, sorts them by time left, and turns
        /// each into an estimate rounded up to whole seconds. Returns null, not an empty set, when
        /// nothing is pending.
        /// </summary>
        public static HashSet<SpecialRaceEstimate> GetNearestSpecialRacesEstimates(HashSet<RaceType> filter)
        {
            List<SpecialRaceStageData> stages = new List<SpecialRaceStageData>(filter.Count*3);

            if (filter.Contains(RaceType.XRace) && XRace.instance != null && !XRace.instance.m_stagesData.IsNullOrEmtpy())
            {
                stages.AddRange(XRace.instance.m_stagesData.FindAll(WillOpen));
            }

            if (filter.Contains(RaceType.RandomRace) && RandomRace.instance != null && !RandomRace.instance.m_stagesData.IsNullOrEmtpy())
            {
                stages.AddRange(RandomRace.instance.m_stagesData.FindAll(WillOpen));
            }

            if (filter.Contains(RaceType.MonoRace) && MonoRace.instance != null && !MonoRace.instance.m_stagesData.IsNullOrEmtpy())
            {
                stages.AddRange(MonoRace.instance.m_stagesData.FindAll(WillOpen));
            }


            if (stages.Count > 0)
            {
                // The difference is cast to int, so stages less than a second apart compare as
                // equal; 2.4 and 2.9 give (int)(-0.5) = 0.
                stages.Sort((s1, s2) => { return (int)(s1.openTimeLeft - s2.openTimeLeft); });


                HashSet<SpecialRaceEstimate> estimates = new HashSet<SpecialRaceEstimate>();
                foreach (SpecialRaceStageData current in stages)
                {
                    estimates.Add(new SpecialRaceEstimate() { raceType = current.raceType, timeInSeconds = Mathf.CeilToInt(current.openTimeLeft) });
                }
                return estimates;
            }
            return null;
        }
        
        
        /// <summary>
        /// Uses the race type of the last race recorded in RaceContextData.
        /// </summary>
        public static SpecialRaceStageData GetStageOfLastRaceType(string stageId)
        {
            return GetStage(RaceContextData.lastRaceType, stageId);
        }
        
        
        /// <summary>
        /// Unknown race types give null.
        /// </summary>
        public static SpecialRaceStageData GetStage(RaceType raceType, string stageId)
        {
            switch (raceType)
            {
                case RaceType.MonoRace:
                    return MonoRace.GetStageByID(stageId);

                case RaceType.RandomRace:
                    return RandomRace.GetStageByID(stageId);

                case RaceType.XRace:
                    return XRace.GetStageByID(stageId);
            }
            return null;
        }
        
        
        /// <summary>
        /// Unknown race types give false.
        /// </summary>
        public static bool IsLastStage(RaceType raceType, SpecialRaceStageStateType state)
        {
            switch (raceType)
            {
                case RaceType.MonoRace:
                    return MonoRace.IsLastStage(state);

                case RaceType.RandomRace:
                    return RandomRace.IsLastStage(state);

                case RaceType.XRace:
                    return XRace.IsLastStage(state);
            }
            return false;
        }


        public static SpecialRaceStageData GetLastSpecialStage(RaceType raceType)
        {
            switch (raceType)
            {
                case RaceType.MonoRace: return MonoRace.GetLastStage();

                case RaceType.RandomRace: return RandomRace.GetLastStage();

                case RaceType.XRace: return XRace.GetLastStage();
            }
            return null;
        }


        /// <summary>
        /// Uses the race type of the last race recorded in RaceContextData.
        /// </summary>
        public static SpecialRaceStageData GetLastSpecialStage()
        {
            return GetLastSpecialStage(RaceContextData.lastRaceType);
        }
    }
}
