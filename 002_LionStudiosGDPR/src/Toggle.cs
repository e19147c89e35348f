/*
 * Two-state switch driven by delegates: the getter decides whether on or off is shown, and a click
 * flips the value through the setter.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;

namespace LionStudios.GDPR
{
    [Serializable]
    public class Toggle : MonoBehaviour, IPointerClickHandler
    {
        [SerializeField] public GameObject on, off;

        bool _Initialized;

        event Func<bool> _GetState;
        event Action<bool> _SetState;
        
        /// <summary>
        /// Call this before the object is enabled, because OnEnable invokes the getter right away.
        /// </summary>
        public void Init(Func<bool> GetState, Action<bool> SetState)
        {
            _GetState = GetState;
            _SetState = SetState;
            _Initialized = true;
        }

        public void RefreshView()
        {
            UpdateView(_GetState());
        }

        void OnEnable()
        {
            UpdateView(_GetState());
        }

        void UpdateView(bool state)
        {
            if (state)
            {
                on.SetActive(true);
                off.SetActive(false);
            }
            else
            {
                on.SetActive(false);
                off.SetActive(true);
            }
        }

        void IPointerClickHandler.OnPointerClick(PointerEventData eventData)
        {
            if (_Initialized == false)
            {
                return;
            }

            _SetState(!_GetState());
            // Redraws from the getter rather than the negated value, so the view shows what the
            // setter stored.
            UpdateView(_GetState());
        }
    }
}
