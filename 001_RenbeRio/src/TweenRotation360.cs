/*
 * Turns an object continuously with its TweenRotation. Awake sets the tween to call Do360Repeat
 * when it finishes. Each call then replaces the tween with a new one of the same duration covering
 * the next half turn, 0 to 180 or 180 to 360 degrees on z.
 */
using System;
using UnityEngine;

/*
 * 实现360度循环旋转效果
 * 此脚本需要在gameObject上已经存在TweenRotation脚本
 *  */
public class TweenRotation360 : MonoBehaviour 
{
	/*使用最简单的TweenRotation来实现360度循环旋转的功能*/
	TweenRotation m_Rotation;
	
	void Awake()
	{
		m_Rotation = gameObject.GetComponent< TweenRotation>();
		
		if(m_Rotation == null)
		{
			throw new NullReferenceException("please add TweenRotation comonent to this gameobject, and set it");
		}
		
		m_Rotation.eventReceiver = gameObject;
		m_Rotation.callWhenFinished = "Do360Repeat";
		m_Rotation.style = UITweener.Style.Once;
	}
	
	void Do360Repeat()
	{
		float duration = m_Rotation.duration;
		
		UnityEngine.Object.Destroy(m_Rotation);
		
		m_Rotation = gameObject.AddComponent<TweenRotation>();
		// Keeps the duration so both halves take equal time.
		m_Rotation.duration = duration;
		
		/*以目前的z值来计算角度值，注意K3的式子中z从0～ - 180～0～180*/
		/*或者是前半段或者后半段，所以表达式如下*/
		if(m_Rotation.value.z < 0)
		{
			m_Rotation.from = new Vector3(0f, 0f, 180f);
			m_Rotation.to = new Vector3(0f, 0f, 360f);
		}
		else
		{
			m_Rotation.from = new Vector3(0f, 0f, 0f);
			m_Rotation.to = new Vector3(0f, 0f, 180f);
		}
		
		m_Rotation.style = UITweener.Style.Once;
		m_Rotation.eventReceiver = gameObject;
		m_Rotation.callWhenFinished = "Do360Repeat";
		m_Rotation.style = UITweener.Style.Once;
	}
}
