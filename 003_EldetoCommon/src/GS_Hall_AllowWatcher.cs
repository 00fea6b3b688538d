/*
 * Outgoing one-byte hall message that carries a single allow flag, written by packMsgBody.
 */
using Eldeto.Common;

namespace Eldeto.Common{
	//////////////////////////////////////////////////////////////////////////
	public class GS_Hall_AllowWatcher : BasePacker
	{
		public 	const int		_SIZE	= 1;

		public	byte			bAllow;

		protected override void packMsgBody()
		{
			packField(bAllow);
		}
	}
}
