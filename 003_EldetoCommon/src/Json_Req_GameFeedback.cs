/*
 * Feedback request stamped at construction with the user id and local time; the subject enum is
 * stored as a byte and cast back to the enum for ToString.
 */
using System;
using Newtonsoft.Json;
namespace Eldeto.Common
{
    public class Json_Req_GameFeedback : Json_Req_Base
    {
        [JsonProperty(PropertyName = "userId")]
        public uint UserId;
        [JsonProperty(PropertyName = "time")]
        public string Time;
        [JsonProperty(PropertyName = "ver")]
        public string Version;
        /// <summary>
        /// The number travels as a JSON integer, not a string.
        /// </summary>
        [JsonProperty(PropertyName = "phone")]
        public long PhoneNumber;
        [JsonProperty(PropertyName = "subject")]
        public byte Subject;
        [JsonProperty(PropertyName = "content")]
        public string Content;

        public Json_Req_GameFeedback(EM_FeedbackSubject subject, string content, string version, long phone)
        {
            PhoneNumber = phone;
            Subject = (byte)subject;
            Content = content;
            UserId = HallLogic.m_selfinfo.dwUserID;
            Version = version;
            // Local time as an eight-digit year-month-day, a space, then 24-hour time with
            // seconds.
            Time = DateTime.Now.ToString("yyyyMMdd HH:mm:ss");
        }

        public override string ToString()
        {
            return string.Format("{0}:Time = {1},UserId = {2},Subject = {3}({4}),PhoneNumber = {5},Content = {6}", TAG, Time, UserId, Subject, (EM_FeedbackSubject)Subject, PhoneNumber, Content);
        }
    }
}
