// Stand-in for UnityEngine's Transform (the engine is not available here): position, rotation and
// scale relative to the parent, the world values made from them, and the list of children.
// Setting parent keeps the world position, rotation and scale, as Unity does.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		internal Transform parentField;
		internal readonly List<Transform> children = new List<Transform>();
		Vector3 localPositionField;
		Quaternion localRotationField = Quaternion.identity;
		Vector3 localScaleField = Vector3.one;

		internal Transform()
		{
		}

		public Vector3 localPosition
		{
			get { return localPositionField; }
			set { localPositionField = value; }
		}

		public Quaternion localRotation
		{
			get { return localRotationField; }
			set { localRotationField = Quaternion.Normalized(value); }
		}

		public Vector3 localScale
		{
			get { return localScaleField; }
			set { localScaleField = value; }
		}

		public Vector3 localEulerAngles
		{
			get { return localRotationField.eulerAngles; }
			set { localRotationField = Quaternion.Euler(value); }
		}

		public Vector3 position
		{
			get { return parentField == null ? localPositionField : parentField.TransformPoint(localPositionField); }
			set { localPositionField = parentField == null ? value : parentField.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return parentField == null ? localRotationField : parentField.rotation * localRotationField; }
			set { localRotation = parentField == null ? value : Quaternion.Inverse(parentField.rotation) * value; }
		}

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value); }
		}

		/// <summary>The world scale: the scales of the chain multiplied (rotation left out).</summary>
		public Vector3 lossyScale
		{
			get { return parentField == null ? localScaleField : Vector3.Scale(parentField.lossyScale, localScaleField); }
		}

		public Transform root
		{
			get { return parentField == null ? this : parentField.root; }
		}

		public Transform parent
		{
			get { return parentField; }
			set { Reparent(value); }
		}

		void Reparent(Transform value)
		{
			if (ReferenceEquals(value, parentField))
				return;
			for (Transform t = value; t != null; t = t.parentField)
			{
				if (ReferenceEquals(t, this))
				{
					Debug.LogError("Cannot make " + name + " a child of its own descendant.");
					return;
				}
			}
			Vector3 worldPosition = position, worldScale = lossyScale;
			Quaternion worldRotation = rotation;
			if (parentField != null)
				parentField.children.Remove(this);
			parentField = value;
			if (value != null)
				value.children.Add(this);
			position = worldPosition;
			rotation = worldRotation;
			Vector3 parentScale = value == null ? Vector3.one : value.lossyScale;
			localScaleField = new Vector3(Divide(worldScale.x, parentScale.x), Divide(worldScale.y, parentScale.y), Divide(worldScale.z, parentScale.z));
			Engine.SyncTree(gameObject);
		}

		static float Divide(float a, float b)
		{
			return b == 0f ? a : a / b;
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index)
		{
			// An index outside 0..childCount-1 throws the list's ArgumentOutOfRangeException here,
			// where Unity throws its own UnityException for a child out of bounds.
			return children[index];
		}

		/// <summary>Turns the transform by eulers degrees about its own axes.</summary>
		public void Rotate(Vector3 eulers)
		{
			localRotation = localRotationField * Quaternion.Euler(eulers);
		}

		public Vector3 TransformPoint(Vector3 point)
		{
			Vector3 p = localPositionField + localRotationField * Vector3.Scale(localScaleField, point);
			return parentField == null ? p : parentField.TransformPoint(p);
		}

		public Vector3 InverseTransformPoint(Vector3 point)
		{
			Vector3 p = parentField == null ? point : parentField.InverseTransformPoint(point);
			p = Quaternion.Inverse(localRotationField) * (p - localPositionField);
			return new Vector3(Divide(p.x, localScaleField.x), Divide(p.y, localScaleField.y), Divide(p.z, localScaleField.z));
		}
	}
}
