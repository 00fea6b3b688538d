/*
 * Supplies vertical measurements to CenterOnChild: view height, swipe direction from the y delta,
 * and cell height plus spacing. These come from a grid first, otherwise from a layout group and
 * the item's preferred height, and are 0 when neither exists.
 */
using UnityEngine;
using UnityEngine.UI;

class VerticalCenterOnChild : CenterOnChild
{
    protected override bool Positive()
    {
        return mSwipeDeltaVect.y > 0;
    }

    protected override float ViewRectSize()
    {
        if (_viewRect != null)
        {
            return _viewRect.rect.height;
        }
        return 0;
    }

    protected override float CellSize(RectTransform item, out float space)
    {
        space = 0;
        if (grid != null)
        {
            space = grid.spacing.y;
            return grid.cellSize.y;
        }
        else if (layoutGroup != null && item != null)
        {
            space = layoutGroup.spacing;
            return LayoutUtility.GetPreferredHeight(item.GetComponent<RectTransform>());
        }
        return 0;
    }
}
