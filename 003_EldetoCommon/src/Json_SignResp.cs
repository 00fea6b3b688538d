/*
 * Holds SignItem entries, bound by the field name signDetail.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;
namespace Eldeto.Common
{
    public class Json_SignResp
    {
        public List<SignDataManager.SignItem> signDetail;
    }
}
