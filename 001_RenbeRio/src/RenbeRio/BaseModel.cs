using UnityEngine;

namespace RenbeRio
{
    /// <summary>
    /// 数据模块，读写数据库，文本，云端等
    /// </summary>
    public class BaseModel : IModel
    {
        // 引用 controller 可用于 call 非当前 screen 的 method, 目前无用 弃用
        IController mController;
        /// <summary>
        /// Protected, so only subclasses can be created.
        /// </summary>
        protected BaseModel() { }

        /** 保存数据等操作
          新接口实现对ObscuredPrefs加入Unicode编码与解码
          */
        public virtual void Save()
        {
        }

        /** 数据加载
         新接口实现对ObscuredPrefs加入Unicode编码与解码
         */
        public virtual void Load()
        {
        }
        /********************/
        /*  Save to local   */
        /********************/
        protected virtual void SetString(string key, string value)
        {
            // Escaped before storing; GetString expects this, so string keys should be written
            // only through SetString or SetValue(string) for the read to match.
            CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetString(key, WWW.EscapeURL(value));
        }
        protected virtual void SetInt(string key, int value)
        {
            CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt(key, value);
        }
        protected virtual void SetFloat(string key, float value)
        {
            CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetFloat(key, value);
        }
        protected virtual void SetValue(string key, string value)
        {
            SetString(key, value);
        }
        protected virtual void SetValue(string key, int value)
        {
            CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt(key, value);
        }
        protected virtual void SetValue(string key, float value)
        {
            CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetFloat(key, value);
        }
        /********************/
        /*  GetFrom local   */
        /********************/
        protected virtual string GetString(string key, string valueDefault = "")
        {
            //此处是因为WWW到时候会转来转去 不转回去 服务器是一个回去是两个 中间肯定有一个问题 这样改掉问题 
            //另一个问题 unity 读取的时候编码不再统一了，我们从服务器或者插件读回来的字符都会被unity修改编码格式，这样导致很遗留问题
            //json的解析问题，字段的字符串的读取问题
            valueDefault = WWW.UnEscapeURL(CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetString(key, valueDefault));
            // The default is handed to ObscuredPrefs and then unescaped like a stored value, so a
            // default containing escape sequences comes back decoded; the result is then converted
            // to UTF-8 bytes and back.
            valueDefault = Eldeto.Common.Utils.Utf8BytesToUtf8String(Eldeto.Common.Utils.Utf8StringToUtf8Bytes(valueDefault));
            return valueDefault;
        }
        protected virtual int GetInt(string key, int valueDefault = 0)
        {
            return CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt(key, valueDefault);
        }
        protected virtual float GetFloat(string key, float valueDefault = 0.0f)
        {
            return CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetFloat(key, valueDefault);
        }

        protected virtual string GetValue(string key, string valueDefault)
        {
            return GetString(key, valueDefault);
        }
        /// <summary>
        /// Unlike the string overload, ints and floats skip escaping, so each SetValue and GetValue
        /// pair matches for its own type.
        /// </summary>
        protected virtual int GetValue(string key, int valueDefault)
        {
            return CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt(key, valueDefault);
        }
        protected virtual float GetValue(string key, float valueDefault)
        {
            return CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetFloat(key, valueDefault);
        }
    }
}
