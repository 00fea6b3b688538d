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

    /// <summary>
    /// The three nickname colours of a beautiful UID, as html strings: outline, top and bottom.
    /// </summary>
    public static void GetBeautifulColor(out string outline, out string top, out string bottom)
    {
        outline = "#7A1E00";
        top = "#FFF27A";
        bottom = "#FF9F1A";
    }

    /// <summary>
    /// The nickname colour for a VIP level as an html string; empty (white) below VIP 1.
    /// </summary>
    public static string GetNickNameColorByVipLevel(int vipLevel)
    {
        if (vipLevel <= 0)
        {
            return string.Empty;
        }
        if (vipLevel <= 3)
        {
            return "#7CFC6A";
        }
        if (vipLevel <= 6)
        {
            return "#5AC8FF";
        }
        return "#FFD23F";
    }
}
