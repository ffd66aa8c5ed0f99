using Microsoft.FSharp.Core;


namespace GarteNex.Mobile.App.Shared
{
    /// <summary>
    /// Access platform to invoke native interface.
    /// </summary>
    public interface IAndroid
    {
        /// <summary>
        /// Determines if it is actually running in an Android platform.
        /// </summary>
        bool IsAndroid { get; }
    }
}
