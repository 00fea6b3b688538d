/*
 * Show plays a voice clip for a tile, named from the seat's orientation, the player's Sex and the
 * tile, then a fixed effect sound. A PopPai component destroys its own object 3 seconds after its
 * first Update.
 */
using RenbeRio;
using RenbeRio.Manager;
using Eldeto.Game.MaJiang.Base;
using UnityEngine;

public class PopPai : MonoBehaviour
{

    private float time;

    // Update is called once per frame
    private void Update()
    {
        this.time += Time.deltaTime;
        if (time >= 3)
        {
            Destroy(this.gameObject);
        }
    }

    public static void Show(SitDirection direction, MaJiangPai pai)
    {
        Orientation orientation = GamingData.translateTheDir(direction);

        string sound = "xl_0-";
        sound += (orientation == Orientation.Right) ? "0-":"0-" ;
        sound += GamingData.CardPlayers[(int) direction].Sex?"1-":"0-";

        // Suit offset starting at -1: Tiao adds 10 and Tong 20, so value 3 gives 12 for Tiao, 22
        // for Tong and 2 for any other suit.
        int value = -1;
        switch (pai.MjType)
        {
            case MaJiangPaiTypes.Tiao:
                value += 10;
                break;
            case MaJiangPaiTypes.Tong:
                value += 20;
                break;
            default:
                break;
        }
        sound+=(int) pai.MjValue + value;
        Setting.AuidoPlay(sound);
        AudioManager.Instance.PlayXLCH("xl_11-0-0-5", SoundType.EFFECT, false);
    }
}
