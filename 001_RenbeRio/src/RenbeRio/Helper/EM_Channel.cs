/*
 * Channel names; solravan, the zero value, is also HelperPlatform's default channel string for
 * desktop builds.
 */
namespace RenbeRio.Helper
{
    public enum EM_Channel
    {
        solravan,
        appstore,
        appstore_enterprise,
        solravan_beta,
        review_version,
        review_version2,
        review_version3,
        review_record,
        xiaomi,
        huawei,
        oppo,
        vivo,
        ttffma,
        infoflow_one,
        gamecity,
        javgame_beta,
    }
}
