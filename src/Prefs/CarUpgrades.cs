/*
 * Holds the upgrade state of one car. installedUpgrades maps the integer value of an upgrade name
 * to per-level installed flags, and nowInstalling lists upgrades still being set up.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Prefs {
    /// <summary>
    /// One pending upgrade, made of an upgrade name value, a level and a setup time.
    /// </summary>
    public class NowInstallingUpgrade {
        public int UpgradeName;
        public int UpgradeLevel;
        public float SetupTime;

        public NowInstallingUpgrade() {
        }

        public NowInstallingUpgrade(int uname, int ulevel, float setupTime) {
            UpgradeName = uname;
            UpgradeLevel = ulevel;
            SetupTime = setupTime;
        }
    }

    /// <summary>
    /// Upgrade availability of a concrete car.
    /// </summary>
    public class CarUpgrades {
        public Dictionary<int, bool[]> installedUpgrades = new Dictionary<int, bool[]>();

		/// <summary>
		/// List of upgrades that are currently setting up.
		/// </summary>
		public List<NowInstallingUpgrade> nowInstalling = new List<NowInstallingUpgrade>();

        public bool[] GetInstalledUpgrades(DB.Meta.UpgradeName upgradeName) {
            bool[] installed = null;
            installedUpgrades.TryGetValue((int)upgradeName, out installed);
            // A missing entry yields a fresh six-element all-false array that is not stored, so
            // writing into it has no effect until it is passed to SetInstalledUpgrades.
            return (null != installed) ? installed : new bool[6];
        }

        public void SetInstalledUpgrades(DB.Meta.UpgradeName upgradeName, bool[] installedLevels) {
            // Stores the caller's array itself and replaces any earlier entry for that name.
            installedUpgrades[(int)upgradeName] = installedLevels;
        }

        public int GetLastInstalledUpgradeId(DB.Meta.UpgradeName upgradeName, int[] idsList)
        {
            bool[] installed = GetInstalledUpgrades(upgradeName);
            // Scans from the highest index covered by both arrays downward. For example, installed
            // {T,T,F} with ids {11,12,13,14} checks index 2, then index 1, and returns 12.
            for (int i = Mathf.Min(installed.Length, idsList.Length) - 1; i >= 0; --i)
            {
                if (installed[i])
                {
                    return idsList[i];
                }
            }

            // Returned when no covered level is installed, including when either array is empty.
            return 0;
        }

        /// <summary>
        /// Reset all installed upgrades of the car.
        /// </summary>
        public void ResetUpgrades()
        {
            installedUpgrades = new Dictionary<int, bool[]>();
			nowInstalling = new System.Collections.Generic.List<NowInstallingUpgrade>();
        }
    }
}
