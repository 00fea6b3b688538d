namespace EvtaLin.DouNiu.Base
{
    /// <summary>
    /// A message that writes and reads its own body.
    /// </summary>
    public interface IPackBySelf
    {
        bool Pack(byte[] buff, ref int offset);

        bool UnPack(byte[] buff, int offset);
    }
}
