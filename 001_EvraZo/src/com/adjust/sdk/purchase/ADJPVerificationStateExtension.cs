/*
 * An empty static class beside the verification types; it declares no members.
 */
namespace com.adjust.sdk.purchase
{
    public static class ADJPVerificationStateExtension
    {
    }
}
