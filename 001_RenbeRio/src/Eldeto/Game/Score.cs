/*
 * Builds a floating score popup from a short string of prefix, sign and digit characters.
 * ShowScore loads the score prefab under the tip panel and attaches a Score component. FillScore
 * then lays out one atlas sprite per character, and ShowScore places the popup by the seat's
 * orientation and tweens it up by trans_dis1. About 0.8 seconds later, Update fades every sprite
 * each frame and, once, starts a second rise of trans_dis2 plus HideScore, which destroys the
 * popup. ShowAllScores feeds a seat-keyed table through ShowScore.
 */
using System.Collections;
using System.Collections.Generic;
using Eldeto.Game.MaJiang.Base;
using UnityEngine;

namespace Eldeto.Game
{
public class Score : MonoBehaviour
{

    /// <summary>
    /// Gates all of Update; set in Awake and cleared by HideScore just before the object is
    /// destroyed.
    /// </summary>
    private bool start;
    /// <summary>
    /// Makes the second tween and HideScore start only once: Awake sets it, and the first Update
    /// past 0.8 seconds clears it.
    /// </summary>
    private bool transSecBegin = false;
    private const float trans_dis1 = 30F;//第一次位移距离
    private const float trans_dis2 = 120F;//第二次位移距离
    private float durationTime = 0;

    /// <summary>
    /// One entry per character of the string given to FillScore. Update iterates it, so FillScore
    /// must run before the first Update, as ShowScore does in the same frame as AddComponent.
    /// </summary>
    private UISprite[] numberSprites;
    private float deltaPos = 0;
    // Use this for initialization
    void Awake()
    {
        start = true;
        transSecBegin = true;
    }

    // Update is called once per frame
    void Update()
    {
        if (start)
        {
            this.durationTime += Time.deltaTime;
            // The fade is per frame, not per second: each frame takes 0.02 off alpha, so 50 frames
            // remove a full 1.0 and the speed follows the frame rate.
            if (durationTime > 0.8f)
            {
                foreach (UISprite ts in numberSprites)
                {
                    if (ts != null)
                    {
                        ts.alpha -= 0.02F;
                        ts.MakePixelPerfect();
                    }
                }
            }
            if (durationTime > 0.8f && transSecBegin)
            {
                transSecBegin = false;
                // The second rise covers 120 units in 0.8 seconds; HideScore waits twice that, so
                // the popup is destroyed about 2.4 seconds after Awake.
                float time = 0.8f;
                transformPos(this.gameObject, trans_dis2, time, 0f);
                StartCoroutine(HideScore(time));
            }
        }
    }

    public static Score ShowScore(string score, SitDirection direct)
    {
        GameObject obj = Resources.Load("Prefabs/score") as GameObject;
        GameObject objtem = Instantiate(obj) as GameObject;
        Orientation orientation = GamingData.translateTheDir(direct);
        objtem.transform.parent = GameRootPanel.Instance.PanelTip;
        objtem.transform.localScale = obj.transform.localScale;
        Score scoreObj = objtem.AddComponent<Score>();
        float[] sInfo = scoreObj.FillScore(score);
 
        int halfWidth = (int)sInfo[0] / 2;
        int halfheight = (int)sInfo[1] / 2;
        int charHalfWidth = 427;
        int charHalfHeight = 240;
        float pigWidth = halfWidth;
        // Worked example for Right with a width of 200 and a height of 60: halfWidth and pigWidth
        // are 100, so x = 427 - 100 - 20 - 100 = 207 and y = -60.
        switch (orientation)
        {
            case Orientation.Right:
                objtem.transform.localPosition = new Vector3(charHalfWidth - halfWidth - 20 - pigWidth, -halfheight * 2, -200f); 
                break;
            case Orientation.Left:
                objtem.transform.localPosition = new Vector3(-(charHalfWidth - halfWidth - 20) - pigWidth, -halfheight * 2, -200f); 
                // On the Left seat a string starting with 'p' is pushed right by 40 units. One
                // starting with 'j' moves 40 when a '+' follows and 60 otherwise.
                if (score[0].Equals('p'))
                {
                    objtem.transform.localPosition += new Vector3(40f, 0, 0);
                }
                else if(score[0].Equals('j'))
                {
                    objtem.transform.localPosition += new Vector3(score[1].Equals('+') ?40f:60f , 0, 0);
                }
                break;
            case Orientation.Against:
                // Against starts trans_dis2 below its y, and Self mirrors that y below the centre;
                // both use x = -halfWidth/2.
                objtem.transform.localPosition = new Vector3(-halfWidth / 2, charHalfHeight - halfheight * 2 - trans_dis2, -200f);
                break;

            case Orientation.Self:
                objtem.transform.localPosition = new Vector3(-halfWidth / 2, -(charHalfHeight - halfheight * 2), -200f);
                break;
        }

        transformPos(objtem, trans_dis1, 0.6f, 0f);
        return scoreObj;
    }

    /// <summary>
    /// Tweens scoreObj from its current local position to the same x and z with y raised by dis; a
    /// null object is ignored.
    /// </summary>
    public static void transformPos(GameObject scoreObj, float dis, float duration, float delay)
    {
        if (scoreObj == null)
        {
            return;
        }
        float xPos = scoreObj.transform.localPosition.x;
        float yPos = scoreObj.transform.localPosition.y + dis;
        float zPos = scoreObj.transform.localPosition.z;
        TweenPosition tweenComp = UITweener.Begin<TweenPosition>(scoreObj, duration);
        tweenComp.from = scoreObj.transform.localPosition;
        tweenComp.to = new Vector3(xPos, yPos, zPos);
        tweenComp.delay = delay;

    }

