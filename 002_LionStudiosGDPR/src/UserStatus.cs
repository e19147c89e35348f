/*
 * Whether GDPR applies to the user, as the host game tells BribeNor.Initialize.
 */
namespace LionStudios.GDPR
{
    public enum UserStatus
    {
        Unknown,
        Applies,
        DoesNotApply
    }
}
