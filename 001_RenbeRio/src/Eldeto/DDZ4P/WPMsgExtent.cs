    /*
     * Defines two message ID constants, a find-seat request and its response.
     */
    using UnityEngine;
    using RenbeRio;
    using Eldeto.Common;

namespace Eldeto.DDZ4P
{
    public class WPMsgExtent
    {
        public const byte WP_MSG_ID_FIND_SEAT_REQ = 242;
        public const byte WP_MSG_ID_FIND_SEAT_RESP = 243;
    }
}
