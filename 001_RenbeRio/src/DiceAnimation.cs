/*
 * Plays a dice roll and then shows the rolled numbers. Update waits for the sprite animation to
 * stop, then DoDiceAction runs once, showing the numbers for three seconds before calling the
 * DiceUtil handler and destroying itself. The clock is hidden from Awake until the end.
 */
using Eldeto.Common;
using System.Collections;
using UnityEngine;

public class DiceAnimation : MonoBehaviour
{
    public UISpriteAnimation SpriteAni;
    public GameObject NumberObj;
    public UISprite[] NumSprites = new UISprite[2];

    private bool m_IsAniFinish = false;
    private int[] m_DiceNumbers;

    public float NumObj_X;
    public float NumObj_Y;

    private void Awake()
    {
        NumberObj.transform.localPosition = new Vector3(NumObj_X, NumObj_Y, 1000);

        if (Clock.Instance != null)
        {
            Clock.Instance.SetDisplay(false);
        }
    }

    private void Start()
    {

    }

    private void Update()
    {
        // m_IsAniFinish keeps the coroutine from starting more than once.
        if (m_IsAniFinish == false && SpriteAni != null && SpriteAni.isPlaying == false)
        {
            m_IsAniFinish = true;
            StartCoroutine(DoDiceAction());
        }
    }

    private IEnumerator DoDiceAction()
    {
        // SetDiceNumbers(int[]) must have been called by now, with one value per sprite, or this
        // throws.
        SetDiceNumbers();

        // Waits a frame after setting sprite names before moving the number object forward from z
        // 1000 to 0.
        yield return null;

        NumberObj.transform.localPosition = new Vector3(NumObj_X, NumObj_Y, 0);

        Destroy(this.SpriteAni.gameObject);
        SpriteAni = null;

        yield return new WaitForSeconds(3f);

        DiceUtil.HidePaiQiang();

        if (DiceUtil.handler != null)
        {
            DiceUtil.handler();
        }

        if (Clock.Instance != null)
        {
            Clock.Instance.SetDisplay(true);
        }
        Destroy(this.gameObject);
    }

    private void SetDiceNumbers()
    {
        if (NumSprites.Length != m_DiceNumbers.Length)
        {
            throw new System.Exception("NumSprites.Length != DiceNumbers.Length");
        }
        for (int i = 0; i < NumSprites.Length; i++)
        {
            // A value of 5 picks the sprite "num_5".
            NumSprites[i].spriteName = "num_" + m_DiceNumbers[i].ToString();
        }
    }

    public void SetDiceNumbers(int[] numbers)
    {
        m_DiceNumbers = numbers;
    }
}
