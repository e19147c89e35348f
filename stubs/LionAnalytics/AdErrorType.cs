// Stand-in for the Lion analytics SDK's event types (LionStudios.Suite.Analytics.Events).
namespace LionStudios.Suite.Analytics.Events
{
    public enum AdErrorType { Undefined }
}
