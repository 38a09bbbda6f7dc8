// Stand-in for the Unity engine: Transform (hierarchy and parent-composed position/rotation/scale) and RectTransform (anchors, pivot, sizeDelta, rect).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Unity's Transform also has localToWorldMatrix, worldToLocalMatrix, TransformDirection and
    /// TransformVector, none of which exist in this stub.
    /// </summary>
    public class Transform : Component, IEnumerable
    {
        internal Transform mParent;
        internal readonly List<Transform> mChildren = new List<Transform>();
        internal Vector3 mLocalPosition = new Vector3(0f, 0f, 0f);
        internal Quaternion mLocalRotation = new Quaternion(0f, 0f, 0f, 1f);
        internal Vector3 mLocalScale = new Vector3(1f, 1f, 1f);

        internal Transform()
        {
        }

        internal virtual Vector3 GetLocalPosition()
        {
            return mLocalPosition;
        }

        internal virtual void SetLocalPosition(Vector3 value)
        {
            mLocalPosition = value;
        }

        public Vector3 localPosition
        {
            get { return GetLocalPosition(); }
            set { SetLocalPosition(value); }
        }

        public Quaternion localRotation
        {
            get { return mLocalRotation; }
            set { mLocalRotation = value; }
        }

        public Vector3 localScale
        {
            get { return mLocalScale; }
            set { mLocalScale = value; }
        }

        public Vector3 localEulerAngles
        {
            get { return Trs.ToEuler(mLocalRotation); }
            set { mLocalRotation = Trs.Euler(value.x, value.y, value.z); }
        }

        public Quaternion rotation
        {
            get { return mParent == null ? mLocalRotation : Trs.Mul(mParent.rotation, mLocalRotation); }
            set { mLocalRotation = mParent == null ? value : Trs.Mul(Trs.Inverse(mParent.rotation), value); }
        }

        public Vector3 eulerAngles
        {
            get { return Trs.ToEuler(rotation); }
            set { rotation = Trs.Euler(value.x, value.y, value.z); }
        }

        public Vector3 position
        {
            get { return mParent == null ? localPosition : mParent.TransformPoint(localPosition); }
            set { localPosition = mParent == null ? value : mParent.InverseTransformPoint(value); }
        }

        /// <summary>
        /// Parent and local scales are multiplied component by component here, ignoring any
        /// rotation in between; Unity derives lossyScale from the full world matrix, so the two
        /// differ under a rotated, non-uniformly scaled parent.
        /// </summary>
        public Vector3 lossyScale
        {
            get { return mParent == null ? mLocalScale : Trs.Scale(mParent.lossyScale, mLocalScale); }
        }

        public Vector3 forward
        {
            get { return Trs.Rotate(rotation, new Vector3(0f, 0f, 1f)); }
        }

        public Vector3 up
        {
            get { return Trs.Rotate(rotation, new Vector3(0f, 1f, 0f)); }
        }

        public Vector3 right
        {
            get { return Trs.Rotate(rotation, new Vector3(1f, 0f, 0f)); }
        }

        /// <summary>
        /// The point is mapped with position, rotation and the component-wise lossyScale rather
        /// than Unity's chained localToWorldMatrix, so the skew that Unity keeps under a rotated,
        /// non-uniformly scaled parent is lost here.
        /// </summary>
        public Vector3 TransformPoint(Vector3 point)
        {
            return Trs.Add(position, Trs.Rotate(rotation, Trs.Scale(lossyScale, point)));
        }

        public Vector3 InverseTransformPoint(Vector3 point)
        {
            return Trs.Unscale(lossyScale, Trs.Rotate(Trs.Inverse(rotation), Trs.Sub(point, position)));
        }

        public void Translate(Vector3 translation)
        {
            Translate(translation, Space.Self);
        }

        public void Translate(Vector3 translation, Space relativeTo)
        {
            position = Trs.Add(position, relativeTo == Space.World ? translation : Trs.Rotate(rotation, translation));
        }

        public void Rotate(Vector3 eulers)
        {
            Rotate(eulers, Space.Self);
        }

        public void Rotate(Vector3 eulers, Space relativeTo)
        {
            Turn(Trs.Euler(eulers.x, eulers.y, eulers.z), relativeTo);
        }

        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            Turn(Trs.Euler(xAngle, yAngle, zAngle), Space.Self);
        }

        public void Rotate(Vector3 axis, float angle)
        {
            Turn(Trs.AngleAxis(angle, axis), Space.Self);
        }

        public void Rotate(Vector3 axis, float angle, Space relativeTo)
        {
            Turn(Trs.AngleAxis(angle, axis), relativeTo);
        }

        void Turn(Quaternion q, Space relativeTo)
        {
            if (relativeTo == Space.Self)
            {
                mLocalRotation = Trs.Mul(mLocalRotation, q);
            }
            else
            {
                rotation = Trs.Mul(q, rotation);
            }
        }

        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            Quaternion q = Trs.AngleAxis(angle, axis);
            position = Trs.Add(point, Trs.Rotate(q, Trs.Sub(position, point)));
            rotation = Trs.Mul(q, rotation);
        }

        public void LookAt(Transform target)
        {
            LookAt(target.position);
        }

        /// <summary>
        /// Up is always world y here; Unity also has LookAt overloads that take a worldUp vector.
        /// </summary>
        public void LookAt(Vector3 worldPosition)
        {
            Vector3 f = Trs.Sub(worldPosition, position);
            if (f.x != 0f || f.y != 0f || f.z != 0f)
            {
                rotation = Trs.LookRotation(f, new Vector3(0f, 1f, 0f));
            }
        }

        public Transform parent
        {
            get { return mParent; }
            set { SetParent(value, true); }
        }

        public Transform root
        {
            get
            {
                Transform t = this;
                while (t.mParent != null)
                {
                    t = t.mParent;
                }
                return t;
            }
        }

        public void SetParent(Transform parent)
        {
            SetParent(parent, true);
        }

        public void SetParent(Transform parent, bool worldPositionStays)
        {
            bool was = mGameObject.activeInHierarchy;
            SetParentCore(parent, worldPositionStays);
            Lifecycle.ActiveChanged(mGameObject, was);
        }

        // Moves this transform under parent (null: to the roots of its scene) without lifecycle calls.
        internal void SetParentCore(Transform parent, bool worldPositionStays)
        {
            if (parent == mParent)
            {
                return;
            }
            Vector3 wp = position;
            Quaternion wr = rotation;
            Vector3 ws = lossyScale;
            int handle = mGameObject.SceneHandle;
            if (mParent != null)
            {
                mParent.mChildren.Remove(this);
            }
            else
            {
                SceneObjects.RemoveRoot(mGameObject);
            }
            mParent = parent;
            if (parent != null)
            {
                parent.mChildren.Add(this);
            }
            else
            {
                mGameObject.mSceneHandle = handle;
                if (handle != 0)
                {
                    SceneObjects.AddRoot(mGameObject);
                }
            }
            if (worldPositionStays)
            {
                rotation = wr;
                mLocalScale = parent == null ? ws : Trs.Unscale(parent.lossyScale, ws);
                position = wp;
            }
        }

        public int childCount
        {
            get { return mChildren.Count; }
        }

        public Transform GetChild(int index)
        {
            return mChildren[index];
        }

        public Transform Find(string n)
        {
            Transform t = this;
            foreach (string part in n.Split('/'))
            {
                Transform next = null;
                foreach (Transform child in t.mChildren)
                {
                    if (child.name == part)
                    {
                        next = child;
                        break;
                    }
                }
                if (next == null)
                {
                    return null;
                }
                t = next;
            }
            return t;
        }

        public bool IsChildOf(Transform parent)
        {
            for (Transform t = this; t != null; t = t.mParent)
            {
                if (t == parent)
                {
                    return true;
                }
            }
            return false;
        }

        public void DetachChildren()
        {
            foreach (Transform child in mChildren.ToArray())
            {
                child.SetParent(null, true);
            }
        }

        public int GetSiblingIndex()
        {
            return Siblings().IndexOf(mParent == null ? (object)mGameObject : this);
        }

        public void SetSiblingIndex(int index)
        {
            IList siblings = Siblings();
            object self = mParent == null ? (object)mGameObject : this;
            siblings.Remove(self);
            siblings.Insert(Math.Max(0, Math.Min(index, siblings.Count)), self);
        }

        public void SetAsFirstSibling()
        {
            SetSiblingIndex(0);
        }

        public void SetAsLastSibling()
        {
            SetSiblingIndex(int.MaxValue);
        }

        IList Siblings()
        {
            return mParent != null ? (IList)mParent.mChildren : SceneObjects.sRoots;
        }

        public IEnumerator GetEnumerator()
        {
            for (int i = 0; i < mChildren.Count; i++)
            {
                yield return mChildren[i];
            }
        }
    }

    /// <summary>
    /// Unlike Unity's RectTransform, this one has no GetLocalCorners or GetWorldCorners, and no
    /// reapplyDrivenProperties event.
    /// </summary>
    public sealed class RectTransform : Transform
    {
        public enum Axis
        {
            Horizontal = 0,
            Vertical = 1
        }

        public enum Edge
        {
            Left = 0,
            Right = 1,
            Top = 2,
            Bottom = 3
        }

        Vector2 mAnchorMin = new Vector2(0.5f, 0.5f);
        Vector2 mAnchorMax = new Vector2(0.5f, 0.5f);
        Vector2 mAnchoredPosition = new Vector2(0f, 0f);
        Vector2 mSizeDelta = new Vector2(100f, 100f);
        Vector2 mPivot = new Vector2(0.5f, 0.5f);
        float mZ;

        internal RectTransform()
        {
        }

        // The parent's rect in its own space; zero when the parent is not a RectTransform.
        Rect ParentRect()
        {
            RectTransform p = mParent as RectTransform;
            return p != null ? p.rect : new Rect(0f, 0f, 0f, 0f);
        }

        // Where anchoredPosition (0, 0) puts the pivot in the parent's space.
        Vector2 AnchorReference()
        {
            Rect pr = ParentRect();
            return new Vector2(
                pr.x + pr.width * (mAnchorMin.x + (mAnchorMax.x - mAnchorMin.x) * mPivot.x),
                pr.y + pr.height * (mAnchorMin.y + (mAnchorMax.y - mAnchorMin.y) * mPivot.y));
        }

        internal override Vector3 GetLocalPosition()
        {
            Vector2 r = AnchorReference();
            return new Vector3(r.x + mAnchoredPosition.x, r.y + mAnchoredPosition.y, mZ);
        }

        internal override void SetLocalPosition(Vector3 value)
        {
            Vector2 r = AnchorReference();
            mAnchoredPosition = new Vector2(value.x - r.x, value.y - r.y);
            mZ = value.z;
        }

        public Rect rect
        {
            get
            {
                Rect pr = ParentRect();
                float w = pr.width * (mAnchorMax.x - mAnchorMin.x) + mSizeDelta.x;
                float h = pr.height * (mAnchorMax.y - mAnchorMin.y) + mSizeDelta.y;
                return new Rect(-mPivot.x * w, -mPivot.y * h, w, h);
            }
        }

        public Vector2 anchoredPosition
        {
            get { return mAnchoredPosition; }
            set { mAnchoredPosition = value; }
        }

        public Vector3 anchoredPosition3D
        {
            get { return new Vector3(mAnchoredPosition.x, mAnchoredPosition.y, mZ); }
            set
            {
                mAnchoredPosition = new Vector2(value.x, value.y);
                mZ = value.z;
            }
        }

        public Vector2 anchorMin
        {
            get { return mAnchorMin; }
            set { mAnchorMin = value; }
        }

        public Vector2 anchorMax
        {
            get { return mAnchorMax; }
            set { mAnchorMax = value; }
        }

        public Vector2 pivot
        {
            get { return mPivot; }
            set { mPivot = value; }
        }

        public Vector2 sizeDelta
        {
            get { return mSizeDelta; }
            set { mSizeDelta = value; }
        }

        public Vector2 offsetMin
        {
            get
            {
                return new Vector2(mAnchoredPosition.x - mSizeDelta.x * mPivot.x, mAnchoredPosition.y - mSizeDelta.y * mPivot.y);
            }
            set
            {
                Vector2 cur = offsetMin;
                float dx = value.x - cur.x;
                float dy = value.y - cur.y;
                mSizeDelta = new Vector2(mSizeDelta.x - dx, mSizeDelta.y - dy);
                mAnchoredPosition = new Vector2(mAnchoredPosition.x + dx * (1f - mPivot.x), mAnchoredPosition.y + dy * (1f - mPivot.y));
            }
        }

        public Vector2 offsetMax
        {
            get
            {
                return new Vector2(mAnchoredPosition.x + mSizeDelta.x * (1f - mPivot.x), mAnchoredPosition.y + mSizeDelta.y * (1f - mPivot.y));
            }
            set
            {
                Vector2 cur = offsetMax;
                float dx = value.x - cur.x;
                float dy = value.y - cur.y;
                mSizeDelta = new Vector2(mSizeDelta.x + dx, mSizeDelta.y + dy);
                mAnchoredPosition = new Vector2(mAnchoredPosition.x + dx * mPivot.x, mAnchoredPosition.y + dy * mPivot.y);
            }
        }

        public void SetSizeWithCurrentAnchors(Axis axis, float size)
        {
            Rect pr = ParentRect();
            if (axis == Axis.Horizontal)
            {
                mSizeDelta = new Vector2(size - pr.width * (mAnchorMax.x - mAnchorMin.x), mSizeDelta.y);
            }
            else
            {
                mSizeDelta = new Vector2(mSizeDelta.x, size - pr.height * (mAnchorMax.y - mAnchorMin.y));
            }
        }

        public void SetInsetAndSizeFromParentEdge(Edge edge, float inset, float size)
        {
            bool horizontal = edge == Edge.Left || edge == Edge.Right;
            bool fromMax = edge == Edge.Right || edge == Edge.Top;
            float anchor = fromMax ? 1f : 0f;
            if (horizontal)
            {
                mAnchorMin = new Vector2(anchor, mAnchorMin.y);
                mAnchorMax = new Vector2(anchor, mAnchorMax.y);
                mSizeDelta = new Vector2(size, mSizeDelta.y);
                float x = fromMax ? -inset - size * (1f - mPivot.x) : inset + size * mPivot.x;
                mAnchoredPosition = new Vector2(x, mAnchoredPosition.y);
            }
            else
            {
                mAnchorMin = new Vector2(mAnchorMin.x, anchor);
                mAnchorMax = new Vector2(mAnchorMax.x, anchor);
                mSizeDelta = new Vector2(mSizeDelta.x, size);
                float y = fromMax ? -inset - size * (1f - mPivot.y) : inset + size * mPivot.y;
                mAnchoredPosition = new Vector2(mAnchoredPosition.x, y);
            }
        }

        internal void CopyLayout(RectTransform from)
        {
            mAnchorMin = from.mAnchorMin;
            mAnchorMax = from.mAnchorMax;
            mAnchoredPosition = from.mAnchoredPosition;
            mSizeDelta = from.mSizeDelta;
            mPivot = from.mPivot;
            mZ = from.mZ;
        }
    }

    // Quaternion and vector arithmetic for the transforms, on the value types' fields only.
    internal static class Trs
    {
        const float Deg = 57.29578f;

        public static Vector3 Add(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 Sub(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }

        public static Vector3 Scale(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
        }

        public static Vector3 Unscale(Vector3 s, Vector3 v)
        {
            return new Vector3(s.x == 0f ? 0f : v.x / s.x, s.y == 0f ? 0f : v.y / s.y, s.z == 0f ? 0f : v.z / s.z);
        }

        static Vector3 Cross(Vector3 a, Vector3 b)
        {
            return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
        }

        static Vector3 Normalize(Vector3 v)
        {
            float len = (float)Math.Sqrt(v.x * v.x + v.y * v.y + v.z * v.z);
            return len == 0f ? v : new Vector3(v.x / len, v.y / len, v.z / len);
        }

        public static Quaternion Mul(Quaternion a, Quaternion b)
        {
            return new Quaternion(
                a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
                a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
                a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
                a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
        }

        public static Quaternion Inverse(Quaternion q)
        {
            float n = q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w;
            return n == 0f ? q : new Quaternion(-q.x / n, -q.y / n, -q.z / n, q.w / n);
        }

        public static Vector3 Rotate(Quaternion q, Vector3 v)
        {
            Vector3 u = new Vector3(q.x, q.y, q.z);
            Vector3 t = Cross(u, v);
            t = new Vector3(2f * t.x, 2f * t.y, 2f * t.z);
            Vector3 c = Cross(u, t);
            return new Vector3(v.x + q.w * t.x + c.x, v.y + q.w * t.y + c.y, v.z + q.w * t.z + c.z);
        }

        public static Quaternion AngleAxis(float angle, Vector3 axis)
        {
            Vector3 n = Normalize(axis);
            double half = angle / Deg * 0.5;
            float s = (float)Math.Sin(half);
            return new Quaternion(n.x * s, n.y * s, n.z * s, (float)Math.Cos(half));
        }

        // Unity's order: z, then x, then y (q = qy * qx * qz).
        public static Quaternion Euler(float x, float y, float z)
        {
            return Mul(Mul(AngleAxis(y, new Vector3(0f, 1f, 0f)), AngleAxis(x, new Vector3(1f, 0f, 0f))), AngleAxis(z, new Vector3(0f, 0f, 1f)));
        }

        public static Vector3 ToEuler(Quaternion q)
        {
            double m12 = 2.0 * (q.y * q.z - q.w * q.x);
            double m02 = 2.0 * (q.x * q.z + q.w * q.y);
            double m22 = 1.0 - 2.0 * (q.x * q.x + q.y * q.y);
            double m10 = 2.0 * (q.x * q.y + q.w * q.z);
            double m11 = 1.0 - 2.0 * (q.x * q.x + q.z * q.z);
            double x = Math.Asin(Math.Max(-1.0, Math.Min(1.0, -m12)));
            double y;
            double z;
            if (Math.Abs(m12) < 0.99999)
            {
                y = Math.Atan2(m02, m22);
                z = Math.Atan2(m10, m11);
            }
            else
            {
                double m00 = 1.0 - 2.0 * (q.y * q.y + q.z * q.z);
                double m20 = 2.0 * (q.x * q.z - q.w * q.y);
                y = Math.Atan2(-m20, m00);
                z = 0.0;
            }
            return new Vector3(Wrap(x), Wrap(y), Wrap(z));
        }

        static float Wrap(double radians)
        {
            double d = radians * Deg;
            d %= 360.0;
            if (d <= 0.0)
            {
                d += 360.0;
            }
            if (d > 359.9999)
            {
                d = 0.0;
            }
            return (float)d;
        }

        public static Quaternion LookRotation(Vector3 forward, Vector3 up)
        {
            Vector3 f = Normalize(forward);
            Vector3 r = Normalize(Cross(up, f));
            Vector3 u = Cross(f, r);
            double m00 = r.x, m01 = u.x, m02 = f.x;
            double m10 = r.y, m11 = u.y, m12 = f.y;
            double m20 = r.z, m21 = u.z, m22 = f.z;
            double trace = m00 + m11 + m22;
            double x, y, z, w;
            if (trace > 0.0)
            {
                double s = Math.Sqrt(trace + 1.0) * 2.0;
                w = 0.25 * s;
                x = (m21 - m12) / s;
                y = (m02 - m20) / s;
                z = (m10 - m01) / s;
            }
            else if (m00 > m11 && m00 > m22)
            {
                double s = Math.Sqrt(1.0 + m00 - m11 - m22) * 2.0;
                w = (m21 - m12) / s;
                x = 0.25 * s;
                y = (m01 + m10) / s;
                z = (m02 + m20) / s;
            }
            else if (m11 > m22)
            {
                double s = Math.Sqrt(1.0 + m11 - m00 - m22) * 2.0;
                w = (m02 - m20) / s;
                x = (m01 + m10) / s;
                y = 0.25 * s;
                z = (m12 + m21) / s;
            }
            else
            {
                double s = Math.Sqrt(1.0 + m22 - m00 - m11) * 2.0;
                w = (m10 - m01) / s;
                x = (m02 + m20) / s;
                y = (m12 + m21) / s;
                z = 0.25 * s;
            }
            return new Quaternion((float)x, (float)y, (float)z, (float)w);
        }
    }
}
