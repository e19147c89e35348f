/*
 * A ScriptableObject asset that holds a default PersistentData record of type T, returned untyped
 * through GetData.
 */
using UnityEngine;

namespace LionStudios.GDPR
{
	public class DefaultDataContainer<T> : ScriptableObject, IDefaultDataContainer where T : PersistentData<T>, new()
	{
		public const string DefaultPlayerDataPath = "DefaultPlayerData";
		public T data;

		public IPersistentData GetData()
		{
			return data;
		}
	}
}
