/*
 * A test scene that fills the tile UI with sample groups for four seats and then drives it with
 * timed actions. Start adds the live layout editor, takes the MJPUI singleton, registers a
 * do-nothing event handler, fills the seats, and then starts the timers. After 4 s one peng turns
 * into a concealed gang, and from 5 s on a random discard lands every 5 s.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Eldeto.Game.MaJiang.Base;

public class MJPUITest : MonoBehaviour
{
    /// <summary>
    /// The empty body means any UI events that reach this handler through the registration in Start
    /// are accepted and ignored.
    /// </summary>
    MJPUIEventHandle OpHandle = new MJPUIEventHandle(delegate(MJPUIEvent ev)
    {

    });

    static MJPUI UI;
    static TimerHandle _th;
    static MJPUIEventHandle _ev;

    void Start()
    {
        // Puts MJPUIConfHelper on its own object so layout values can be adjusted live while the
        // test runs.
        GameObject confObj = new GameObject("MJPUI_CONFIG");
        var confHelper = confObj.AddComponent<MJPUIConfHelper>();

        UI = MJPUI.Instance;
        MJPUIhelper.Regist(OpHandle);
        SetData();
        Fake();
    }

    public void SetData()
    {
        // For each seat j from 0 to 3 this adds three tiao-1 peng tiles, three tong-6 peng tiles,
        // four tiao-6 gang tiles, four hand tiles, one drawn tile and ten discards.
        for (int j = 0; j < 4; j++)
        {
            for (int i = 0; i < 3; i++)
            {
                MJPUIInfo info = new MJPUIInfo();
                info.type = MJPUIType.PENG;
                info.own = (SitDirection)(byte)j;
                info.from = (SitDirection)(byte)j;

                if (i == 0)
                {
                    // Only the first tile records a source seat, j % 4 + 1; seat 0 gives 1 and
                    // seat 3 gives 4.
                    info.from = (SitDirection)(byte)(j % 4 + 1);
                }

                info.value = new MaJiangPai(MaJiangPaiTypes.Tiao, MaJiangPaiValues.V1);

                UI.Add(info);
            }

            for (int i = 0; i < 3; i++)
            {
                MJPUIInfo info = new MJPUIInfo();
                info.type = MJPUIType.PENG;
                info.own = (SitDirection)(byte)j;
                info.from = (SitDirection)(byte)j;

                if (i == 2)
                {
                    // In this set the last tile, not the first, records the source seat.
                    info.from = (SitDirection)(byte)(j % 4 + 1);
                }

                info.value = new MaJiangPai(MaJiangPaiTypes.Tong, MaJiangPaiValues.V6);

                UI.Add(info);
            }

            for (int i = 0; i < 4; i++)
            {
                MJPUIInfo info = new MJPUIInfo();
                info.type = MJPUIType.GANG;
                info.own = (SitDirection)(byte)j;
                info.from = (SitDirection)(byte)j;

                info.value = new MaJiangPai(MaJiangPaiTypes.Tiao, MaJiangPaiValues.V6);

                if (i == 2)
                {
                    info.from = (SitDirection)(byte)(j % 4 + 1);
                }

                UI.Add(info);
            }

            for (int i = 0; i < 4; i++)
            {
                MJPUIInfo info = new MJPUIInfo();
                info.type = MJPUIType.SHOU;
                info.own = (SitDirection)(byte)j;
                info.value = new MaJiangPai(MaJiangPaiTypes.Back, MaJiangPaiValues.BACK);

                // Only seat 0 shows face values; the other seats show tile backs.
                if ((byte)j == 0)
                {
                    // Integer Random.Range leaves out its upper bound, so the type is 1 or 2 and
                    // the value is 1 to 8.
                    info.value = new MaJiangPai((MaJiangPaiTypes)(byte)UnityEngine.Random.Range(1, 3),
                        (MaJiangPaiValues)(byte)UnityEngine.Random.Range(1, 9));
                }

                UI.Add(info);
            }

            {
                MJPUIInfo info = new MJPUIInfo();
                info.type = MJPUIType.MO;
                info.own = (SitDirection)(byte)j;
                info.value = new MaJiangPai(MaJiangPaiTypes.Back, MaJiangPaiValues.BACK);

                if ((byte)j == 0)
                {
                    info.value = new MaJiangPai(MaJiangPaiTypes.Tiao, MaJiangPaiValues.V1);
                }

                UI.Add(info);
            }
			
            for (int i = 0; i < 10; i ++)
            {
                MJPUIInfo info = new MJPUIInfo();
                info.type = MJPUIType.DA;
                info.own = (SitDirection)(byte)j;
                info.value = new MaJiangPai((MaJiangPaiTypes)(byte)UnityEngine.Random.Range(1, 3),
                    (MaJiangPaiValues)(byte)UnityEngine.Random.Range(1, 9));
                UI.Add(info);
            }
        }
    }

    public void Fake()
    {
        BuGang();
        DaPai();
    }

    public void Gray()
    {
        MJPUIhelper.Gray(new List<MaJiangPai>()
        {
            new MaJiangPai(MaJiangPaiTypes.Wan, MaJiangPaiValues.V1)
        });
    }

    public void BuGang()
    {
        Timer.Wait(4f, ()=> 
        {
            MaJiangPai peng = new MaJiangPai(MaJiangPaiTypes.Tiao, MaJiangPaiValues.V1);
            // Uses the same tiao 1 as the first peng set built in SetData, with TurnSite(0) as the
            // owner and TurnSite(3) as the source.
            MJPUIhelper.Gang(MJPUI.TurnSite((Orientation)0), MJPUI.TurnSite((Orientation)3), peng, PengGangType.anGang);
        });
    }

    public void DaPai()
    {
        // The callback calls DaPai again, so a new random discard for TurnSite(1) is scheduled 5 s
        // after each one, with nothing here that ends the chain.
        Timer.Wait(5f, ()=> 
        {
            MaJiangPai da = new MaJiangPai((MaJiangPaiTypes)(byte)UnityEngine.Random.Range(1, 3),
                (MaJiangPaiValues)(byte)UnityEngine.Random.Range(1, 9));
            MJPUIhelper.Da(MJPUI.TurnSite((Orientation)1), da, null);
            DaPai();
        });
    }
}
