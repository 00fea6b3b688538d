namespace RenbeRio.Helper
{
    public enum SectionType
    {
        Normal,
    }
}
