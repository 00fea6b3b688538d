using System.Collections.Generic;
using Newtonsoft.Json;
using Eldeto.Common;

namespace Eldeto.Common
{
    /// <summary>    
    /// 所有比赛的详情
    /// </summary>
    public class Json_AllMatchsDesRule
    {
        //比赛详情id                          一个比赛详情对象
        public Dictionary<string, Json_MatchDes> MatchsDesRule;
    }
}
