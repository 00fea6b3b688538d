/*
 * Describes where a view was entered from, either a button or a message, each tagged with its
 * module ID. ViewNode implements IViewNode, and both of its enter methods have empty bodies.
 */
using BuryingPoint.JsonMsg;
using BuryingPoint.Network;

namespace BuryingPoint.BuryingNode
{
    internal struct FromButton : IFrom
    {
        public int moduleId { get; set; }
        public int btnId { get; set; }
    }

    internal struct FromMessage : IFrom
    {
        public int moduleId { get; set; }
        public int msgId { get; set; }
    }

    public class ViewNode : IViewNode
    {
        public void OnEnter(uint uid, int viewId, IFrom from, string des = "")
        {
        }

        public void OnEnter<T>(uint uid, int viewId, IFrom from, string des = "", T data = default(T))
        {
        }
    }
}
