/*
 * Places the mahjong table's containers inside an NGUI panel: for each of four seats a seat panel,
 * a hand row (SHOU), a meld row (PG) and a discard area under CENTER. Start looks these up by
 * child path into a dictionary keyed "Panel_<seat>" or "<seat>_<type>". Init then sets fixed
 * positions and records them as rest positions, and Adaption pushes seat panels and meld rows
 * outward by an offset taken from the screen's aspect ratio. UpdatePanel recentres each hand from
 * its rest position, GetParent gives tile code the container a tile belongs in, and Clear empties
 * the table and redoes the layout.
 */
using Eldeto.Game.MaJiang.Base;
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 增加或更新麻将桌上的牌面UI数据=render渲染结束后执行
/// </summary>
public class MJPUIPanel : MonoBehaviour
{
    /// <summary>
    /// 实例化唯一的牌面对象
    /// </summary>
    public static MJPUIPanel Instance;

    /// <summary>
    /// ngui当前的麻将桌UI牌面的panel
    /// </summary>
    [NonSerialized]
    public UIPanel panel;

    /// <summary>
    /// 包含麻将对应牌桌的数据
    /// </summary>
    private Dictionary<string, GameObject> mObject = new Dictionary<string, GameObject>();

    /// <summary>
    /// 包含麻将对应牌桌的数据
    /// </summary>
    private Dictionary<string, Vector3> mPosition = new Dictionary<string, Vector3>();

    /// <summary>
    /// 麻将位置根据屏幕调整的x/y的偏移
    /// </summary>
    private Vector2 mOffset = Vector2.zero;

    /// <summary>
    /// 初始执行
    /// </summary>
    void Start()
    {
        // Instance is only set here, so other code cannot use it before Start runs.
        Instance = this;
        panel = GetComponent<UIPanel>();
        for (int i = 0; i < 4; i++)
        {
            // Seats 0 to 3 are cast to Orientation; child names are the upper-cased seat name.
            Orientation site = (Orientation)(byte)i;
            // 初始化麻将牌对象
            mObject["Panel_" + site] = transform.Find(site.ToString().ToUpper()).gameObject;
            mObject[site + "_" + MJPUIType.SHOU] = transform.Find(site.ToString().ToUpper() + "/SHOU").gameObject;
            mObject[site + "_" + MJPUIType.PENG] = transform.Find(site.ToString().ToUpper() + "/PG").gameObject;
            // Discard areas sit under CENTER rather than under the seat's own panel.
            mObject[site + "_" + MJPUIType.DA] = transform.Find("CENTER/" + site.ToString().ToUpper()).gameObject;
        }
        Init();
        Adaption();

    }


    /// <summary>
    /// 初始化麻将牌面坐标
    /// </summary>
    private void Init()
    {
        // Fixed positions in the 1366x768 reference layout that Adaption scales from.
        mObject["Panel_" + Orientation.Self].transform.localPosition = new Vector3(-35, -295, -5);
        mObject["Panel_" + Orientation.Against].transform.localPosition = new Vector3(140, 330, 0);
        mObject["Panel_" + Orientation.Left].transform.localPosition = new Vector3(-495, 30, 0);
        mObject["Panel_" + Orientation.Right].transform.localPosition = new Vector3(495, 13, 0);

        mObject[Orientation.Self + "_" + MJPUIType.DA].transform.localPosition = new Vector3(-159, -140, -1) + new Vector3(-1, 0, 0);
        mObject[Orientation.Against + "_" + MJPUIType.DA].transform.localPosition = new Vector3(159, 170, -1) + new Vector3(1, 0, 0);
        mObject[Orientation.Left + "_" + MJPUIType.DA].transform.localPosition = new Vector3(-250, 165, 0) + new Vector3(-10, 0, 0);
        mObject[Orientation.Right + "_" + MJPUIType.DA].transform.localPosition = new Vector3(250, -145, -6) + new Vector3(10, 0, 0);

        mObject[Orientation.Self + "_" + MJPUIType.PENG].transform.localPosition = new Vector3(-470, -15, 0);
        mObject[Orientation.Against + "_" + MJPUIType.PENG].transform.localPosition = new Vector3(240, 0, 0);
        mObject[Orientation.Left + "_" + MJPUIType.PENG].transform.localPosition = new Vector3(-1, 266, 0);
        mObject[Orientation.Right + "_" + MJPUIType.PENG].transform.localPosition = new Vector3(1, -215, 0);

        mObject[Orientation.Self + "_" + MJPUIType.SHOU].transform.localPosition = new Vector3(45, -5, 0);
        mObject[Orientation.Against + "_" + MJPUIType.SHOU].transform.localPosition = new Vector3(-55, 0, 0) + new Vector3(30, 0, 0); ;
        mObject[Orientation.Left + "_" + MJPUIType.SHOU].transform.localPosition = new Vector3(-9, 15, 0);
        mObject[Orientation.Right + "_" + MJPUIType.SHOU].transform.localPosition = new Vector3(9, 10, 0);

        //iphoneX
        if (GamingData.isIphoneX)
        {
            // On iPhone X the side hands move 40 toward the centre.
            mObject[Orientation.Left + "_" + MJPUIType.SHOU].transform.localPosition += new Vector3(40, 0, 0);
            mObject[Orientation.Right + "_" + MJPUIType.SHOU].transform.localPosition += new Vector3(-40, 0, 0);
        }

        // Rest positions are taken after placement but before Adaption. UpdatePanel restores hand
        // rows from them, and hand rows are not shifted by Adaption.
        for (int i = 0; i < 4; i++)
        {
            Orientation site = (Orientation)(byte)i;
            mPosition["Panel_" + site] = mObject["Panel_" + site].transform.localPosition;
            mPosition[site + "_" + MJPUIType.SHOU] = mObject[site + "_" + MJPUIType.SHOU].transform.localPosition;
            mPosition[site + "_" + MJPUIType.PENG] = mObject[site + "_" + MJPUIType.PENG].transform.localPosition;
            mPosition[site + "_" + MJPUIType.DA] = mObject[site + "_" + MJPUIType.DA].transform.localPosition;
        }
    }

