/*
 * Update platforms; Unknow is zero, so an unset platform reads Unknow.
 */
namespace RenbeRio.Helper
{
    public enum EM_VersionUpdatePlatform
    {
        Unknow,
        Android,
        iOS,
        Windows,
        OSX,
    }
}
