using System.Diagnostics;

namespace Defaults
{
    internal static class OrBoolDefaults
    {
        [global::Microsoft.FSharp.Core.CompiledName("Empty")]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly global::GarteNex.Platform.Domain.OrBool Empty;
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
        internal static readonly global::GarteNex.Platform.Domain.AndBool Empty;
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
        internal static readonly global::GarteNex.Platform.Domain.MBool Empty;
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
        internal static readonly global::GarteNex.Platform.Domain.Expiration Empty;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static int Index = 0;
    }
}
