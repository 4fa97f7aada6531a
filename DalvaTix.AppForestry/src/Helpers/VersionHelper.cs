using System;

namespace DalvaTix.AppForestry.Helpers
{
    /// <summary>
    /// Drops the revision so versions that differ only in revision compare equal.
    /// </summary>
    public static class VersionHelper
    {
        public static Version MainVersion(this Version @this)
        {
            return new Version(@this.Major, @this.Minor, @this.Build, 0);
        }
    }
}
