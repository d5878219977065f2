/*
 * A person award whose AwardItem list starts empty, so callers can add to Items without a null
 * check.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Common.SharedObject
{
    [DataContract]
    [System.Serializable]
    public class AwardForPerson : Award
    {
        [DataMember]
        public List<AwardItem> Items { get; set; }

        public AwardForPerson()
        {
            Items = new List<AwardItem>();
        }
    }
}
