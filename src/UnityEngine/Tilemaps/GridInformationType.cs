using System;

namespace UnityEngine.Tilemaps
{
    /// <summary>
    /// The type of data for grid information.
    /// </summary>
    [Serializable]
    // The serialization of this enum is very fragile as we are in the process of removing / migrating enums.  Change this with caution to prevent breaking data migration.
    enum GridInformationType
    {
        /// <summary>
        /// The serialized data may store these by position, so reordering or inserting members
        /// could break saved tilemap data.
        /// </summary>
        Integer,
        String,
        Float,
        Double,
        UnityObject,
        Color
    }
}