    /// <summary>
    /// 更新麻将牌面坐标
    /// </summary>
    private void Adaption()
    {
        // The shorter side is used as width and the longer as height, so orientation does not
        // change the result.
        float width = Mathf.Min(Screen.width, Screen.height);
        float height = Mathf.Max(Screen.width, Screen.height);
        // Screen ratio against the 768x1366 reference; above 1 the screen is wider than the
        // reference.
        var scale = width / 768f * 1366 / height;
        var dissentscale = 768f;
        if (scale > 1)
            dissentscale = dissentscale * scale;

        // At 1080x2340, scale is 0.82, so 768 stays; changeW = 768*2340/1080 - 1366 = 298, changeH
        // = 0, and the offset is (149, 0). At 1536x2048, scale is 1.334, so (int)1024.5 = 1024;
        // changeW is about -0.67, changeH = 256, and the offset is about (-0.33, 128).
        float changeW = (int)dissentscale * height / width - 1366;
        float changeH = (int)dissentscale - 768;
        mOffset = new Vector2(changeW, changeH) / 2;
        // Self moves down and Against up by offset.y; Left and Right move outward by offset.x.
        mObject["Panel_" + Orientation.Self].transform.localPosition -= new Vector3(0, mOffset.y, 0);
        mObject["Panel_" + Orientation.Against].transform.localPosition += new Vector3(0, mOffset.y, 0);
        mObject["Panel_" + Orientation.Left].transform.localPosition -= new Vector3(mOffset.x, 0, 0);
        mObject["Panel_" + Orientation.Right].transform.localPosition += new Vector3(mOffset.x, 0, 0);

        // Meld rows shift as well: Self left, Against right, Left up and Right down.
        mObject[Orientation.Self + "_" + MJPUIType.PENG].transform.localPosition -= new Vector3(mOffset.x, 0, 0);
        mObject[Orientation.Against + "_" + MJPUIType.PENG].transform.localPosition += new Vector3(mOffset.x, 0, 0);
        mObject[Orientation.Left + "_" + MJPUIType.PENG].transform.localPosition += new Vector3(0, mOffset.y, 0);
        mObject[Orientation.Right + "_" + MJPUIType.PENG].transform.localPosition -= new Vector3(0, mOffset.y, 0);
    }

