// Stands in for UnityEngine.Transform and RectTransform: the parent/children tree and the values the
// code sets and reads; every stand-in GameObject carries a RectTransform, as UI objects do.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public partial class Transform : Component, IEnumerable
	{
		internal Transform parent_;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition { get; set; }
		public Vector3 localScale { get; set; } = Vector3.one;
		public Quaternion localRotation { get; set; } = Quaternion.identity;

		public Transform parent { get { return parent_; } set { SetParent(value); } }
		public void SetParent(Transform p) { SetParent(p, true); }
		/// <summary>
		/// The worldPositionStays argument is ignored here, so localPosition never changes when the
		/// parent changes. Unity, given true, instead adjusts the local values so the world
		/// position stays the same.
		/// </summary>
		public void SetParent(Transform p, bool worldPositionStays)
		{
			if (ReferenceEquals(p, parent_)) return;
			bool was = gameObject.activeInHierarchy;
			if (parent_ != null) parent_.children.Remove(this);
			parent_ = p;
			if (p != null) p.children.Add(this);
			bool now = gameObject.activeInHierarchy;
			if (was != now) EngineStandIn.Player.ActiveChanged(gameObject, now);
		}
		public Transform root { get { Transform t = this; while (t.parent_ != null) t = t.parent_; return t; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
		public Transform Find(string path)
		{
			Transform t = this;
			foreach (string part in path.Split('/'))
			{
				t = t.children.FirstOrDefault(c => c.gameObject.name == part && !c.destroyed);
				if (t == null) return null;
			}
			return t;
		}
		public Transform FindChild(string path) { return Find(path); }
		public bool IsChildOf(Transform p) { for (Transform t = this; t != null; t = t.parent_) if (ReferenceEquals(t, p)) return true; return false; }
		public int GetSiblingIndex() { return parent_ == null ? 0 : parent_.children.IndexOf(this); }
		public void SetSiblingIndex(int index)
		{
			if (parent_ == null) return;
			parent_.children.Remove(this);
			parent_.children.Insert(System.Math.Max(0, System.Math.Min(index, parent_.children.Count)), this);
		}
		public void SetAsLastSibling() { SetSiblingIndex(int.MaxValue); }
		public void SetAsFirstSibling() { SetSiblingIndex(0); }
		public void DetachChildren() { foreach (Transform c in children.ToArray()) c.SetParent(null); }
		public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }

		public Vector3 position
		{
			// In this stub the world position is only the sum of the local positions up the parent
			// chain. Unity also applies each parent's rotation and scale.
			get { return parent_ == null ? localPosition : parent_.position + localPosition; }
			set { localPosition = parent_ == null ? value : value - parent_.position; }
		}
		/// <summary>
		/// rotation is only the local rotation here, and lossyScale below is only the local scale.
		/// Unity combines both with every parent's.
		/// </summary>
		public Quaternion rotation { get { return localRotation; } set { localRotation = value; } }
		public Vector3 eulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }
		public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }
		public Vector3 lossyScale { get { return localScale; } }
		public void Translate(Vector3 translation) { localPosition += translation; }
		public void Rotate(Vector3 eulers) { localRotation = Quaternion.Euler(localRotation.eulerAngles + eulers); }
		public void Rotate(Vector3 axis, float angle) { Rotate(axis * angle); }
		/// <summary>
		/// Only adds the world position, with no rotation or scale. Unity transforms the point
		/// through the full world matrix.
		/// </summary>
		public Vector3 TransformPoint(Vector3 p) { return position + p; }
		public Vector3 InverseTransformPoint(Vector3 p) { return p - position; }
	}

	public partial class RectTransform : Transform
	{
		public Vector2 anchorMin { get; set; } = new Vector2(0.5f, 0.5f);
		public Vector2 anchorMax { get; set; } = new Vector2(0.5f, 0.5f);
		public Vector2 pivot { get; set; } = new Vector2(0.5f, 0.5f);
		public Vector2 sizeDelta { get; set; } = new Vector2(100, 100);
		public Vector2 offsetMin { get; set; }
		public Vector2 offsetMax { get; set; }
		public Vector2 anchoredPosition
		{
			get { return new Vector2(localPosition.x, localPosition.y); }
			set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
		}
		public Vector3 anchoredPosition3D { get { return localPosition; } set { localPosition = value; } }
		public Rect rect { get { return new Rect(-sizeDelta.x * pivot.x, -sizeDelta.y * pivot.y, sizeDelta.x, sizeDelta.y); } }
		public void SetSizeWithCurrentAnchors(Axis axis, float size)
		{
			sizeDelta = axis == Axis.Horizontal ? new Vector2(size, sizeDelta.y) : new Vector2(sizeDelta.x, size);
		}
		public void GetWorldCorners(Vector3[] corners)
		{
			Rect r = rect; Vector3 p = position;
			corners[0] = p + new Vector3(r.xMin, r.yMin); corners[1] = p + new Vector3(r.xMin, r.yMax);
			corners[2] = p + new Vector3(r.xMax, r.yMax); corners[3] = p + new Vector3(r.xMax, r.yMin);
		}
		public enum Axis { Horizontal, Vertical }
	}
}