    /// <summary>
    /// The string may start with 'p' or 'j' (sprite piao_pig, or piao_jiao/piao_no_jiao depending
    /// on a following '+'), then '+' or '-' (add or reduce), then characters drawn by their own
    /// sprite name, with ".1" appended unless the sign was '+'. So "+12" gives add, 1, 2 and "12"
    /// gives 1.1, 2.1. An empty string fails at numbers[0].
    /// </summary>
    public float[] FillScore(string numbers)
    {
        float[] maxSize=new float[2];
        float baseLength = 50f;
        float vertPos = 0;
        UIAtlas atlas = Resources.Load("Atlases/Game/GuideTip", typeof(UIAtlas)) as UIAtlas;
        this.numberSprites = new UISprite[numbers.Length];

        GameObject tempObj=null;
        string tempStr = string.Empty;
        int baseIndex = 0;

        if (numbers[baseIndex].Equals('p')||numbers[baseIndex].Equals('j'))
        {
            if (numbers[baseIndex].Equals('j'))
            {
                tempStr = numbers[baseIndex + 1].Equals('+') ? "piao_jiao" : "piao_no_jiao";
            }
            else
            {
                tempStr = "piao_pig";
            }
            tempObj = CreateNumObj(this.transform, atlas, tempStr, ref vertPos);
            tempObj.name = baseIndex.ToString();
            this.numberSprites[baseIndex] = tempObj.GetComponent<UISprite>();
            // After the prefix the gap is half its width plus trans_dis1 plus baseLength, 80 units
            // past its centre-edge, with 15 more for piao_no_jiao.
            vertPos += tempObj.transform.localScale.x / 2f + trans_dis1 + baseLength;
            if (tempStr == "piao_no_jiao")
            {
                vertPos += 15;
            }
            baseIndex++;
        }

        bool addFlag = false;
        tempStr = string.Empty;
        // For a "j+" string the 'j' was consumed above, so the '+' at index 1 also gets its own
        // add sprite.
        if (numbers[baseIndex].Equals('+'))
        {
            tempStr = "add";
            addFlag = true;
        }
        else if (numbers[baseIndex].Equals('-'))
        {
            tempStr = "reduce";
        }
        if (!string.IsNullOrEmpty(tempStr))
        {
            tempObj = CreateNumObj(this.transform, atlas, tempStr, ref vertPos);
            tempObj.name = baseIndex.ToString();
            this.numberSprites[baseIndex] = tempObj.GetComponent<UISprite>();
            vertPos += tempObj.transform.localScale.x / 2f + baseLength;
            baseIndex++;
        }
        
        for (int i = baseIndex; i < numbers.Length; i++)
        {
            tempStr = numbers[i].ToString();
            if (!addFlag)
                tempStr += ".1";
            tempObj = CreateNumObj(this.transform, atlas, tempStr, ref vertPos);
            this.numberSprites[i] = tempObj.GetComponent<UISprite>();
            tempObj.name = baseIndex.ToString();
            vertPos += tempObj.transform.localScale.x / 2f + baseLength;
        }

        // Child 0 is the background already in the prefab, as created sprites are appended after
        // it. Width spans from its centre to the last sprite's centre plus half of both widths;
        // height is the background's.
        GameObject tempBg = this.transform.GetChild(0).gameObject;
        maxSize[0] = tempObj.transform.localPosition.x - tempBg.transform.localPosition.x
            + (tempObj.transform.localScale.x + tempBg.transform.localScale.x)/2;
        maxSize[1] = tempBg.transform.localScale.y;

        return maxSize;
    }

    /// <summary>
    /// Centres a pixel-perfect sprite at leftPos plus half its width, except at leftPos 0, where it
    /// is centred on 0. Example: a 40-wide sprite at 0 leaves leftPos at 70 after the caller adds
    /// 20 + 50; a following 30-wide sprite lands at 85.
    /// </summary>
    private GameObject CreateNumObj(Transform parent, UIAtlas atlas, string spriteName, ref float leftPos)
    {
        GameObject obj = new GameObject();
        UISprite sprite = obj.AddComponent<UISprite>();
        sprite.atlas = atlas;
        sprite.spriteName = spriteName;
        sprite.transform.parent = parent;
        sprite.transform.localScale = Vector3.one;
        sprite.MakePixelPerfect();
        if (leftPos > 0)
        {
            leftPos += sprite.transform.localScale.x / 2f;
        }

        sprite.transform.localPosition = new Vector3(leftPos, 0, 0);
        return obj;
    }


    /// <summary>
    /// Two consecutive waits of duration, then Update stops and the popup is destroyed.
    /// </summary>
    IEnumerator HideScore(float duration)
    {
        yield return new WaitForSeconds(duration);
        yield return new WaitForSeconds(duration);
        start = false;
        Destroy(this.gameObject);
    }

    /// <summary>
    /// Values must be strings keyed by SitDirection; seats are shown in the fixed order North,
    /// East, West, South, absent keys are skipped, and a null table does nothing.
    /// </summary>
    public static void ShowAllScores(Hashtable tableScore)
    {
        if (tableScore == null)
        {
            return;
        }
        IDictionaryEnumerator ide = tableScore.GetEnumerator();
        while (ide.MoveNext())
        {

        }
        if (tableScore.ContainsKey(SitDirection.North))
        {
            ShowScore((string)tableScore[SitDirection.North], SitDirection.North);
        }
        if (tableScore.ContainsKey(SitDirection.East))
        {
            ShowScore((string)tableScore[SitDirection.East], SitDirection.East);
        }
        if (tableScore.ContainsKey(SitDirection.West))
        {
            ShowScore((string)tableScore[SitDirection.West], SitDirection.West);
        }
        if (tableScore.ContainsKey(SitDirection.South))
        {
            ShowScore((string)tableScore[SitDirection.South], SitDirection.South);
        }
    }
}
}
