/*
 * Singleton registry that keeps one BaseSubGame per package name. It creates the AssetBundle or
 * Buildin variant on the first request for a package, and on later requests refreshes CNName and
 * the server info of the stored instance.
 */
using System;
using System.Collections.Generic;
using RenbeRio;
using Eldeto.Common;

public class SubGameFactory :Singleton<SubGameFactory>
{
    private Dictionary<string, BaseSubGame> mSubGamesDic = new Dictionary<string, BaseSubGame>();

    private BaseSubGame CreateSubGame(SubGameType type, SubGameInfo info, SubGameInfo serverInfo)
    {
        switch (type)
        {
            case SubGameType.AssetBundle:
                return CreateSubGame<AssetBundleSubGame>(info, serverInfo);
            case SubGameType.Buildin:
                return CreateSubGame<BuildinSubGame>(info, serverInfo);
            default:
                return null;
        }
    }

    private T CreateSubGame<T>(SubGameInfo info, SubGameInfo serverInfo) where T : BaseSubGame
    {
        // Activator looks for a constructor taking (SubGameInfo, SubGameInfo) and throws if the
        // type has none.
        T sub = Activator.CreateInstance(typeof (T), new object[] {info, serverInfo}) as T;
        return sub;
    }

    public BaseSubGame GetSubGame(string pkgName)
    {
        return mSubGamesDic.TryGetValue(pkgName, out var subGame) ? subGame : null;
    }

    public BaseSubGame GetOrCreate(SubGameInfo info, SubGameInfo serverInfo, SubGameType type)
    {
        if (info == null)
        {
            return null;
        }
        // On a hit, the stored instance keeps its type even if a different type is requested now.
        if (mSubGamesDic.TryGetValue(info.PkgName, out var subGame))
        {
            subGame.UpdateBaseInfo(info.CNName, serverInfo);
            return subGame;
        }
        subGame = CreateSubGame(type, info, serverInfo);
        // An unhandled type makes CreateSubGame return null, and that null is stored under the
        // package name.
        mSubGamesDic.Add(info.PkgName, subGame);
        return subGame;
    }

    protected override void OnCreate()
    {
        
    }

    protected override void OnDispose()
    {
        mSubGamesDic.Clear();
    }
}
