using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Instrumentation;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.Symbols
{
    /// <summary>
    /// Represents dynamic leverage entity 
    /// </summary>
    public class DynamicLeverage : IDynamicLeverage, IDomainObjectWithId
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="id">Dynamic leverage unique identifier</param>
        /// <param name="name">Dynamic leverage name</param>
        /// <param name="description">Dynamic leverage description</param>
        public DynamicLeverage(long id, string name, string description)
        {
            Id = id;
            Name = name;
            Description = description;
            // Starts with no tiers until UpdateFrom fills them.
            Tiers = new List<DynamicLeverageTier>();
        }

        public long Id { get; }

        /// <summary>
        /// Name
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// Description
        /// </summary>
        public string Description { get; private set; }

        /// <summary>
        /// Contains tiers
        /// </summary>
        public IList<DynamicLeverageTier> Tiers { get; private set; }

        /// <summary>
        /// Updates from other dynamic leverage entity 
        /// </summary>
        public void UpdateFrom(IDynamicLeverage other)
        {
            Name = other.Name;
            Description = other.Description;
            // Tiers are cloned so that later changes to the source list do not leak into this
            // object.
            Tiers = other.Tiers.Select(t => t.Clone()).ToList();
            // Raised only after all fields are replaced, so listeners see a consistent state.
            Updated.Raise();          
        }

        /// <summary>
        /// Raises in reaction on dynamic leverage updated 
        /// </summary>
        public event Action Updated;

    }
}
