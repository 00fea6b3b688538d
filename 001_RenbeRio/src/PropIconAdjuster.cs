/*
 * Sizes an icon Image to fit inside a limit box while keeping its aspect ratio, and uses native
 * size when the sprite already fits.
 */
using RenbeRio.Helper;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Image))]
public class PropIconAdjuster : MonoBehaviour
{
    private Image mImage;

    public Vector2 LimitVect = new Vector2(100, 100);

    void Awake()
    {
        mImage = GetComponent<Image>();
    }

    public void AdjustWithLimitParam(Vector2 limitVe)
    {
        // With no sprite the rect is left untouched.
        if (mImage.sprite == null)
            return;

        // Size in units is the sprite's pixel rect divided by the Image's pixelsPerUnit.
        float w = mImage.sprite.rect.width / mImage.pixelsPerUnit;
        float h = mImage.sprite.rect.height / mImage.pixelsPerUnit;
        if (w <= limitVe.x && h <= limitVe.y)
        {
            mImage.SetNativeSize();
            return;
        }

        // Divides by the larger side-to-limit ratio, e.g. a 200x100 icon with a 100x100 limit gives ratio 2 and
        // size 100x50.
        float ratio = w / limitVe.x;
        if (h / limitVe.y > ratio)
        {
            ratio = h / limitVe.y;
        }

        Vector2 vect = new Vector2(w / ratio, h / ratio);

        mImage.rectTransform.SetSize(vect);
    }

    /// <summary>
    /// Can also be run from the component's inspector context menu, using LimitVect as the box.
    /// </summary>
    [ContextMenu("Adjust")]
    public void Adjust()
    {
        AdjustWithLimitParam(LimitVect);
    }
}
