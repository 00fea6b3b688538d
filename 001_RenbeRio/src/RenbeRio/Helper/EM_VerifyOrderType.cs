/*
 * Order verify kinds: CommonVerify is zero, VerifyForWebFail is one.
 */
namespace RenbeRio.Helper
{
    public enum EM_VerifyOrderType
    {
        CommonVerify,
        VerifyForWebFail,
    }
}
