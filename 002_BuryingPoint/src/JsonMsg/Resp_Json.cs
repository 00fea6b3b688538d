/*
 * Holds a status code; ToString appends it to the type name.
 */
namespace BuryingPoint.JsonMsg
{
    public class Resp_Json
    {
        public int status;

        public override string ToString()
        {
            return base.ToString() + " status:" + status;
        }
    }
}
