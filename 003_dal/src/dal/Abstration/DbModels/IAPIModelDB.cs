/*
 * Declares timestamp contracts for models that track update time, or creation and update time.
 */
using System;

namespace Platform.Nemesis.DAL.Abstration.Models
{
    // IUpdating
    public interface IUpdating
    {
        DateTime UpdatingTime { get; set; }
    }

    // ICreationAndUpdating
    public interface ICreationAndUpdating
    {
        DateTime CreationTime { get; set; }
        /// <summary>
        /// A class implementing both interfaces can satisfy both UpdatingTime members with one
        /// public property.
        /// </summary>
        DateTime UpdatingTime { get; set; }
    }
}
