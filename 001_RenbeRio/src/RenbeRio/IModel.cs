/*
 * Model contract with just two operations, Save and Load.
 */
namespace RenbeRio
{
    public interface IModel
    {
        void Save();
        void Load();
    }
}
