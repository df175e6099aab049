// Stand-in for the Unity engine, written from this project's callers: Transform with parent and
// children, world and local position, rotation and scale.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum Space
	{
		World,
		Self,
	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition { get; set; }
		public Quaternion localRotation { get; set; } = Quaternion.identity;
		public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);

		internal Transform()
		{
		}

		public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }

		/// <summary>
		/// Setting the parent keeps the world position and rotation.
		/// </summary>
		public Transform parent
		{
			get { return parentTransform; }
			// Unlike Unity, which keeps world scale as well when the parent changes by adjusting
			// localScale, this stub restores only world position and rotation, so localScale is
			// left as it was and the world scale can change under a scaled parent.
			set
			{
				Vector3 worldPosition = position;
				Quaternion worldRotation = rotation;
				if (parentTransform != null)
					parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null)
					value.children.Add(this);
				position = worldPosition;
				rotation = worldRotation;
			}
		}

		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.TransformPoint(localPosition); }
			set { localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value.x, value.y, value.z); }
		}

		public Vector3 TransformPoint(Vector3 point)
		{
			Vector3 inParent = localPosition + localRotation * Vector3.Scale(localScale, point);
			return parentTransform == null ? inParent : parentTransform.TransformPoint(inParent);
		}

		public Vector3 InverseTransformPoint(Vector3 point)
		{
			Vector3 inParent = parentTransform == null ? point : parentTransform.InverseTransformPoint(point);
			Vector3 unscaled = Quaternion.Inverse(localRotation) * (inParent - localPosition);
			return new Vector3(Divide(unscaled.x, localScale.x), Divide(unscaled.y, localScale.y), Divide(unscaled.z, localScale.z));
		}

		static float Divide(float value, float scale)
		{
			return scale == 0 ? 0 : value / scale;
		}

		public void Translate(Vector3 translation)
		{
			Translate(translation, Space.Self);
		}

		public void Translate(Vector3 translation, Space relativeTo)
		{
			position = position + (relativeTo == Space.Self ? rotation * translation : translation);
		}

		public void Rotate(Vector3 eulers, Space relativeTo)
		{
			Quaternion turn = Quaternion.Euler(eulers.x, eulers.y, eulers.z);
			if (relativeTo == Space.Self)
				localRotation = localRotation * turn;
			else
				rotation = turn * rotation;
		}

		public void LookAt(Transform target)
		{
			LookAt(target.position);
		}

		public void LookAt(Vector3 worldPosition)
		{
			Vector3 direction = worldPosition - position;
			if (direction.magnitude > 1e-6f)
				rotation = Quaternion.LookRotation(direction);
		}
	}
}
