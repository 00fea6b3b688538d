/*
 * Shows the dice roll and the tile wall graphic. diceAnimate plays the dice sounds, instantiates a
 * DiceAni prefab under PanelRoot, hands it the dice numbers and stores the caller's callback in
 * the static handler; it does not invoke that callback itself. The wall sprite is created on the
 * first ShowPaiQiang and after that only toggled active.
 */
using UnityEngine;
using Eldeto.Game.MaJiang.Base;
using DG.Tweening;
using System.Timers;
using RenbeRio.Helper;

public class DiceUtil
{
    public delegate void DiceEnd();
    /// <summary>
    /// Each diceAnimate call overwrites this field, so only the latest callback is kept.
    /// </summary>
    public static DiceEnd handler;
    private static GameObject pai_qiang;

    public static void diceAnimate(int[] diceNumbers, DiceEnd DiceEndHandler)
    {
        RenbeRio.Singleton<RenbeRio.Manager.AudioManager>.Instance.PlayXLCH("xl_8-0-0-0", RenbeRio.Manager.SoundType.EFFECT, false);
        ActionSoundUtil.playSound(ActionSoundUtil.AudioType.dice, GamingData.Banker);
        GameObject PanelRoot = GameObject.Find("PanelRoot");
        GameObject originCardsTemplate = (GameObject)Resources.Load("Prefabs/Game/DiceAni");
        // Each call creates a new dice object; nothing in this class destroys earlier ones.
        GameObject cardsTemplate = GameObject.Instantiate(originCardsTemplate) as GameObject;
        cardsTemplate.transform.parent = PanelRoot.transform;
        cardsTemplate.transform.localScale = originCardsTemplate.transform.localScale;
        cardsTemplate.transform.localPosition = originCardsTemplate.transform.localPosition;
        DiceAnimation diceAni = cardsTemplate.GetComponent<DiceAnimation>();
        diceAni.SetDiceNumbers(diceNumbers);
        handler = DiceEndHandler;
    }

    public static void HidePaiQiang()
    {
        if (pai_qiang != null)
        {
            pai_qiang.SetActive(false);
        }
    }

    public static void ShowPaiQiang()
    {
        if (pai_qiang == null)
        {
            GameObject PanelRoot = GameObject.Find("PanelRoot");
            GameObject pai_qiang_origin = (GameObject)Resources.Load("Prefabs/Game/GameBgSprite");
            pai_qiang = GameObject.Instantiate(pai_qiang_origin) as GameObject;
            pai_qiang.transform.parent = PanelRoot.transform;
            pai_qiang.transform.localScale = pai_qiang_origin.transform.localScale;
            pai_qiang.transform.localPosition = new Vector3(0, 0f, 0);
            UISprite uiSprite = pai_qiang.GetComponent<UISprite>();
            uiSprite.spriteName = "pai_qiang";
            // Sizes the widget to the native pixel size of the pai_qiang sprite set just above.
            uiSprite.MakePixelPerfect();
        }
        pai_qiang.SetActive(true);
    }
}
