/*
 * A record saved locally: its JSON in PlayerPrefs under its collection (the type's name) and its
 * instance id.
 */
using System;
using UnityEngine;

namespace LionStudios.GDPR
{
    public class PersistentData<T> : IPersistentData where T : PersistentData<T>, new()
    {
        [NonSerialized]
        string _InstanceId = "";

        public static T LoadLocal(string instanceId)
        {
            T data = new T();
            data.SetInstanceId(instanceId);
            string json = PlayerPrefs.GetString(data.Key, "");
            if (json.Length > 0)
            {
                data = JsonUtility.FromJson<T>(json);
                data.SetInstanceId(instanceId);
            }
            return data;
        }

        string Key { get { return GetCollection() + "/" + GetInstanceId(); } }

        public void SaveLocal()
        {
            PlayerPrefs.SetString(Key, JsonUtility.ToJson(this));
        }

        public string GetCollection()
        {
            return typeof(T).Name;
        }

        public string GetInstanceId()
        {
            return _InstanceId;
        }

        public bool CheckEqualGeneric(IPersistentData persistentData)
        {
            return persistentData is T && JsonUtility.ToJson(this) == JsonUtility.ToJson(persistentData);
        }

        public void SetInstanceId(string instanceId)
        {
            _InstanceId = instanceId;
        }
    }
}
