/*
 * Contract for a locally saved record with a collection name, a settable instance id and
 * comparison against another record.
 */
namespace LionStudios.GDPR
{
    public interface IPersistentData
    {
        void SaveLocal();
        string GetCollection();
        string GetInstanceId();
        bool CheckEqualGeneric(IPersistentData persistentData);
        void SetInstanceId(string instanceId);
    }
}
