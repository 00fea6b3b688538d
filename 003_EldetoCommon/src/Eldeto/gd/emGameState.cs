/*
 * Defines ten named integer states, valued zero through nine.
 */
namespace Eldeto.gd
{
    public enum emGameState
    {
        /// <summary>
        /// Zero is the enum default, so unset values read as gsConfig.
        /// </summary>
        gsConfig = 0,
        gsWaitConfig = 1,
        gsQueryConfig = 2,
        gsReady = 3,
        gsBegin = 4,
        gsTribute = 5,
        gsPlay = 6,
        gsEnd = 7,
        gsEndOtherRunAway = 8,
        gsTidyCards = 9
    }
}
