/*
 * Describes a category by name, description, date and link, and orders and compares categories by
 * name alone.
 */
using System;
using System.Runtime.Serialization;

namespace Common.SharedObject
{
    [DataContract(Namespace = "")]
    [Serializable]
    public class CategoryBase : Data, IComparable,IEquatable<CategoryBase>
    {
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public string Description { get; set; }
        [DataMember]
        public DateTime Date { get; set; }
        [DataMember]
        public string Link { get; set; }

        public int CompareTo(object obj)
        {
            // A null argument sorts after this instance, and any object that is not a CategoryBase
            // throws.
            if (obj == null) return 1;
            var compared = obj as CategoryBase;
            if (compared == null) throw new Exception("Exception occur when object try cast to CategoryResum.");
            // Ordinal comparison, so "Zebra" sorts before "action" because upper-case letters come
            // first.
            return string.Compare(Name, compared.Name, StringComparison.Ordinal);
        }

        public bool Equals(CategoryBase other)
        {
            if (other == null) return false;
            if (ReferenceEquals(this, other)) return true;
            // Two categories are equal only when their names match exactly, including case.
            return Name.Equals(other.Name);
        }
    }
}
