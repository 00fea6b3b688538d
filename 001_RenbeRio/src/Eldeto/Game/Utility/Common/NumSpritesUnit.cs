/*
 * Shows an integer as a row of digit sprites. FirstNum takes the first character, and a clone is
 * made for each further character, spaced NumWidth plus Gap apart. Awake records the start x and a
 * default digit width. Each SetNum rebuilds the row, shrinks it to fit MaxWidth and, for center or
 * right alignment, shifts it left from that start x.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Eldeto.Game.Utility.Common{
	public class NumSpritesUnit : MonoBehaviour {
		public float OriX;
		public UISprite FirstNum;
		public float NumWidth;
		public float MaxWidth;	// 限制最大宽度
		public float Gap;	// 两位数之间的相对
		public Align NumAlign = Align.Left;
		private int m_Number;
		public enum Align: byte
		{
			Left,
			Center,
			Right
		}
		
		public int Number
		{
			set
			{
				SetNum(value);
			}
			get
			{
				return m_Number;
			}
		}
		
		#region call back
		void Awake()
		{
			OriX = this.transform.localPosition.x;
			
			if (NumWidth <= 0f)
			{
				NumWidth = FirstNum.transform.localScale.x;
			}
		}
		
		#endregion
		
		/// <summary>
		/// 设置显示的数字
		/// </summary>
		public void SetNum(int num)
		{
			m_Number = num;
			
			// 得到整数的每一位数，并删除掉之前所有的数字头
			string num_str = num.ToString();
			
			#region 删掉所有的子物体
			// Clones from the previous call are destroyed while FirstNum is kept; Unity defers
			// Destroy to the end of the frame.
			if (this.transform.childCount > 1)
			{
				List<GameObject> removes = new List<GameObject>();
				
				for (int i = 0; i < this.transform.childCount; ++i)
				{
					GameObject go = this.transform.GetChild(i).gameObject;
					
					// 不需要删除第一个数字的GameOjbect
					if (go != FirstNum.gameObject)
					{
						removes.Add(go);
					}
				}
				
				for (int i = 0; i < removes.Count; ++i)
				{
					GameObject.Destroy(removes[i]);
				}
				
				removes.Clear();
			}
			#endregion
			
			// 设置第一个数字
			FirstNum.spriteName = num_str[0].ToString();
			
			#region 复制出 其他的 数字显示
			// Total width is n digits plus n-1 gaps: 3 digits with NumWidth 20 and Gap 2 give 64.
			float total_width = NumWidth;
			
			if (num_str.Length > 1)
			{
				float new_x = FirstNum.transform.localPosition.x;
				float new_y = FirstNum.transform.localPosition.y;
				float new_z = FirstNum.transform.localPosition.z;
				
				for (int i = 1; i < num_str.Length; ++i)
				{
					total_width += Gap + NumWidth;
					
					new_x += Gap + NumWidth;
					
					GameObject new_go = (GameObject)GameObject.Instantiate(FirstNum.gameObject);
					
					new_go.transform.parent = FirstNum.transform.parent;
					
					new_go.transform.localScale = FirstNum.transform.localScale;
					
					new_go.transform.localPosition = new Vector3(new_x, new_y, new_z);
					
					new_go.GetComponent<UISprite>().spriteName = num_str[i].ToString();
				}
			}
			#endregion
			
			Vector3 po = this.transform.localPosition;
			
			float scale = 1f;
			
			// A MaxWidth below 1 means no limit. A width of 64 against MaxWidth 32 gives scale
			// 0.5, and Center then sets x to OriX - (64-20)*0.5/2 = OriX - 11.
			if (MaxWidth >= 1f && total_width > MaxWidth)
			{
				scale = MaxWidth / total_width;
			}
			
			this.transform.localScale = new Vector3(scale, scale, scale);
			
			switch (NumAlign)
			{
				case Align.Left:
					break;
				case Align.Center:
					this.transform.localPosition = new Vector3(OriX - (total_width - NumWidth) * scale / 2f, po.y, po.z);
					break;
				case Align.Right:
					this.transform.localPosition = new Vector3(OriX - (total_width - NumWidth) * scale, po.y, po.z);
					break;
			}
		}
	}
}
