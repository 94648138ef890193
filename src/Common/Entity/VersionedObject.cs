/*
 * A named, versioned record with an effective date and a termination date. All five properties are
 * data members, so DataContractSerializer carries every one of them.
 */
using System;
using System.Runtime.Serialization;



namespace CashStar.Entity
{
    [DataContract()]
    public class VersionedObject
    {        
        [DataMemberAttribute()]
        public int Id { get; set; }
       
        [DataMemberAttribute()]
        public string Name { get; set; }

        [DataMemberAttribute()]
        public short VersionNumber {get; set; }
        
        [DataMemberAttribute()]
        public DateTime EffectiveDate { get; set; }

        [DataMemberAttribute()]
        public DateTime TerminationDate { get; set; }
        
    }

}
