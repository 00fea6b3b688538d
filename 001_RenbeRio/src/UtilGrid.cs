/*
 * Sizing helpers for GridLayoutGroup. AutoSetSize turns an item count and the grid's constraint
 * into rows and columns, then resizes the RectTransform to fit them. ResetPaddingLeft centres
 * constraintCount columns inside a given width by setting the left padding. CalculateCellSize
 * returns the cell width that fills a width with a given number of columns.
 */
using UnityEngine;
using UnityEngine.UI;
using RenbeRio;

public static class UtilGrid
{
    public static void AutoSetSize(this GridLayoutGroup grid, int itemCount = -1)
    {
        if(grid == null)
        {
            return;
        }
        // A negative count, the default, means use the number of child transforms; zero items
        // leaves the size unchanged.
        if(itemCount < 0)
        {
            itemCount = grid.transform.childCount;

        }
        if(itemCount <= 0)
        {
            return;
        }

        // Returns before the divisions below, which would otherwise divide by zero.
        if(grid.constraintCount == 0)
        {
            DebugLog.LogErr("{0} grid.constraintCount is zero!!!", grid.name);
            return;
        }

        // For Flexible, startAxis decides which side is fixed; a fixed column or row count fixes
        // that side on either axis. For example, 7 items with constraintCount 3 on Horizontal
        // gives 3 columns and 3 rows.
        int row = 1;
        int column = 1;
        switch(grid.constraint)
        {
            case(GridLayoutGroup.Constraint.Flexible):
                switch(grid.startAxis)
                {
                    case(GridLayoutGroup.Axis.Horizontal):
                        column = grid.constraintCount;
                        row = Mathf.CeilToInt((float)itemCount / (float)column);
                        break;
                    case(GridLayoutGroup.Axis.Vertical):
                        row = grid.constraintCount;
                        column = Mathf.CeilToInt((float)itemCount / (float)row);
                        break;
                }
                break;
            // With a fixed column count the start axis makes no difference: both branches give
            // columns = constraintCount and rows = ceil(items / columns).
            case(GridLayoutGroup.Constraint.FixedColumnCount):
                column = grid.constraintCount;
                switch(grid.startAxis)
                {
                    case(GridLayoutGroup.Axis.Horizontal):
                        column = grid.constraintCount;
                        row = Mathf.CeilToInt((float)itemCount / (float)column);
                        break;
                    case(GridLayoutGroup.Axis.Vertical):
                        column = grid.constraintCount;
                        row = Mathf.CeilToInt((float)itemCount / (float)column);
                        break;
                }
                break;
            // Mirrors the fixed-column case, so 7 items with 2 fixed rows gives 4 columns on
            // either axis.
            case(GridLayoutGroup.Constraint.FixedRowCount):
                row = grid.constraintCount;
                switch(grid.startAxis)
                {
                    case(GridLayoutGroup.Axis.Horizontal):
                        row = grid.constraintCount;
                        column = Mathf.CeilToInt((float)itemCount / (float)row);
                        break;
                    case(GridLayoutGroup.Axis.Vertical):
                        row = grid.constraintCount;
                        column = Mathf.CeilToInt((float)itemCount / (float)row);
                        break;
                }
                break;
        }


        RectTransform rt = grid.GetComponent<RectTransform>();
        // Every row and column adds one spacing, including the last, and padding is not counted.
        // For example, 3 rows of 100-high cells with spacing 10 gives a height of 330.
        rt.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, (grid.cellSize.y + grid.spacing.y) * row);
        rt.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, (grid.cellSize.x + grid.spacing.x) * column);
    }

    public static void ResetPaddingLeft(this GridLayoutGroup grid, float width)
    {
        // Subtracts the cells and the gaps between them, and half the remainder, truncated to int,
        // becomes left padding. For example, width 500, cell 100, count 3 and spacing 10 give 500
        // - 300 - 20 = 180, so the padding is 90. A negative remainder gives negative padding.
        var itemWidth = width - grid.cellSize.x * grid.constraintCount - (grid.constraintCount - 1) * grid.spacing.x;
        (grid.padding.left) = (int)(itemWidth * 0.5f);
    }

    public static float CalculateCellSize(this GridLayoutGroup grid, float width, int column)
    {
        // Inverse of the layout width: width 500, spacing 10 and 3 columns give (500 - 20) / 3 =
        // 160. A column count of 0 divides by zero.
        var cellSizeX = (width - grid.spacing.x * (column -1)) / column;
        return cellSizeX;
    }
}
