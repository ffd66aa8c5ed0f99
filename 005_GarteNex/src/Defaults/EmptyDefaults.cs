/*
 * Holds one shared, read-only empty value for each of four domain types, built once by each static
 * class's initializer: an OrBool of false, an AndBool of true, an MBool of false, and an
 * Expiration with no date. All of them are internal and hidden from debugger views. Each class
 * also has a mutable Index field that starts at zero.
 */
using System.Diagnostics;

namespace Defaults
{
    internal static class OrBoolDefaults
    {
        /// <summary>
        /// The F# CompiledName attribute records Empty as this value's name. Because the field is
        /// readonly, it cannot be reassigned after the type initializer runs.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompiledName("Empty")]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly global::GarteNex.Platform.Domain.OrBool Empty = new global::GarteNex.Platform.Domain.OrBool(false);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static int Index = 0;
    }
}

namespace Defaults
{
    internal static class AndBoolDefaults
    {
        [global::Microsoft.FSharp.Core.CompiledName("Empty")]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly global::GarteNex.Platform.Domain.AndBool Empty = new global::GarteNex.Platform.Domain.AndBool(true);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static int Index = 0;
    }
}

namespace Defaults
{
    internal static class MBoolDefaults
    {
        [global::Microsoft.FSharp.Core.CompiledName("Empty")]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly global::GarteNex.Platform.Domain.MBool Empty = new global::GarteNex.Platform.Domain.MBool(false);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static int Index = 0;
    }
}

namespace Defaults
{
    internal static class ExpirationDefaults
    {
        [global::Microsoft.FSharp.Core.CompiledName("Empty")]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly global::GarteNex.Platform.Domain.Expiration Empty = new global::GarteNex.Platform.Domain.Expiration(global::Microsoft.FSharp.Core.FSharpValueOption<global::System.DateTimeOffset>.ValueNone);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static int Index = 0;
    }
}
