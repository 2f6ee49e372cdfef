// Stands in for the Unity engine: colliders, ray casts, rigid bodies and cameras, written from what the scripts call.
// A collider is a sphere of its radius about its object's position.
using System;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
		public float radius = 0.5f;
	}

	public class CapsuleCollider : Collider { }

	public class CharacterController : Collider { }

	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
	}

	public static class Physics
	{
		// The nearest enabled collider of an active object, not on Ignore Raycast, whose sphere the ray enters.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit();
			float nearest = float.MaxValue;
			foreach (GameObject o in Engine.objects.Where(o => o.activeInHierarchy && o.layer != 2))
				foreach (Collider c in o.components.OfType<Collider>().Where(c => c.enabled))
				{
					Vector3 m = ray.origin - o.transform.position;
					float b = Vector3.Dot(m, ray.direction), outside = Vector3.Dot(m, m) - c.radius * c.radius;
					if (outside <= 0 || b * b < outside) continue;
					float t = -b - (float)Math.Sqrt(b * b - outside);
					if (t < 0 || t >= nearest) continue;
					nearest = t;
					hitInfo.collider = c;
					hitInfo.point = ray.origin + ray.direction * t;
				}
			return hitInfo.collider != null;
		}
	}

	public static class LayerMask
	{
		public static int NameToLayer(string layerName) { return layerName == "Default" ? 0 : layerName == "Ignore Raycast" ? 2 : -1; }
	}

	[Flags]
	public enum RigidbodyConstraints { FreezePositionX = 2, FreezePositionZ = 8, FreezeRotation = 112, FreezeAll = 126 }

	public class Rigidbody : Component
	{
		public Vector3 velocity, force;
		public RigidbodyConstraints constraints;
		public bool isKinematic;

		public void AddForce(Vector3 f) { force = force + f; }
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;

		public static Camera main { get { return Engine.objects.Where(o => o.tag == "MainCamera" && o.activeInHierarchy).Select(o => o.camera).FirstOrDefault(c => c != null && c.enabled); } }

		// From the camera's position along its forward.
		public Ray ViewportPointToRay(Vector3 position) { return new Ray(transform.position, transform.TransformDirection(0, 0, 1)); }
	}
}
