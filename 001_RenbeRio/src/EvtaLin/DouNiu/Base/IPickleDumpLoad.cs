namespace EvtaLin.DouNiu.Base
{
    /// <summary>
    /// A message whose body is a Python pickle: Dumps builds it, Loads reads it back from the text
    /// and the raw bytes of the body.
    /// </summary>
    public interface IPickleDumpLoad
    {
        string Dumps();

        void Loads(string msgStr, byte[] msgBuff);
    }
}
