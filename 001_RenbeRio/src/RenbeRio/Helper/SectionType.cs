namespace RenbeRio.Helper
{
    /// <summary>
    /// Table sections of a room, as TableModel keys them: Normal (0) holds every table.
    /// </summary>
    public static class SectionType
    {
        public const short Normal = 0;
    }
}
