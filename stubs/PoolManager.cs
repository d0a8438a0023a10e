// Stand-in for PathologicalGames' PoolManager (object pool): named pools made on first use that
// reuse despawned copies of a prefab.
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames
{
	public static class PoolManager
	{
		public static readonly SpawnPoolsDict Pools = new SpawnPoolsDict();
	}

	public class SpawnPoolsDict
	{
		readonly Dictionary<string, SpawnPool> pools = new Dictionary<string, SpawnPool>();

		public SpawnPool this[string poolName]
		{
			get
			{
				if (!pools.ContainsKey(poolName))
				{
					pools[poolName] = new SpawnPool();
				}
				return pools[poolName];
			}
		}
	}

	public class SpawnPool
	{
		readonly List<Transform> despawned = new List<Transform>();
		readonly Dictionary<Transform, Transform> prefabOf = new Dictionary<Transform, Transform>();

		/// <summary>Reuses a despawned copy of prefab or instantiates one, activates it and sends it OnSpawned.</summary>
		public Transform Spawn(Transform prefab, Vector3 pos, Quaternion rot)
		{
			despawned.RemoveAll(t => t == null);
			Transform instance = despawned.Find(t => prefabOf[t] == prefab);
			if (instance != null)
			{
				despawned.Remove(instance);
				instance.position = pos;
			}
			else
			{
				instance = Object.Instantiate(prefab, pos, rot);
				prefabOf[instance] = prefab;
			}
			instance.gameObject.SetActive(true);
			instance.gameObject.SendMessage("OnSpawned");
			return instance;
		}

		public void Despawn(Transform instance)
		{
			instance.gameObject.SetActive(false);
			despawned.Add(instance);
		}
	}
}