    /// <summary>
    /// 动态更新panel
    /// </summary>
    public void UpdatePanel(bool isEnd = false)
    {
        // Data is fetched by SitDirection and drawn at the Orientation that TurnSite maps it to.
        for (int i = 0; i < 4; i++)
        {
            SitDirection site = (SitDirection)(byte)i;
            Orientation cur = MJPUI.TurnSite(site);
            List<MJPUIInfo> shou = MJPUI.Instance.Data.Get(site, MJPUIType.SHOU);
            List<MJPUIInfo> peng = MJPUI.Instance.Data.Get(site, MJPUIType.PENG);
            // Each call starts from the rest position, so the shifts below never build up across
            // calls.
            mObject[cur + "_" + MJPUIType.SHOU].transform.localPosition = mPosition[cur + "_" + MJPUIType.SHOU];
            switch (cur)
            {
                case Orientation.Self:
                    // Shifts right by half the last meld tile's x plus 60, then left by half the
                    // last hand tile's x. With rest x 45, last meld x 300 and last hand x 600: 45
                    // + 210 - 300 = -45.
                    if (peng.Count > 0) mObject[cur + "_" + MJPUIType.SHOU].transform.localPosition += new Vector3(peng[peng.Count - 1].postion.x / 2 + 60, 0, 0);
                    if (shou.Count > 0) mObject[cur + "_" + MJPUIType.SHOU].transform.localPosition -= new Vector3(shou[shou.Count - 1].postion.x / 2, 0, 0);
                    break;
                case Orientation.Against:
                    if (peng.Count > 0) mObject[cur + "_" + MJPUIType.SHOU].transform.localPosition += new Vector3(peng[peng.Count - 1].postion.x / 2 - 30, 0, 0);
                    if (shou.Count > 0) mObject[cur + "_" + MJPUIType.SHOU].transform.localPosition -= new Vector3(shou[shou.Count - 1].postion.x / 2, 0, 0);
                    break;
                case Orientation.Left:
                    // Side hands are recentred along y instead, with -35 and +35 as the
                    // side-specific adjustments.
                    if (peng.Count > 0) mObject[cur + "_" + MJPUIType.SHOU].transform.localPosition += new Vector3(0, peng[peng.Count - 1].postion.y / 2 - 35, 0);
                    if (shou.Count > 0) mObject[cur + "_" + MJPUIType.SHOU].transform.localPosition -= new Vector3(0, shou[shou.Count - 1].postion.y / 2, 0);
                    // An exact x of -1 moves the row 8 left; at round end, an x of exactly -9
                    // moves it 8 right.
                    if (mObject[cur + "_" + MJPUIType.SHOU].transform.localPosition.x == -1) mObject[cur + "_" + MJPUIType.SHOU].transform.localPosition += new Vector3(-8, 0, 0);
                    if (isEnd) if (mObject[cur + "_" + MJPUIType.SHOU].transform.localPosition.x == -9) mObject[cur + "_" + MJPUIType.SHOU].transform.localPosition += new Vector3(8, 0, 0);
                    break;
                case Orientation.Right:
                    if (peng.Count > 0) mObject[cur + "_" + MJPUIType.SHOU].transform.localPosition += new Vector3(0, peng[peng.Count - 1].postion.y / 2 + 35, 0);
                    if (shou.Count > 0) mObject[cur + "_" + MJPUIType.SHOU].transform.localPosition -= new Vector3(0, shou[shou.Count - 1].postion.y / 2, 0);
                    // Mirror of the Left case: an exact x of 1 moves 8 right, and at round end an
                    // x of 9 moves 8 left.
                    if (mObject[cur + "_" + MJPUIType.SHOU].transform.localPosition.x == 1) mObject[cur + "_" + MJPUIType.SHOU].transform.localPosition += new Vector3(8, 0, 0);
                    if (isEnd) if (mObject[cur + "_" + MJPUIType.SHOU].transform.localPosition.x == 9) mObject[cur + "_" + MJPUIType.SHOU].transform.localPosition += new Vector3(-8, 0, 0);
                    break;
            }
        }
    }

    /// <summary>
    /// 获取放置麻将牌的对象
    /// </summary>
    /// <param name="mj"></param>
    /// <returns></returns>
    public Transform GetParent(MJPUIInfo mj)
    {
        // Starts from the hand row; PENG and GANG share the meld row, MO goes in the hand row, DA
        // in the discard area, and any other type stays in the hand row.
        var site = MJPUI.TurnSite(mj.own);
        Transform trans = Instance.mObject[site + "_" + MJPUIType.SHOU].transform;
        switch (mj.type)
        {
            case MJPUIType.PENG:
            case MJPUIType.GANG:
                trans = Instance.mObject[site + "_" + MJPUIType.PENG].transform;
                break;
            case MJPUIType.MO:
                trans = Instance.mObject[site + "_" + MJPUIType.SHOU].transform;
                break;
            case MJPUIType.DA:
                trans = Instance.mObject[site + "_" + MJPUIType.DA].transform;
                break;
        }
        return trans;
    }

    /// <summary>
    /// 获取自已的手牌麻将牌对象
    /// </summary>
    /// <returns></returns>
    public Transform GetSelfShouParent()
    {
        // MJPUIOp's TouchToVector converts touches into this container's space.
        var pos = Instance.mObject[Orientation.Self + "_" + MJPUIType.SHOU].transform;
        return pos;
    }

    /// <summary>
    /// 返回对应的麻将牌对象
    /// </summary>
    /// <param name="site"></param>
    /// <param name="type"></param>
    /// <param name="postion"></param>
    /// <returns></returns>
    public GameObject SetPanel(Orientation site, MJPUIType type, Vector3 postion)
    {
        // Keys are "<seat>_<type>", so seat panels are not reachable here; an unknown key moves
        // nothing and returns null.
        string key = site + "_" + type;
        if (mObject.ContainsKey(key))
        {
            mObject[key].transform.localPosition = postion;
            return mObject[key];
        }
        return null;
    }

    /// <summary>
    /// 清理牌桌
    /// </summary>
    public void Clear()
    {
        for (int i = 0; i < 4; i++)
        {
            Orientation site = (Orientation)(byte)i;
            // Every tile child of each hand, meld and discard container is destroyed.
            foreach (Transform p in mObject[site + "_" + MJPUIType.SHOU].transform)
                GameObject.Destroy(p.gameObject);
            foreach (Transform p in mObject[site + "_" + MJPUIType.PENG].transform)
                GameObject.Destroy(p.gameObject);
            foreach (Transform p in mObject[site + "_" + MJPUIType.DA].transform)
                GameObject.Destroy(p.gameObject);
        }
        // Init runs before Adaption so its offsets start from fixed values instead of stacking on
        // each Clear; Init also rewrites the rest positions.
        Init();
        Adaption();
    }
}
