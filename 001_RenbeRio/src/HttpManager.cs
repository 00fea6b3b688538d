/*
 * Sends UTF-8 encoded POST bodies through Unity's WWW API and passes the response text to a
 * callback. The static Post starts a coroutine on a hidden component that is created on first use.
 * Awake replaces the cached instance with whichever component wakes. When the request fails, the
 * error is logged and the callback is not called.
 */
using System.Collections;
using System.Text;
using UnityEngine;

public class HttpManager : MonoBehaviour {

    public delegate void RespCallback(string str);

    private static HttpManager _mSelf;

    private static HttpManager mSelf
    {
        get
        {
            if (_mSelf == null)
                _mSelf = new GameObject("HttpGameObject").AddComponent<HttpManager>();
            return _mSelf;
        }
    }


    void Awake()
    {
        _mSelf = this;
    }

    //发送Post请求，通过回调返回响应字符串
    public static void Post(string url, string postDataStr,RespCallback callback)
    {
        mSelf.StartCoroutine(RealPost(url, postDataStr,callback));
    }

    //协程，真正请求网络的方法
    static IEnumerator RealPost(string url, string postDataStr,RespCallback callback)
    {
        WWW www = new WWW(url, GetEncoding().GetBytes(postDataStr));
        yield return www;

        if (!string.IsNullOrEmpty(www.error))
        {
            Debug.LogError("Http post failed: " + www.error);
            yield break;
        }

        //请求完毕后将响应文本交给回调处理
        callback.Invoke(www.text);
    }

    //请求数据使用的编码
    static Encoding GetEncoding()
    {
        return Encoding.UTF8;
    }


    /// <summary>
    /// 对url字符串 UTF8编码
    /// </summary>
    /// <param name="str">要编码的字符串</param>
    public static string UrlEncode(string str)
    {
        return WWW.EscapeURL(str, Encoding.UTF8);
    }

}
