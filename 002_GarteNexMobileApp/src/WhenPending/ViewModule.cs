using System;
using GarteNex.Mobile.App.Shared.Authentication;
using GarteNex.Platform.Domain;
using GarteNex.Shared;
using GarteNex.Shared.MobileUserSession;
using GarteNex.Shared.Validation;
using static GarteNex.Platform.Mvu.ViewInfo;
using GarteNex.Mobile.ViewEngine;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Mvu;
using GarteNex.Mobile.App.Shared;
using static GarteNex.Mobile.App.Shared.AppContext;
using static GarteNex.Mobile.ViewEngine.Controls;
using static GarteNex.Platform.DomainObject;
namespace GarteNex.Mobile.App.WhenPending;

[CompilationMapping(SourceConstructFlags.Module)]
public static class ViewModule {
    /// <summary>
    /// Returns the same writer whatever input it is given, so the pending screen is always the same
    /// fixed view and emits the same outputs. The monoid bound on b lets those outputs be combined
    /// with others.
    /// </summary>
    [Serializable]
    internal sealed class ConstantWriter<T0, b, c> : FSharpFunc<T0, Writer<b, FSharpResult<View, c>>> where b : IMonoid<b> {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public Writer<b, FSharpResult<View, c>> writer;

        /// <summary>
        /// The writer is built once and shared by every call, so it holds no per-call state.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        internal ConstantWriter(Writer<b, FSharpResult<View, c>> writer) {
            this.writer = writer;
        }
    }
}
