/*
 * Holds process-wide constants and player settings as static members. Persisted values are read
 * through ObscuredPrefs once and cached in static fields, where -1 or an empty string marks "not
 * yet read". Setters write to prefs only when the value actually changes.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using RenbeRio.Helper;
using UnityEngine;

public class GameMain
{
    public const int SCREEN_HEIGHT = 768;

    public const int SCREEN_WIDTH = 1366;

    public static int GAME_SERVER_ID = 0;

    public const bool SupportYdjd = false;

    public const PublishAccountType publishAccountType = PublishAccountType.solravan;

    public enum PublishAccountType
    {
        solravan = 0,
        eldeto = 1,
        lanbevan = 2,
        renvenix = 3
    }

    private GameMain()
    {

    }

    /// <summary>
    /// In-memory reconnect flags; unlike the settings below, they are not persisted.
    /// </summary>
    private static bool _IsOfflineReIn = false;

    public static bool IsOfflineReIn
    {
        get { return _IsOfflineReIn; }
        set { _IsOfflineReIn = value; }
    }

    private static bool _IsGameSceneOfflineRein = false;

    public static bool IsGameSceneOfflineRein
    {
        get { return _IsGameSceneOfflineRein; }
        set { _IsGameSceneOfflineRein = value; }
    }


    /// <summary>
    /// Looks up a key in the "string" config through HelperConfig.
    /// </summary>
    public static string Get(string key)
    {
        return HelperConfig.Load("string").GetString(key);
    }

    /// <summary>
    /// 我的胜率
    /// </summary>
    public static string MyWinRate
    {
        // Read on every access, without caching; "0%" is returned when nothing is stored.
        get { return ObscuredPrefs.GetString("MyWinRate", "0%"); }
        set { ObscuredPrefs.SetString("MyWinRate", value); }
    }

    /// <summary>
    /// 对战局数
    /// </summary>
    public static int TotalGameNum
    {
        get { return ObscuredPrefs.GetInt("TotalGameNum", 0); }
        set { ObscuredPrefs.SetInt("TotalGameNum", value); }
    }

    /// <summary>
    /// 最大番 1.6 改成金币帐户id
    /// </summary>
    public static int MaxGameFan
    {
        // Reads the "MaxGameFan_" key; the setter stores nothing.
        get
        {
            return ObscuredPrefs.GetInt("MaxGameFan_", 0);
        }
        set
        {
        }
    }

    private static string _DefualtSound = string.Empty;

    public static string DefualtSound
    {
        get
        {
            // An empty cache means prefs have not been read yet; a stored empty string would be
            // read again on every get.
            if (_DefualtSound == string.Empty)
            {
                _DefualtSound = ObscuredPrefs.GetString("Setting_DefaultSound", "Default");
            }
            return _DefualtSound;
        }
        set
        {
            if (_DefualtSound != value)
            {
                _DefualtSound = value;
                ObscuredPrefs.SetString("Setting_DefaultSound", value);
            }
        }
    }

    private static int _isAutoStart = -1;

    public static bool IsAutoStart
    {
        get
        {
            if (_isAutoStart == -1)
            {
                _isAutoStart = ObscuredPrefs.GetInt("Seting_AutoStart", 0);
            }
            // Only a stored 1 counts as true; any other stored number reads as false.
            return _isAutoStart == 1;
        }
        set
        {
            if (_isAutoStart != (value ? 1 : 0))
            {
                _isAutoStart = value ? 1 : 0;
                ObscuredPrefs.SetInt("Seting_AutoStart", _isAutoStart);
            }
        }
    }

    private static int _IsEffect = -1;

    public static bool IsEffect
    {
        get
        {
            if (_IsEffect == -1)
            {
                // Defaults to 1, so effects are on until they are turned off; PlayChangedTeXiao
                // checks this before showing its effect.
                _IsEffect = ObscuredPrefs.GetInt("Setting_Effect", 1);
            }
            return _IsEffect == 1;
        }
        set
        {
            if (_IsEffect != (value ? 1 : 0))
            {
                _IsEffect = value ? 1 : 0;
                ObscuredPrefs.SetInt("Setting_Effect", _IsEffect);
            }

        }
    }

    private static int _Coin = -1;
    public static int Coin
    {
        get
        {
            // -1 marks "not read"; a coin value that is really -1 is indistinguishable from that,
            // so it is read from prefs again on every get.
            if (_Coin == -1)
            {
                _Coin = ObscuredPrefs.GetInt("money", 0);
            }
            return _Coin;
        }
        set
        {
            if (_Coin != value)
            {
                _Coin = value;
                ObscuredPrefs.SetInt("money", value);
            }
        }
    }

}
