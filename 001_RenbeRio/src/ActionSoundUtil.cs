/*
 * Builds voice-clip names from an action and the acting seat, then plays them through the audio
 * manager. playSound builds "xl_<type>-0-<sex>-0" and passes it to Setting.AuidoPlay, which adds a
 * voice suffix, except that dice plays one fixed clip. playSoundEffect plays "xl_11-0-0-<effect>"
 * directly.
 */
using RenbeRio.Manager;
using Eldeto.Game.MaJiang.Base;

public class ActionSoundUtil
{
    public enum AudioType
    {
        peng = 2,
        gang = 3,
        hu = 4,
        zimo = 5,
        dice = 8,
    };

    public enum AudioEffectType
    {
        peng = 1,
        gang = 2,
        hu = 3,
        zimo = 4,
        pig = 10,
    };

    public static void playSound(AudioType type, SitDirection DstTurn)
    {
        string name = "xl_" + ((int)type).ToString() + "-";

        // 播报的人永远是0
        name += (DstTurn == GamingData.CurrentIdx) ? "0-" : "0-";

        // The seat's Sex flag picks the third field; for example, peng for a seat with Sex true
        // gives "xl_2-0-1-0".
        name += GamingData.CardPlayers[(byte)DstTurn].Sex ? "1-" : "0-";
        name += "0";

        if (type == AudioType.dice)
        {
            AudioManager.Instance.PlayXLCH("xl_8-0-0-0", SoundType.EFFECT, false);
        }
        else
        {
            Setting.AuidoPlay(name);
        }
    }

    public static void playSoundEffect(AudioEffectType type)
    {
        string name = "xl_11-0-0-" + (int)type;
        AudioManager.Instance.PlayXLCH(name, SoundType.EFFECT, false);
    }
}
