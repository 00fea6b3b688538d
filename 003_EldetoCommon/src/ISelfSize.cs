namespace Eldeto.Common
{
    /// <summary>
    /// 是否具有大小属性.
    /// </summary>
    interface ISelfSize
    {
        /// <summary>
        /// Returns the record's size in bytes, which callers use to step through packed data.
        /// </summary>
        int GetSize();
    };
}
