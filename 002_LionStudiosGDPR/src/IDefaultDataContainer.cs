/*
 * Contract for an object that supplies a persistent record through GetData.
 */
namespace LionStudios.GDPR
{
    public interface IDefaultDataContainer
    {
        IPersistentData GetData();
    }
}
