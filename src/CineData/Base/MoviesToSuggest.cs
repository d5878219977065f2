/*
 * Holds one user's suggestion list as a stored document keyed by UserId. It tells whether the list
 * should be built again through CompileLocked and each item's Suggested flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Common.CineData.Base
{
    /// <summary>
    /// The movies stored for one user. Items starts empty.
    /// </summary>
    [DataContract]
    [Serializable]
    public class MoviesToSuggest : SharedObject.Data, IMoviesToSuggest
    {
        public MoviesToSuggest()
        {
            Items = new List<MoviesToSuggestItem>();
        }

        [DataMember]
        public string UserId { get; set; }
        [DataMember]
        public List<MoviesToSuggestItem> Items { get; set; }
        [DataMember]
        public bool CompileLocked { get; set; }

        /// <summary>
        /// Only sets the flag. The caller has to store the document for the lock to persist.
        /// </summary>
        public void LockCompile()
        {
            CompileLocked = true;
        }

        /// <summary>
        /// An unlocked list always computes. A locked one computes only when All is true. For
        /// example, locked with items flagged true and false gives false, and locked with all true
        /// gives true. A locked list with no items also gives true, since All on an empty list is
        /// true.
        /// </summary>
        public bool ToCompute()
        {
            return !CompileLocked || Items.All(a => a.Suggested);
        }
    }
}
