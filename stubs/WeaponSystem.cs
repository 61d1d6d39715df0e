// Stand-in for the weapon-system asset (not rebuilt): its object pool, whose Instantiate makes a
// clone that is destroyed after lifeTime seconds.
using UnityEngine;

namespace HWRWeaponSystem
{
	public class WeaponSystem
	{
		public static readonly ObjectPool Pool = new ObjectPool();
	}

	public class ObjectPool
	{
		public GameObject Instantiate(GameObject prefab, Vector3 position, Quaternion rotation, float lifeTime)
		{
			var clone = Object.Instantiate(prefab, position, rotation);
			Object.Destroy(clone, lifeTime);
			return clone;
		}
	}
}
