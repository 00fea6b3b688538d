using RenbeRio;
using RenbeRio.Modules;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Sets up a screen's background and logo. Start picks a logo sprite from the channel flags on
/// PermanentModel, then applies or clears the blur material on BG according to the Blur flag.
/// </summary>
class UIBG : MonoBehaviour
{
    public Image BG;

    public GameObject Splash;
    public GameObject CommonBG;
    public GameObject LandBG;

    public Material BlurMaterial;

    public Image JavLogo;

    public GameObject SplashLogo;

    void Start()
    {
        // The first flag takes precedence; the second is checked only when the first is false. If
        // the sprite fails to load, the current logo stays.
        if (PermanentModel.IsReviewVersionChannel)
        {
            if (JavLogo != null)
            {
                var sprite = Singleton<ResourceManager>.Instance.LoadSprite("LOGO_version");
                if (sprite != null)
                {
                    JavLogo.sprite = sprite;
                    // Resizes the logo to the pixel size of the new sprite.
                    JavLogo.SetNativeSize();
                }
            }
        }
        else
        {
            if (PermanentModel.IsReviewRecordChannel)
            {
                if (JavLogo != null)
                {
                    var sprite = Singleton<ResourceManager>.Instance.LoadSprite("LOGO_record");
                    if (sprite != null)
                    {
                        JavLogo.sprite = sprite;
                        JavLogo.SetNativeSize();
                    }
                }
            }



        }


        SetBlur();
    }

    private bool mBlur;

    public bool Blur
    {
        get { return mBlur; }
        // Setting the flag does not touch the material; SetBlur, called from Start, applies it.
        set { mBlur = value; }
    }




    [ContextMenu("Blur")]
    public void ShowBlur()
    {
        Blur = true;
    }

    [ContextMenu("Hide Blur")]
    public void HideBlur()
    {
        Blur = false;
    }

    private void SetBlur()
    {
        if (BG == null)
            return;

        if (mBlur)
        {
            // Reassigns only when a blur material exists and differs from the current one.
            if (BlurMaterial != null && BG.material != BlurMaterial)
            {
                BG.material = BlurMaterial;
            }
        }
        else
        {
            // Null makes the Image use its default UI material.
            BG.material = null;
        }
    }
}
