/*
 * Heartbeat request tagged with the send main ID and heartbeat sub ID.
 */
namespace BuryingPoint.JsonMsg
{
	class CheckConnect : Json_Req_Base
    {
		public string key="check";
		public CheckConnect()
		{
			ID_MAIN = CONSTANT.ID_MAIN_SEND;//0x06;
			ID_SUB = CONSTANT.ID_SUB_HEART_BEAT;//0x13;
			
		}

	
    }
}
