// Stand-in for Unity's Transform: a parent chain where the world position is the parent's
// position plus the local one, and forward follows the local euler angles.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        private Transform myParent;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        /// <summary>
        /// Kept as a value only: unlike Unity, scale never enters position or a child's world
        /// position.
        /// </summary>
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Vector3 localEulerAngles;

        public Transform parent
        {
            get { return myParent; }
            set
            {
                Vector3 world = position;
                bool was = gameObject.activeInHierarchy;
                SetParentRaw(value);
                position = world;
                if (was != gameObject.activeInHierarchy)
                {
                    if (was) Host.Sleep(gameObject);
                    else Host.Wake(gameObject);
                }
            }
        }

        internal void SetParentRaw(Transform value)
        {
            Detach();
            myParent = value;
            if (value != null) value.children.Add(this);
        }

        internal void Detach()
        {
            if (myParent != null) myParent.children.Remove(this);
            myParent = null;
        }

        public Vector3 position
        {
            get { return myParent == null ? localPosition : myParent.position + localPosition; }
            set { localPosition = myParent == null ? value : value - myParent.position; }
        }

        public Vector3 forward
        {
            get
            {
                double pitch = localEulerAngles.x * Math.PI / 180, yaw = localEulerAngles.y * Math.PI / 180;
                return new Vector3((float)(Math.Sin(yaw) * Math.Cos(pitch)), (float)-Math.Sin(pitch), (float)(Math.Cos(yaw) * Math.Cos(pitch)));
            }
            set
            {
                double length = Math.Sqrt(value.x * value.x + value.y * value.y + value.z * value.z);
                if (length == 0) return;
                localEulerAngles = new Vector3((float)(-Math.Asin(value.y / length) * 180 / Math.PI), (float)(Math.Atan2(value.x, value.z) * 180 / Math.PI), 0);
            }
        }
    }
}
