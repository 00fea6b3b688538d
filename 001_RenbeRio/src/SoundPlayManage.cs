/*
 * Static helpers that build an audio clip name and pass it to AudioManager.PlayDDZ with
 * SoundType.EFFECT and a false flag. Voiced clips add a suffix from sex: 0 gives "_man" and any
 * other value gives "_woman". PlayCardTypeEffect picks the clip from the card type, and for
 * singles and pairs it also uses cardPoint % 100. StopClockEffect stops a clip instead of playing
 * one.
 */
using System;
using Eldeto.DDZ4P;
using UnityEngine;
using Eldeto.Common;
using RenbeRio;
using RenbeRio.Manager;

public class SoundPlayManage
{
    public SoundPlayManage()
	{
	}

    public static void PlayPassEffect(int sex)
    {
        // e.g. sex 1 gives "pass_woman".
        string sex_str = (sex == 0) ? "_man" : "_woman";
        string file_ = "pass" + sex_str;
        Singleton<AudioManager>.Instance.PlayDDZ(file_, SoundType.EFFECT, false);
    }

    public static void PlayYBQEffect()
    {
        // The integer Range excludes its maximum, so it yields 1 to 9. Taking % 2 gives 1 for the
        // five odd values ("Pass_2") and 0 for the four even ones ("Pass_1").
        int r_num = UnityEngine.Random.Range(1, 10)%2;
        string file_ = string.Format("Pass_{0}", r_num+1);
        Singleton<AudioManager>.Instance.PlayDDZ(file_, SoundType.EFFECT, false);
    }

    public static void PlayDoubleEffect(bool bD, int sex) 
    {
        string sex_str = (sex == 0) ? "_man" : "_woman";
        if (bD)
        {
            string file_ = "double_yes" + sex_str;
            Singleton<AudioManager>.Instance.PlayDDZ(file_, SoundType.EFFECT, false);
        }
        else
        {
            string file_ = "double_no" + sex_str;
            Singleton<AudioManager>.Instance.PlayDDZ(file_, SoundType.EFFECT, false);
        }
    }

    /// <summary>
    /// Only the last two digits of cardPoint matter for single and pair clips. 1 maps to A, 11 to
    /// 13 map to J, Q and K, 14 and 15 map to Ja and Jb, and any other value uses its number.
    /// </summary>
    public static void PlayCardTypeEffect(CARDType ty, int cardPoint, int sex)
    {
        string file_ = null;
        string sex_str = (sex == 0) ? "_man" : "_woman";
        if (ty == CARDType.ctOne)
        {
            // e.g. cardPoint 113 gives 13, so with sex 1 the clip is "K_woman".
            if ((cardPoint % 100) == 1)
            {
                file_ = string.Format("A")+sex_str;
            }
            else if ((cardPoint % 100) == 14)
            {
                file_ = string.Format("Ja") + sex_str;
            }
            else if ((cardPoint % 100) == 15)
            {
                file_ = string.Format("Jb") + sex_str;
            }
            else if ((cardPoint % 100) == 11)
            {
                file_ = string.Format("J") + sex_str;
            }
            else if ((cardPoint % 100) == 12)
            {
                file_ = string.Format("Q") + sex_str;
            }
            else if ((cardPoint % 100) == 13)
            {
                file_ = string.Format("K") + sex_str;
            }
            else
            {
                // e.g. cardPoint 207 with sex 0 gives "7_man".
                file_ = string.Format("{0}", (cardPoint % 100))+sex_str;
            }
        }
        else if (ty == CARDType.ctTwo)
        {
            if ((cardPoint % 100) == 1)
            {
                file_ = string.Format("double_A") + sex_str;
            }
            else if ((cardPoint % 100) == 14)
            {
                file_ = string.Format("double_Ja") + sex_str;
            }
            else if ((cardPoint % 100) == 15)
            {
                file_ = string.Format("double_Jb") + sex_str;
            }
            else if ((cardPoint % 100) == 11)
            {
                file_ = string.Format("double_J") + sex_str;
            }
            else if ((cardPoint % 100) == 12)
            {
                file_ = string.Format("double_Q") + sex_str;
            }
            else if ((cardPoint % 100) == 13)
            {
                file_ = string.Format("double_K") + sex_str;
            }
            else
            {
                // Pairs use the same mapping with a "double_" prefix, e.g. "double_7_man".
                file_ = string.Format("double_{0}", (cardPoint % 100))+sex_str;
            }
        }
        else if (ty == CARDType.ctThree)
        {
            file_ = string.Format("three") + sex_str;
        }
        else if (ty == CARDType.ctThreeTwo)
        {
            file_ = string.Format("three_two") + sex_str;
        }
        else if (ty == CARDType.ctSerial)
        {
            file_ = string.Format("SERIAL")+sex_str;
        }
        else if (ty == CARDType.ctDoubleSerial)
        {
            file_ = string.Format("double_serial") + sex_str;
        }
        else if (ty == CARDType.ctPlane)
        {
            // ctPlane and ctPlaneTwo both play the "plane_two" clip.
            file_ = string.Format("plane_two") + sex_str;
        }
        else if (ty == CARDType.ctPlaneTwo)
        {
            file_ = string.Format("plane_two") + sex_str;
        }
        else if (ty == CARDType.ctBomb4 || (ty > CARDType.ctBomb4 && ty <= CARDType.ctBomb11))
        {
            // These range checks rely on the declared order of CARDType, so every type from
            // ctBomb4 through ctBomb14 plays "bomb".
            file_ = string.Format("bomb") + sex_str;
        }
        else if ((ty > CARDType.ctBomb11 && ty <= CARDType.ctBomb14))
        {
            file_ = string.Format("bomb") + sex_str;
        }
        else
        {
            // Any type not matched above falls through to "rocket".
            file_ = string.Format("rocket") + sex_str;
        }
        Singleton<AudioManager>.Instance.PlayDDZ(file_, SoundType.EFFECT, false);
    }

