using System;
using UnityEngine;

namespace LionStudios.GDPR
{
    public partial class BribeNor : MonoBehaviour
    {
        [SerializeField]
        public GameObject[] _Prompts;
        [SerializeField]
        public Toggle _AnalyticsConsentToggle;
        [SerializeField]
        public Toggle _AdConsentToggle;
        [SerializeField]
        public GameObject _Panels;
        [SerializeField]
        public GameObject _FixItBanner;
        private static BribeNor _Singleton;
        private bool _Initialized;
        private static Settings _PrivacySettings;

        public static bool CanShowGdpr
        {
            get
            {
                return false;
            }
        }

        public static void Initialize(UserStatus userStatus)
        {
        }

        public static void Show()
        {
        }

        public static void HideBanner()
        {
        }

        private static void SetDoesNotApply()
        {
        }

        public static UserStatus Status { get; private set; }

        public static bool Active
        {
            get
            {
                return false;
            }
        }

        public static event Action OnGDPRAppliesUnknown;
        public static event Action OnCompleted;
        public static event Action OnOpen;
        public static event Action OnClosed;
        public static event Action OnAnalyticsConsentUpdated;
        public static event Action OnAdConsentUpdated;

        public static BribeNor GetGDPR()
        {
            return null;
        }

        private void Init()
        {
        }

        private void SetTitleName()
        {
        }

        private void OnGameStart()
        {
        }

        private void ShowDynamic()
        {
        }

        public void ShowPrompt(int prompt = 0)
        {
        }

        public void Awesome()
        {
        }

        public void Accept(bool closePanel)
        {
        }

        public void ShowPolicyBanner()
        {
        }

        private void SetFixItBannerHeight()
        {
        }

        public void Localize()
        {
        }

        public void UpdateFormatting()
        {
        }

        private void SetActivePrompt(int index)
        {
        }

        public static bool Completed
        {
            get
            {
                return false;
            }
        }

        private static void SetGDPRCompleted()
        {
        }

        public static bool AdConsentGranted
        {
            get
            {
                return false;
            }
        }

        private static void SetAdConsent(bool value)
        {
        }

        public static bool AnalyticsConsentGranted
        {
            get
            {
                return false;
            }
        }

        private static void SetAnalyticsConsent(bool value)
        {
        }

        public class Settings : PersistentData<Settings>
        {
            public bool completed;
            public bool analytics;
            public bool ads;
        }
    }
}
