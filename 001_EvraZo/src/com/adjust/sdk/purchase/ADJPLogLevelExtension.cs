/*
 * An empty static class in the purchase-verification namespace; it declares no members.
 */
namespace com.adjust.sdk.purchase
{
    public static class ADJPLogLevelExtension
    {
    }
}