    public static void PlayCallScoreEffect(int score, int sex)
    {
        string sex_str = (sex == 0) ? "_man" : "_woman";
        // e.g. score 3 with sex 0 gives "fen_3_man".
        string file_ = string.Format("fen_{0}",score) + sex_str;
        Singleton<AudioManager>.Instance.PlayDDZ(file_, SoundType.EFFECT, false);
    }

    public static void PlayGameBeginEffect()
    {
        string file_ = string.Format("start");
        Singleton<AudioManager>.Instance.PlayDDZ(file_, SoundType.EFFECT, false);
    }

    public static void PlayGameReadyEffect()
    {
        string file_ = string.Format("ready");
        Singleton<AudioManager>.Instance.PlayDDZ(file_, SoundType.EFFECT, false);
    }

    public static void PlayClockWarningEffect()
    {
        string file_ = string.Format("clock");
        Singleton<AudioManager>.Instance.PlayDDZ(file_, SoundType.EFFECT, false);
    }

    public static void StopClockEffect()
    {
        string file_ = string.Format("clock");
        // Stops the clip by the same "clock" name that PlayClockWarningEffect plays.
        Singleton<AudioManager>.Instance.StopAudio(file_);
    }

    public static void PlayWarningSound()
    {
        string file_ = string.Format("warning");
        Singleton<AudioManager>.Instance.PlayDDZ(file_, SoundType.EFFECT, false);
    }

    public static void PlayClickEffect()
    {
        string file_ = string.Format("click");
        Singleton<AudioManager>.Instance.PlayDDZ(file_, SoundType.EFFECT, false);
    }

    public static void PlayOpenPlayEffect(int sex)
    {
        string sex_str = (sex == 0) ? "_man" : "_woman";
        string file_ = string.Format("open_play")+sex_str;
        Singleton<AudioManager>.Instance.PlayDDZ(file_, SoundType.EFFECT, false);
    }

    /// <summary>
    /// true plays "win_DDZ4P" and false plays "lose_DDZ4P". SettleScript calls this only for seat
    /// 1.
    /// </summary>
    public static void PlayWinLoseEffect(bool b_)
    {
        if(b_)
        {
            string file_ = string.Format("win_DDZ4P");
            Singleton<AudioManager>.Instance.PlayDDZ(file_, SoundType.EFFECT, false);
        }
        else
        {
            string file_ = string.Format("lose_DDZ4P");
            Singleton<AudioManager>.Instance.PlayDDZ(file_, SoundType.EFFECT, false);
        }
    }
}
