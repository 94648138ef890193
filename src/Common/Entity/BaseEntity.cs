using System;
using System.Collections.ObjectModel;

namespace CashStar.Entity
{
    /// <summary>
    /// Represents a base entity that is used for BL entity classes.
    /// </summary>
    public abstract class BaseEntity
    {
        public Collection<Attribute> Attributes { get; set; }
    }
}
