/*
 * DebugConfig for builds without cheats, with no stored state. Every getter returns a fixed false
 * or 0, the same values an untouched CheatsConfig holds. Every setter throws
 * InvalidOperationException, so reads work normally but any write from a debug node fails at once.
 */
using System;

namespace BravoNor.Cheats
{
    public class NoCheatsConfig : DebugConfig
    {
        public NoCheatsConfig()
            : base()
        {
        }

        /// <summary>
        /// Implements the DebugConfig member, so a consumer holding the DebugConfig the binder
        /// provides gets this getter and setter, as with every member below.
        /// </summary>
        public bool PerformanceMetricsVisible
        {
            get
            {
                return false;
            }

            set
            {
                // The setter throws before anything could be stored, and there is no backing
                // field, so no write can change a later read.
                throw new InvalidOperationException("NoCheatsAllowed");
            }
        }

        public bool AlwaysShowReturnToHqButtonOnYouWonSummary
        {
            get
            {
                return false;
            }

            set
            {
                throw new InvalidOperationException("NoCheatsAllowed");
            }
        }

        public float AsyncLoadingDelayAmount
        {
            get
            {
                // Returns 0, the same as CheatsConfig before any delay is chosen.
                return 0;
            }

            set
            {
                // SetLoadDelayAmountDebugNode writes this on click, so with this config such a
                // click throws instead of changing the delay.
                throw new InvalidOperationException("NoCheatsAllowed");
            }
        }

        public bool UseCheatsPurchaseFlow
        {
            get
            {
                return false;
            }

            set
            {
                throw new InvalidOperationException("NoCheatsAllowed");
            }
        }

        public bool DraperClientTestAttribute
        {
            get
            {
                return false;
            }

            set
            {
                throw new InvalidOperationException("NoCheatsAllowed");
            }
        }

        public bool ShowOldSplashScreen
        {
            get
            {
                return false;
            }

            set
            {
                throw new InvalidOperationException("NoCheatsAllowed");
            }
        }

        public bool CopernicusFullThrottle
        {
            get
            {
                return false;
            }

            set
            {
                throw new InvalidOperationException("NoCheatsAllowed");
            }
        }

        public bool SyncUserDevelopmentSwitch
        {
            get
            {
                return false;
            }

            set
            {
                throw new InvalidOperationException("NoCheatsAllowed");
            }
        }

        public bool UseGatsDraperAttributes
        {
            get
            {
                return false;
            }

            set
            {
                throw new InvalidOperationException("NoCheatsAllowed");
            }
        }

        public bool ForceRankedPvpRewardsMoments
        {
            get
            {
                return false;
            }

            set
            {
                throw new InvalidOperationException("NoCheatsAllowed");
            }
        }

        public bool UseFakeRankUpRewards
        {
            get
            {
                return false;
            }

            set
            {
                throw new InvalidOperationException("NoCheatsAllowed");
            }
        }

        public bool UseFakeTierUpRewards
        {
            get
            {
                return false;
            }

            set
            {
                throw new InvalidOperationException("NoCheatsAllowed");
            }
        }

        public int FakeGemRewardAmount
        {
            get
            {
                return 0;
            }

            set
            {
                throw new InvalidOperationException("NoCheatsAllowed");
            }
        }

        public bool UseFasterAbilityAnimations
        {
            get
            {
                return false;
            }

            set
            {
                throw new InvalidOperationException("NoCheatsAllowed");
            }
        }

        public int ForcedPvpPollingRetries
        {
            get
            {
                return 0;
            }

            set
            {
                // This message is the property name rather than NoCheatsAllowed, so the two retry
                // setters report a different text from the other setters.
                throw new InvalidOperationException("ForcedPvpPollingRetries");
            }
        }

        public int ForcedPvpSendingRetries
        {
            get
            {
                return 0;
            }

            set
            {
                // Uses the same property-name message form as ForcedPvpPollingRetries.
                throw new InvalidOperationException("ForcedPvpSendingRetries");
            }
        }
    }
}
