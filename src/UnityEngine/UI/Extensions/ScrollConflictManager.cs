using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine.UI.Extensions
{
    /// <summary>
    /// Sits on the main menu's horizontal ScrollRect, which pages between the tabs. The shown tab
    /// names its own vertical scroll with SetConflictedScroll; a drag that starts mostly up or down
    /// goes to that scroll, and the page scroll sits it out until the drag ends.
    /// </summary>
    public class ScrollConflictManager : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
    {
        static ScrollRect _conflictedScroll;

        ScrollRect _pageScroll;
        bool _routeToConflictedScroll;

        public static void SetConflictedScroll(ScrollRect scrollRect)
        {
            _conflictedScroll = scrollRect;
        }

        void Awake()
        {
            _pageScroll = GetComponent<ScrollRect>();
        }

        public void OnBeginDrag(PointerEventData eventData)
        {
            _routeToConflictedScroll = _conflictedScroll != null && Mathf.Abs(eventData.delta.y) > Mathf.Abs(eventData.delta.x);
            if (_routeToConflictedScroll)
            {
                _pageScroll.enabled = false;
                _conflictedScroll.OnBeginDrag(eventData);
            }
        }

        public void OnDrag(PointerEventData eventData)
        {
            if (_routeToConflictedScroll && _conflictedScroll != null)
            {
                _conflictedScroll.OnDrag(eventData);
            }
        }

        public void OnEndDrag(PointerEventData eventData)
        {
            if (_routeToConflictedScroll)
            {
                if (_conflictedScroll != null)
                {
                    _conflictedScroll.OnEndDrag(eventData);
                }
                _pageScroll.enabled = true;
                _routeToConflictedScroll = false;
            }
        }
    }
}
