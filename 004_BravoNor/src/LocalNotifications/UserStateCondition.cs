using BravoNor.Core.Data;
using BravoNor.Engine.Data;

namespace BravoNor.LocalNotifications
{
    /// <summary>
    /// Describes a condition based on a snapshot of a user state properties 
    /// (i.e. tag value, last logon time, etc)
    /// </summary>
    public interface UserStateCondition
    {
        /// <summary>
        /// True when the user state meets the condition.
        /// </summary>
        bool UserQualifies();
    }
}
