/*
 * Enlarges a UI element once so it also covers the margin beside the adapted area, using offsets
 * that SetCanvasBounds has already published. BG uses the rect in canvas units, while Button and
 * Left use the rect in screen pixels.
 */
using UnityEngine;
using RenbeRio;

/// <summary>
/// 挂在需要铺满屏幕的对象拉伸上面
/// </summary>
class SetFullScreen : MonoBehaviour 
{
	public enum AdaptType
	{
		BG,
		Button,
		Left,
	}

	public AdaptType Adaption;

	private bool mInited;

	public void ReInit()
	{
		// Runs Start directly; once mInited is set, this returns without changing anything.
		Start();
	}

	void Start () 
	{
		if(mInited)
			return;

        RectTransform rectTrans = GetComponent<RectTransform>();
        if (Adaption == AdaptType.BG)
        { 
            if(rectTrans.anchorMin == Vector2.zero && rectTrans.anchorMax == Vector2.one)
            {    
               	// Fully stretched elements grow through their offsets. With an AdaptedSafeRect.x
               	// of 30, the left and right edges each move 30 outward, and the bottom edge drops
               	// by y.
               	rectTrans.offsetMin = new Vector2(rectTrans.offsetMin.x - SetCanvasBounds.AdaptedSafeRect.x, rectTrans.offsetMin.y - SetCanvasBounds.AdaptedSafeRect.y);
                rectTrans.offsetMax = new Vector2(rectTrans.offsetMax.x + SetCanvasBounds.AdaptedSafeRect.x, rectTrans.offsetMax.y);
            }
            else
            {
                // Anchored elements widen through sizeDelta by twice x, one share for each side.
                rectTrans.sizeDelta = new Vector2(rectTrans.sizeDelta.x + SetCanvasBounds.AdaptedSafeRect.x * 2, rectTrans.sizeDelta.y);
            }
			DebugLog.Log("SetFullScreen Start:{0}",gameObject.name);
        
        }
        else if (Adaption == AdaptType.Button)
        {
            rectTrans.sizeDelta = new Vector2(rectTrans.sizeDelta.x + SetCanvasBounds.SafeRect.x * 2, rectTrans.sizeDelta.y);
        }
        else if(Adaption == AdaptType.Left)
        {

            if(rectTrans.anchorMin == Vector2.zero && rectTrans.anchorMax == Vector2.one)
            {    
               	// Only the left edge extends, by one margin.
               	rectTrans.offsetMin = new Vector2(rectTrans.offsetMin.x - SetCanvasBounds.SafeRect.x, rectTrans.offsetMin.y);
            }
            else
            {
                rectTrans.sizeDelta = new Vector2(rectTrans.sizeDelta.x + SetCanvasBounds.SafeRect.x, rectTrans.sizeDelta.y);
            }
           
        }

		// Keeps the margins from being added a second time.
		mInited = true;

    }
}
