/*
 * Holds two lists from one reply: notice entries under "notice" and MailAttachItem entries under
 * "email".
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Eldeto.Common
{
    public class Json_GetMailListResp
    {
        [JsonProperty(PropertyName = "notice")]
        public List<MailDataManager.MailNoticeItem> Notice;

        [JsonProperty(PropertyName = "email")]
        public List<MailDataManager.MailAttachItem> Email;
    }
}
