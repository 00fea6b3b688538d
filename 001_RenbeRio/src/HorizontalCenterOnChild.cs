/*
 * Supplies horizontal measurements to CenterOnChild: view width, swipe direction from the x delta,
 * and cell width plus spacing. These come from a grid first, otherwise from a layout group and the
 * item's preferred width, and are 0 when neither exists.
 */
using UnityEngine;
using UnityEngine.UI;

public class HorizontalCenterOnChild : CenterOnChild
{
    protected override float ViewRectSize()
    {
        if (_viewRect != null)
        {
            return _viewRect.rect.width;
        }
        return 0;
    }
    protected override bool Positive()
    {
        return mSwipeDeltaVect.x > 0;
    }
    protected override float CellSize(RectTransform item, out float space)
    {
        space = 0;
        if (grid != null)
        {
            space = grid.spacing.x;
            return grid.cellSize.x;
        }
        else if (layoutGroup != null && item != null)
        {
            space = layoutGroup.spacing;
            return LayoutUtility.GetPreferredWidth(item.GetComponent<RectTransform>());
        }
        return 0;
    }
}
