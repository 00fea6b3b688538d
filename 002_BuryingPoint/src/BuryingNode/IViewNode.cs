/*
 * Declares the view-entry reporting contract, in which IFrom identifies where the entry came from
 * by module ID.
 */
namespace BuryingPoint.BuryingNode
{
    public interface IFrom
    {
        int moduleId { get; set; }
    }


    public interface IViewNode
    {
        void OnEnter(uint uid, int viewId, IFrom from, string des);

        void OnEnter<T>(uint uid, int viewId, IFrom from, string des, T data);
    }
}
