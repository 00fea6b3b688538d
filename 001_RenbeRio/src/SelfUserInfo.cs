/*
 * Holds the logged-in player's account details and settings as static properties backed by
 * ObscuredPrefs. Each property caches its value in a private field. The getter loads from prefs
 * only while the field still holds its not-loaded marker (empty string for text, -1 for numbers).
 * The setter writes to prefs only when the new value differs from the cached one. CurrentUser is a
 * separate in-memory object that this class never saves.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// 当前登录玩家的信息
/// </summary>
public class SelfUserInfo
{
    /// <summary>
    /// Each string field starts empty and is refilled from its pref key whenever it is empty, so an
    /// empty stored value causes a prefs read on every get.
    /// </summary>
    private static string _Username = string.Empty;   //账号
    private static string _Password = string.Empty;   //密码
    private static string _Password_Other = string.Empty;   //原始密码
    private static string _lastShowTime  = string.Empty;   //绑定提示的最后一次显示时间
    private static string _hasModifyInitialPW = string.Empty;   //是否修改过初始密码
    private static string _isGuestAccount = string.Empty;   //是否是游客账号
    /// <summary>
    /// -1 marks a numeric or flag setting as not yet loaded; bool settings are cached as 1 or 0.
    /// </summary>
    private static float _BgMusic = -1;
    private static int _IsHint = -1;
    private static int _IsQuiet = -1;
    private static int _IsSpeck = -1;
    private static int _Coin = -1;
    private static int _Sex = -1;
    private static int _LastLoginType = -1;
    private static string _Nickname = string.Empty;
    public static CommonUserInfo CurrentUser = new CommonUserInfo();

    private SelfUserInfo() { }

    /// <summary>
    /// 用户账号
    /// </summary>
    public static string Username
    {
        get
        {
            if (string.IsNullOrEmpty(_Username))
            {
                _Username = ObscuredPrefs.GetString("account",string.Empty);
            }
            return _Username;
        }
        set
        {
            // The comparison is against the cache, not the stored pref, so a set matching the
            // cached value writes nothing; this includes setting string.Empty before any read.
            if (_Username!=null&&!_Username.Equals(value))
            {
                _Username = value;
                ObscuredPrefs.SetString("account",value);
            }
        }
    }
    /// <summary>
    /// 用户密码
    /// </summary>
    public static string Password
    {
        get
        {
            if (string.IsNullOrEmpty(_Password))
            {
                _Password = ObscuredPrefs.GetString("pw",string.Empty);
            }
            return _Password;
        }
        set
        {
            if (_Password!=null&&!_Password.Equals(value))
            {
                _Password = value;
                ObscuredPrefs.SetString("pw",value);
            }
        }
    }

    public static string Password_Other
    {
        get
        {
            if (string.IsNullOrEmpty(_Password_Other))
            {
                _Password_Other = ObscuredPrefs.GetString("pw_other", string.Empty);
            }
            return _Password_Other;
        }
        set
        {
            if (_Password_Other != null && !_Password_Other.Equals(value))
            {
                _Password_Other = value;
                ObscuredPrefs.SetString("pw_other", value);
            }
        }
    }

    /// <summary>
    /// 绑定提示的最后一次显示时间
    /// </summary>
    public static string LastShowTime
    {
        get
        {
            if (string.IsNullOrEmpty(_lastShowTime))
            {
                // Kept as plain text; this class does no date parsing, so callers decide its
                // format.
                _lastShowTime = ObscuredPrefs.GetString("lastShowTime",string.Empty);
            }
            return _lastShowTime;
        }
        set
        {
            if (_lastShowTime!=null&&!_lastShowTime.Equals(value))
            {
                _lastShowTime = value;
                ObscuredPrefs.SetString("lastShowTime",value);
            }
        }
    }

    //是否修改过初始密码
    public static string HasModifyInitialPW
    {
        get
        {
            if (string.IsNullOrEmpty(_hasModifyInitialPW))
            {
                // A flag kept as a string; empty means nothing has been saved yet.
                _hasModifyInitialPW = ObscuredPrefs.GetString("ModifyInitialPW",string.Empty);
            }
            return _hasModifyInitialPW;
        }
        set
        {
            if (_hasModifyInitialPW!=null&&!_hasModifyInitialPW.Equals(value))
            {
                _hasModifyInitialPW = value;
                ObscuredPrefs.SetString("ModifyInitialPW",value);
            }
        }
    }

    //是否是游客账号
    public static string IsGuestAccount
    {
        get
        {
            if (string.IsNullOrEmpty(_isGuestAccount))
            {
                // This pref key keeps a leading underscore, unlike the others, and changing it
                // would stop reading values already saved under it.
                _isGuestAccount = ObscuredPrefs.GetString("_isGuestAccount", string.Empty);
            }
            return _isGuestAccount;
        }
        set
        {
            if (_isGuestAccount != null && !_isGuestAccount.Equals(value))
            {
                _isGuestAccount = value;
                ObscuredPrefs.SetString("_isGuestAccount", value);
            }
        }
    }
    
    /// <summary>
    /// 游戏中背景音乐
    /// </summary>
    public static float BgMusic
    {
        get
        {
            // -1 is the not-loaded marker, so a missing pref yields the 0.5 default; storing -1
            // itself makes every later get reread prefs.
            if (_BgMusic==-1)
            {
                _BgMusic = ObscuredPrefs.GetFloat("Seting_BGSound",0.5f);
            }
            return _BgMusic;
        }
        set 
        {
            if (_BgMusic!=value)
            {
                _BgMusic = value;
                // Only stored; unlike IsQuiet, nothing in this class applies this volume to audio.
                ObscuredPrefs.SetFloat("Seting_BGSound", value);
            }
        }
    }

    /// <summary>
    /// 背景音效
    /// </summary>
    public static float Music
    {
        // Not cached or saved here: reads and writes go straight to NGUITools.soundVolume.
        get { return NGUITools.soundVolume; }
        set { NGUITools.soundVolume = value; }
    }

    /// <summary>
    /// 是否需要语音提示
    /// </summary>
    public static bool IsHint
    {
        get
        {
            if (_IsHint == -1)
            {
                _IsHint = ObscuredPrefs.GetInt("Seting_Hint",1);
            }
            // A missing pref defaults to 1, so the hint is on until turned off.
            return _IsHint == 1;
        }
        set
        {
            // The cached int is compared with value mapped to 1 or 0, skipping the write when the
            // flag is unchanged; a set before any read compares against -1 and so always writes.
            if (_IsHint !=(value? 1:0))
            {
                _IsHint = value? 1:0;
                ObscuredPrefs.SetInt("Seting_Hint",_IsHint);
            }
        }
    }

    /// <summary>
    /// 是否沉默模式
    /// </summary>
    public static bool IsQuiet
    {
        get
        {
            if (_IsQuiet == -1)
            {
                _IsQuiet = ObscuredPrefs.GetInt("Seting_Quiet", 0);
                // The first read also applies the mute state, setting AudioListener.volume to 0
                // when quiet and 1 otherwise, so reading IsQuiet once at startup restores it.
                AudioListener.volume = _IsQuiet == 1 ? 0f : 1f;
            }
            return _IsQuiet == 1;
        }
        set
        {
            if (_IsQuiet != (value ? 1 : 0))
            {
                _IsQuiet = value ? 1 : 0;
                // The listener volume changes at once, in the same set that saves the pref.
                AudioListener.volume = value ? 0f : 1f;
                ObscuredPrefs.SetInt("Seting_Quiet", _IsQuiet);
            }
        }
    }

    /// <summary>
    /// 是否启用语音
    /// </summary>
    public static bool IsSpeak
    {
        get
        {
            if (_IsSpeck == -1)
            {
                // A missing pref defaults to 1, so speech stays enabled unless it was saved as
                // off.
                _IsSpeck = ObscuredPrefs.GetInt("Seting_Speck",1);
            }
            return _IsSpeck == 1;
        }
        set
        {
            if (_IsSpeck!=(value?1:0))
            {
                _IsSpeck = value ? 1 : 0;
                ObscuredPrefs.SetInt("Seting_Speck", _IsSpeck);
            }
        }
    }


    /// <summary>
    /// 当前登录账户的金币数
    /// </summary>
    public static int Coin
    {
        get 
        {
            if (_Coin == -1)
            {
                _Coin = ObscuredPrefs.GetInt("money",0);
            }
            return _Coin; 
        }
        set
        {
            if (_Coin!=value)
            {
                // Each changed value is written through to prefs at once, so the last local coin
                // count is kept across restarts.
                _Coin = value;
                ObscuredPrefs.SetInt("money",value);
            }
        }
    }

    /// <summary>
    /// 用户性别, 0 未知 1 男 2 女
    /// </summary>
    public static int Sex
    {
        get
        {
            if (_Sex == -1)
            {
                _Sex = ObscuredPrefs.GetInt("sex",0);
            }
            return _Sex;
        }
        set
        {
            if (_Sex!=value)
            {
                _Sex = value;
                ObscuredPrefs.SetInt("sex", value);
            }
        }
    }

    /// <summary>
    /// 上次登录类型
    /// </summary>
    public static int LastLoginType
    {
        get
        {
            if (_LastLoginType == -1)
            {
                _LastLoginType = ObscuredPrefs.GetInt("lastLoginType",0);
            }
            return _LastLoginType;
        }
        set
        {
            if (_LastLoginType!=value)
            {
                _LastLoginType = value;
                ObscuredPrefs.SetInt("lastLoginType", value);
            }
        }
    }

    /// <summary>
    /// 当前登录账户的昵称
    /// </summary>
    public static string Nickname 
    {
        get
        {
            // Unlike the other string getters, this one also reloads when the field is null.
            if (_Nickname==null||_Nickname.Equals(string.Empty))
            {
                _Nickname = ObscuredPrefs.GetString("nickname",string.Empty);
            }
            return _Nickname;
        }
        set
        {
            if (!_Nickname.Equals(value))
            {
                _Nickname = value;
                ObscuredPrefs.SetString("nickname", value);
            }
        }
    }
}
