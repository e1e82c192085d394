// Stands in for more of UnityEngine.UI: ScrollRect's drag handlers. A drag moves the content by the
// pointer's delta along the axes the scroll allows; there is no inertia or elasticity.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public partial class ScrollRect : IBeginDragHandler, IDragHandler, IEndDragHandler
	{
		public virtual void OnBeginDrag(PointerEventData eventData)
		{
			if (!IsActive()) return;
			velocity = Vector2.zero;
		}

		public virtual void OnDrag(PointerEventData eventData)
		{
			if (!IsActive() || content == null) return;
			Vector2 delta = eventData.delta;
			content.anchoredPosition = content.anchoredPosition + new Vector2(horizontal ? delta.x : 0f, vertical ? delta.y : 0f);
		}

		public virtual void OnEndDrag(PointerEventData eventData) { }
	}
}
