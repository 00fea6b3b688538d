/*
 * Keeps a version index and a list of sub-game infos, with lookup by package name and a copy
 * helper that can append the copied target.
 */
using System.Collections.Generic;

public class SubGameConfig
{
    public int VersionIndex;
    public List<SubGameInfo> SubGames;

    public SubGameConfig()
    {
        SubGames = new List<SubGameInfo>();
    }

    public SubGameInfo GetSubGameInfo(string pkgName)
    {
        if (SubGames == null) return null;
        for (int i = 0; i < SubGames.Count; i++)
        {
            // A null entry ends the search and returns null, so entries after it are never
            // matched.
            if (SubGames[i] == null)
            {
                return null;
            }
            if (SubGames[i].PkgName == pkgName)
            {
                return SubGames[i];
            }
        }
        return null;
    }

    public void Copy(SubGameInfo target, SubGameInfo source, bool resetTargetVersion,bool addToList,bool ignoreVersion)
    {
        if (source == null)
        {
            return;
        }
        SubGameExtend.Copy(target, source,resetTargetVersion,ignoreVersion);
        if (addToList)
        {
            if (SubGames == null)
            {
                SubGames = new List<SubGameInfo>();
            }
            // Add does not check whether an entry with the same package name already exists.
            SubGames.Add(target);
        }
    }
}
