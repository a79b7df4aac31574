// Stand-in for Unity's Transform: a parent, local position, rotation about z and scale; setting the
// parent keeps the world position, rotation and scale, as Unity does.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		private Vector3 localPos = Vector3.zero;
		private float angleZ;
		private Vector3 scale = Vector3.one;
		private Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				bool wasActive = gameObject.activeInHierarchy;
				Vector3 worldPosition = position;
				float worldAngle = WorldAngle;
				Vector3 worldScale = lossyScale;
				AttachLocal(value);
				localPos = value == null ? worldPosition : value.InverseTransformPoint(worldPosition);
				angleZ = worldAngle - (value == null ? 0f : value.WorldAngle);
				Vector3 parentScale = value == null ? Vector3.one : value.lossyScale;
				scale = new Vector3(Divide(worldScale.x, parentScale.x), Divide(worldScale.y, parentScale.y), Divide(worldScale.z, parentScale.z));
				if (!wasActive && gameObject.activeInHierarchy) gameObject.AwakeTree();
			}
		}

		public Vector3 localPosition { get { return localPos; } set { localPos = value; } }
		public Vector3 localScale { get { return scale; } set { scale = value; } }

		public Vector3 position
		{
			get { return parentTransform == null ? localPos : parentTransform.TransformPoint(localPos); }
			set { localPos = parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
		}

		public Vector3 lossyScale
		{
			get
			{
				if (parentTransform == null) return scale;
				Vector3 p = parentTransform.lossyScale;
				return new Vector3(p.x * scale.x, p.y * scale.y, p.z * scale.z);
			}
		}

		private float WorldAngle { get { return angleZ + (parentTransform == null ? 0f : parentTransform.WorldAngle); } }

		public void Rotate(float xAngle, float yAngle, float zAngle)
		{
			// The x and y angles are ignored; Unity would also turn the object about those axes.
			angleZ += zAngle;
		}

		public Vector3 TransformPoint(Vector3 point)
		{
			Vector3 local = localPos + RotateZ(new Vector3(point.x * scale.x, point.y * scale.y, point.z * scale.z), angleZ);
			return parentTransform == null ? local : parentTransform.TransformPoint(local);
		}

		public Vector3 InverseTransformPoint(Vector3 point)
		{
			if (parentTransform != null) point = parentTransform.InverseTransformPoint(point);
			Vector3 p = RotateZ(point - localPos, -angleZ);
			return new Vector3(Divide(p.x, scale.x), Divide(p.y, scale.y), Divide(p.z, scale.z));
		}

		internal void AttachLocal(Transform newParent)
		{
			if (parentTransform != null) parentTransform.children.Remove(this);
			parentTransform = newParent;
			if (newParent != null) newParent.children.Add(this);
		}

		internal void CopyLocal(Transform other)
		{
			localPos = other.localPos;
			angleZ = other.angleZ;
			scale = other.scale;
		}

		private static Vector3 RotateZ(Vector3 v, float degrees)
		{
			if (degrees == 0f) return v;
			double rad = degrees * Math.PI / 180.0;
			float cos = (float)Math.Cos(rad), sin = (float)Math.Sin(rad);
			return new Vector3(v.x * cos - v.y * sin, v.x * sin + v.y * cos, v.z);
		}

		private static float Divide(float value, float by) { return by == 0f ? 0f : value / by; }
	}
}
