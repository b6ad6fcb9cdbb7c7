// Stand-in for the engine's Physics raycasts (no engine here): rays along +z against collider boxes.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

public static class Physics {
	public static bool Raycast (Ray ray, out RaycastHit hitInfo) {
		RaycastHit[] hits = RaycastAll(ray);
		hitInfo = hits.FirstOrDefault();
		return hits.Length > 0;
	}

	/// <summary>
	/// Every active, enabled collider whose box contains the ray's x and y, nearest first.
	/// </summary>
	public static RaycastHit[] RaycastAll (Ray ray) {
		List<RaycastHit> hits = new List<RaycastHit>();
		foreach (Collider c in Host.Colliders()) {
			c.Bounds(out Vector3 min, out Vector3 max);
			Vector3 o = ray.origin;
			if (o.x >= min.x && o.x <= max.x && o.y >= min.y && o.y <= max.y)
				hits.Add(new RaycastHit { collider = c, point = new Vector3(o.x, o.y, min.z), distance = min.z - o.z });
		}
		return hits.OrderBy(h => h.distance).ToArray();
	}
}
