/*
 * Runs a GDPR consent dialog and keeps the player's analytics and ad consent in shared static
 * state. Initialize must run first: it records the user status and loads the saved Settings
 * record, which the consent getters and setters read and write. When GDPR does not apply, both
 * consents are granted at once. Show creates the prefab instance on first use, wires its toggles
 * to the static setters, localizes and formats it, then opens the first prompt. Accepting marks
 * the flow completed and saved, shows or hides the fix-it banner depending on the consents, and
 * can close the panel, raising the matching events.
 */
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
                // True unless GDPR is known not to apply or the saved record says the flow is
                // completed; before Initialize, Completed reads false because no record is loaded.
                return Status != UserStatus.DoesNotApply && !Completed;
            }
        }

        public static void Initialize(UserStatus userStatus)
        {
            Status = userStatus;
            _PrivacySettings = Settings.LoadLocal("privacy");
            // Settings must be loaded before this branch because SetDoesNotApply writes into them;
            // Unknown only raises OnGDPRAppliesUnknown when a handler is attached, leaving the
            // decision to subscribers.
            if (userStatus == UserStatus.DoesNotApply)
                SetDoesNotApply();
            else if (userStatus == UserStatus.Unknown && OnGDPRAppliesUnknown != null)
                OnGDPRAppliesUnknown();
        }

        public static void Show()
        {
            // Once completed this does nothing, so later calls do not reopen the dialog.
            if (CanShowGdpr)
                GetGDPR().ShowDynamic();
        }

        public static void HideBanner()
        {
            // Without an instance no banner can be showing, so there is nothing to hide.
            if (_Singleton != null)
                _Singleton._FixItBanner.SetActive(false);
        }

        private static void SetDoesNotApply()
        {
            SetAnalyticsConsent(true);
            SetAdConsent(true);
        }

        public static UserStatus Status { get; private set; }

        public static bool Active
        {
            get
            {
                // False until an instance exists, then reports whether the panel root is visible.
                return _Singleton != null && _Singleton._Panels.activeSelf;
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
            if (_Singleton == null)
            {
                // Built from the prefab configured in GDPRSettings on the first request and reused
                // afterwards.
                _Singleton = Instantiate(GDPRSettings.Get().gdprPrefab);
                _Singleton.Init();
            }
            return _Singleton;
        }

        private void Init()
        {
            // Guard so the toggles are wired and the view localized only once per instance.
            if (_Initialized)
                return;
            _Initialized = true;
            // Each toggle gets a getter for the stored value and the setter that saves changes and
            // raises the update event.
            _AnalyticsConsentToggle.Init(() => AnalyticsConsentGranted, SetAnalyticsConsent);
            _AdConsentToggle.Init(() => AdConsentGranted, SetAdConsent);
            OnGameStart();
        }

        private void SetTitleName()
        {
            foreach (UnityEngine.UI.Text text in GetComponentsInChildren<UnityEngine.UI.Text>(true))
                text.text = text.text.Replace("{appName}", GDPRSettings.Get().appName);
        }

        private void OnGameStart()
        {
            Localize();
            UpdateFormatting();
        }

        private void ShowDynamic()
        {
            ShowPrompt(0);
        }

        public void ShowPrompt(int prompt = 0)
        {
            // The prompt is switched even when the panel is already open, but OnOpen is raised
            // only when the panel goes from hidden to visible.
            SetActivePrompt(prompt);
            if (_Panels.activeSelf)
                return;
            _Panels.SetActive(true);
            if (OnOpen != null)
                OnOpen();
        }

        public void Awesome()
        {
            // Both consents are granted before Accept runs, so the fix-it banner check sees both
            // consents and hides the banner.
            SetAnalyticsConsent(true);
            SetAdConsent(true);
            Accept(true);
        }

        public void Accept(bool closePanel)
        {
            SetGDPRCompleted();
            // With analytics on, ads off and the banner option enabled, the banner is shown; with
            // both on, or the option off, it is hidden.
            if ((!AnalyticsConsentGranted || !AdConsentGranted) && GDPRSettings.Get().showFixItBannerOnDecline)
                ShowPolicyBanner();
            else
                HideBanner();
            if (closePanel)
            {
                _Panels.SetActive(false);
                if (OnClosed != null)
                    OnClosed();
            }
        }

        public void ShowPolicyBanner()
        {
            SetFixItBannerHeight();
            _FixItBanner.SetActive(true);
        }

        private void SetFixItBannerHeight()
        {
            RectTransform banner = _FixItBanner.GetComponent<RectTransform>();
            // Only the height comes from settings; the prefab's width is kept.
            banner.sizeDelta = new Vector2(banner.sizeDelta.x, GDPRSettings.Get().fixItBannerHeight);
        }

        public void Localize()
        {
            GetComponentInChildren<GDPRLocalization>(true).ParseStrings();
            SetTitleName();
        }

        public void UpdateFormatting()
        {
            GetComponent<GDPRView>().UpdateFormatting();
        }

        private void SetActivePrompt(int index)
        {
            // Leaves exactly one prompt active; an index outside the array deactivates all of
            // them.
            for (int i = 0; i < _Prompts.Length; i++)
                _Prompts[i].SetActive(i == index);
        }

        public static bool Completed
        {
            get
            {
                return _PrivacySettings != null && _PrivacySettings.completed;
            }
        }

        private static void SetGDPRCompleted()
        {
            // The flag is saved before OnCompleted fires, so handlers already see Completed as
            // true.
            _PrivacySettings.completed = true;
            _PrivacySettings.SaveLocal();
            if (OnCompleted != null)
                OnCompleted();
        }

        public static bool AdConsentGranted
        {
            get
            {
                // False while no record is loaded, like the other consent getters.
                return _PrivacySettings != null && _PrivacySettings.ads;
            }
        }

        private static void SetAdConsent(bool value)
        {
            _PrivacySettings.ads = value;
            _PrivacySettings.SaveLocal();
            if (OnAdConsentUpdated != null)
                OnAdConsentUpdated();
        }

        public static bool AnalyticsConsentGranted
        {
            get
            {
                return _PrivacySettings != null && _PrivacySettings.analytics;
            }
        }

        private static void SetAnalyticsConsent(bool value)
        {
            _PrivacySettings.analytics = value;
            _PrivacySettings.SaveLocal();
            if (OnAnalyticsConsentUpdated != null)
                OnAnalyticsConsentUpdated();
        }

        /// <summary>
        /// Saved consent record; a newly constructed one has all three flags false.
        /// </summary>
        public class Settings : PersistentData<Settings>
        {
            public bool completed;
            public bool analytics;
            public bool ads;
        }
    }
}
