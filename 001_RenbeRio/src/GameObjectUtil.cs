using UnityEngine;

public static class GameObjectUtil
{
    /// <summary>
    /// The first object named name below root, searched depth first; null when there is none.
    /// </summary>
    public static Transform Search(Transform root, string name)
    {
        if (root == null)
        {
            return null;
        }
        for (int i = 0; i < root.childCount; i++)
        {
            Transform child = root.GetChild(i);
            if (child.name == name)
            {
                return child;
            }
            Transform found = Search(child, name);
            if (found != null)
            {
                return found;
            }
        }
        return null;
    }
}
