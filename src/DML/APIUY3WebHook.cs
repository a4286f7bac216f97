/*
 * Data contracts for webhook event notifications and document URL responses from the remote API.
 * APIUY3WebHook nests an APIUY3WebHookParameters holding a message and an old and new status, and
 * each key is the property name as written.
 */
using System.Runtime.Serialization;

namespace IXTEREN.Cartao.DML
{
    [DataContract()]
    public class APIUY3WebHook
    {
        /// <summary>
        /// Each numeric code is paired with a display string; both are kept as received and nothing
        /// here checks that they agree.
        /// </summary>
        [DataMember]
        public int eventCode { get; set; }
        [DataMember]
        public string eventCodeDisplay { get; set; }
        [DataMember]
        public int eventValue { get; set; }
        [DataMember]
        public string eventValueDisplay { get; set; }
        [DataMember]
        public string type { get; set; }
        [DataMember]
        public string typeDisplay { get; set; }
        [DataMember]
        public string id { get; set; }
        [DataMember]
        public APIUY3WebHookParameters parameters { get; set; }
    }

    [DataContract()]
    public class APIUY3ResponseGetDocumento
    {
        [DataMember]
        public string getUrl { get; set; }
        [DataMember]
        public string putUrl { get; set; }
        /// <summary>
        /// The key is deleteURL with this casing, unlike getUrl and putUrl, because no attribute
        /// renames it.
        /// </summary>
        [DataMember]
        public string deleteURL { get; set; }
        [DataMember]
        public string filename { get; set; }
    }

    [DataContract()]
    public class APIUY3WebHookParameters
    {
        [DataMember]
        public string message { get; set; }
        /// <summary>
        /// Both status codes are ints, and an absent key leaves 0.
        /// </summary>
        [DataMember]
        public int oldStatus { get; set; }
        [DataMember]
        public int newStatus { get; set; }
    }
}
