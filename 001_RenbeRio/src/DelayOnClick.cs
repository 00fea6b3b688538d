/*
 * Debounces a UI button: each click disables the Button component, and a coroutine enables it
 * again after DelaySeconds.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using RenbeRio;

/// <summary>
/// 延迟响应点击功能，防止短时间内多次点击触发
/// </summary>
public class DelayOnClick : MonoBehaviour, IPointerClickHandler {

    Button mBtn;
    public float DelaySeconds = 0.5f;
	// Use this for initialization
	void Start ()
	{
        mBtn = this.gameObject.GetComponent<Button>();
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        mBtn.enabled = false;
        // The coroutine is started by name, so this string must match the iterator method below.
        // With the default 0.5, the button stays disabled for half a second.
        StartCoroutine("WaitForSeconds");
    }

    IEnumerator WaitForSeconds()
    {
        Debug.LogError("enable = false");
        yield return new WaitForSeconds(DelaySeconds);
        mBtn.enabled = true;
        Debug.LogError("enable = true");
    }
}
