/*
 * A Unity component for tuning the layout entry of one seat and tile-group type while the game
 * runs. On every frame Load copies the MJPUIConf entry into the public fields, but only when site
 * or type has changed. When updateUI is set, Save writes the fields back into that entry. Start
 * sets the flag after 0.1 s, so one write happens soon after startup.
 */
using UnityEngine;
using DG.Tweening;
using Eldeto.Game.MaJiang.Base;

class MJPUIConfHelper : MonoBehaviour
{
    public bool updateUI = false;
    public Orientation site;
    public MJPUIType type;

    public Vector2 size;
    public Vector3 gap;
    public Vector3 offset;
    public Vector3 subOffset = Vector3.zero;
    public int lineCount;

    private Orientation mSite = Orientation.Against;
    private MJPUIType mType;

    void Start()
    {
        Timer.Wait(0.1f, () => { updateUI = true; });
    }

    void Update()
    {
        Load();
        if (updateUI)
        {
            Save();
            updateUI = false;
        }
    }

    private void Load()
    {
        if (mSite == site && mType == type)
        {
            return;
        }

        MJPUIConf conf = MJPUIConf.Get(site, type);

        size = conf.size;
        gap = conf.gap;
        offset = conf.offset;
        subOffset = conf.subOffset;
        lineCount = conf.lineCount;

        mSite = site;
        mType = type;
    }

    private void Save()
    {
        MJPUIConf conf = MJPUIConf.Get(site, type);

        conf.size = size;
        conf.gap = gap;
        conf.offset = offset;
        conf.subOffset = subOffset;
        conf.lineCount = lineCount;
    }
}
