/*
 * Shrinks child particle systems on screens narrower than a reference aspect ratio. Awake records
 * each system's starting local scale. Start multiplies it by the current ratio over the reference
 * ratio, or restores it when the screen is at least as wide.
 */
using UnityEngine;
using System.Collections.Generic;

class UIParticleScale : MonoBehaviour
{

    class ScaleData
    {
        public Transform trans;

        public Vector3 beginScale = Vector3.one;
    }

    List<ScaleData> scaleDatas;

    void Awake()
    {
        scaleDatas = new List<ScaleData>();
        foreach (var item in transform.GetComponentsInChildren<ParticleSystem>())
        {
            scaleDatas.Add(new ScaleData()
            {
                trans = item.transform,
                beginScale = item.transform.localScale
            });
        }
    }

    void Start()
    {
        float m_wantedWidth = 1125;
        float m_wantedHeight = 2436;
        // For example, 1125/2436 is about 0.462, and a 900x2436 adapted area gives 0.369, so
        // scales become 0.8 of their start.
        float m_wantedRatio = m_wantedWidth / m_wantedHeight;

        float m_currentRatio = SetCanvasBounds.AdaptedWidth / SetCanvasBounds.AdaptedHeight;

        foreach (var item in scaleDatas)
        {
            if (item.trans == null)
                continue;
            if (m_currentRatio < m_wantedRatio)
            {
                float ratio = m_currentRatio / m_wantedRatio;
                item.trans.localScale = item.beginScale * ratio;
            }
            else
            {
                item.trans.localScale = item.beginScale;
            }
        }
    }
}
