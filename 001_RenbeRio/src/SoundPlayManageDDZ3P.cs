/*
 * Static helpers that turn game events into clip names and play them through AudioManager.PlayDDZ
 * as SoundType.EFFECT with false as the third argument. Voiced clips add "_man" when sex is 0 and
 * "_woman" otherwise, and card-type clips derive the rank from cardPoint % 100. No state is kept
 * between calls.
 */
using UnityEngine;
using RenbeRio.Manager;
using System;
using Eldeto.Common;
using Eldeto.DDZ3P;

public class SoundPlayManageDDZ3P
{

    public static void PlayPassEffect(int sex)
    {
        // Any nonzero sex value selects "_woman".
        string _key = sex == 0 ? "_man" : "_woman";
        AudioManager.Instance.PlayDDZ("pass" + _key, SoundType.EFFECT, false);
    }

    public static void PlayYBQEffect()
    {
        // Range(1, 10) on ints yields 1 to 9; the five odd values give Pass_2 and the four even
        // ones give Pass_1.
        int num_key = UnityEngine.Random.Range(1, 10) % 2;
        AudioManager.Instance.PlayDDZ(string.Format("Pass_{0}", num_key + 1), SoundType.EFFECT, false);
    }

    public static void PlayDoubleEffect(bool bD, int sex = 0)
    {
        // Rule IDs 2 and above play no double sound at all.
        if ((int)HallLogic.CurrentRoom.nnRuleID >= 2)
        {
            return;
        }
        string _key = sex == 0 ? "_man" : "_woman";
        if (bD)
        {
            AudioManager.Instance.PlayDDZ("double_yes" + _key, SoundType.EFFECT, false);
        }
        else
        {
            AudioManager.Instance.PlayDDZ("double_no" + _key, SoundType.EFFECT, false);
        }

    }

    /// <summary>
    /// The rank comes from cardPoint % 100: e.g. 312 gives 12 and, for a single card with sex 0,
    /// "Q_man"; 1, 11 to 13, 14 and 15 get letter names, and other ranks use their number, so 207
    /// gives "7_man".
    /// </summary>
    public static void PlayCardTypeEffect(CARDType ty, int cardPoint, int sex)
    {
        string typeStr = null;
        string _key = sex == 0 ? "_man" : "_woman";
        if (ty == CARDType.ctOne)
        {
            if (cardPoint % 100 == 1)
            {
                typeStr = string.Format("A") + _key;
            }
            else if (cardPoint % 100 == 14)
            {
                typeStr = string.Format("Ja") + _key;
            }
            else if (cardPoint % 100 == 15)
            {
                typeStr = string.Format("Jb") + _key;
            }
            else if (cardPoint % 100 == 11)
            {
                typeStr = string.Format("J") + _key;
            }
            else if (cardPoint % 100 == 12)
            {
                typeStr = string.Format("Q") + _key;
            }
            else if (cardPoint % 100 == 13)
            {
                typeStr = string.Format("K") + _key;
            }
            else
            {
                typeStr = string.Format("{0}", cardPoint % 100) + _key;
            }

        }
        else if (ty == CARDType.ctTwo)
        {
            // Pairs follow the same rank mapping with a "double_" prefix, e.g. rank 13 gives
            // "double_K".
            if (cardPoint % 100 == 1)
            {
                typeStr = string.Format("double_A") + _key;
            }
            else if (cardPoint % 100 == 14)
            {
                typeStr = string.Format("double_Ja") + _key;
            }
            else if (cardPoint % 100 == 15)
            {
                typeStr = string.Format("double_Jb") + _key;
            }
            else if (cardPoint % 100 == 11)
            {
                typeStr = string.Format("double_J") + _key;
            }
            else if (cardPoint % 100 == 12)
            {
                typeStr = string.Format("double_Q") + _key;
            }
            else if (cardPoint % 100 == 13)
            {
                typeStr = string.Format("double_K") + _key;
            }
            else
            {
                typeStr = string.Format("double_{0}", cardPoint % 100) + _key;
            }

        }
        else if (ty == CARDType.ctThree)
        {
            typeStr = string.Format("three") + _key;
        }
        else if (ty == CARDType.ctThreeTwo)
        {
            typeStr = string.Format("three_two") + _key;
        }
        else if (ty == CARDType.ctSerial)
        {
            typeStr = string.Format("SERIAL") + _key;
        }
        else if (ty == CARDType.ctDoubleSerial)
        {
            typeStr = string.Format("double_serial") + _key;
        }
        else if (ty == CARDType.ctPlane)
        {
            // ctPlane and ctPlaneTwo both play "plane_two".
            typeStr = string.Format("plane_two") + _key;
        }
        else if (ty == CARDType.ctPlaneTwo)
        {
            typeStr = string.Format("plane_two") + _key;
        }
        else if (ty == CARDType.ctBomb4)
        {
            typeStr = string.Format("bomb") + _key;
        }
        else if (ty == CARDType.ctBombJ)
        {
            typeStr = string.Format("rocket") + _key;
        }
        else if (ty == CARDType.ctThreeOne)
        {
            typeStr = string.Format("ThreeAdd_1") + _key;
        }

        else if (ty == CARDType.ctBombBringTwo)
        {
            typeStr = string.Format("FourAdd_2") + _key;
        }
        // A type not listed above leaves typeStr null, and that null is what gets passed here.
        AudioManager.Instance.PlayDDZ(typeStr, SoundType.EFFECT, false);
    }

    public static void PlayCallScoreEffect(int score, int sex)
    {
        string _key = sex == 0 ? "_man" : "_woman";
        // e.g. score 3 with sex 1 plays "fen_3_woman".
        AudioManager.Instance.PlayDDZ(string.Format("fen_{0}", score) + _key, SoundType.EFFECT, false);
    }

    public static void PlayGameBeginEffect()
    {
        AudioManager.Instance.PlayDDZ(string.Format("start"), SoundType.EFFECT, false);
    }

    public static void PlayGameReadyEffect()
    {
        AudioManager.Instance.PlayDDZ(string.Format("ready"), SoundType.EFFECT, false);
    }


    public static void PlayClockWarningEffect()
    {
        AudioManager.Instance.PlayDDZ(string.Format("clock"), SoundType.EFFECT, false);
    }
    public static void StopClockEffect()
    {
        // Stops by the same "clock" name that PlayClockWarningEffect plays.
        AudioManager.Instance.StopAudio(string.Format("clock"));
    }

    public static void PlayWarningSound()
    {
        AudioManager.Instance.PlayDDZ(string.Format("warning"), SoundType.EFFECT, false);
    }

    public static void PlayClickEffect()
    {
        AudioManager.Instance.PlayDDZ(string.Format("click"), SoundType.EFFECT, false);
    }

    public static void PlayOpenPlayEffect(int sex)
    {
        string _key = sex == 0 ? "_man" : "_woman";
        AudioManager.Instance.PlayDDZ(string.Format("open_play") + _key, SoundType.EFFECT, false);
    }

    /// <summary>
    /// Win and lose clips carry no voice suffix; true plays "win_DDZ4P".
    /// </summary>
    public static void PlayWinLoseEffect(bool b_)
    {
        if (b_)
        {
            AudioManager.Instance.PlayDDZ(string.Format("win_DDZ4P"), SoundType.EFFECT, false);
        }
        else
        {
            AudioManager.Instance.PlayDDZ(string.Format("lose_DDZ4P"), SoundType.EFFECT, false);
        }
    }
}
