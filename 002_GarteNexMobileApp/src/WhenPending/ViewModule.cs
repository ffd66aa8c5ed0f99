/*
 * Gives the pending screen a view that depends on no input: info builds one writer, Ok with a new
 * View and empty output, and ConstantWriter returns that same writer for whatever argument it is
 * called with.
 */
using System;
using GarteNex.Mobile.App.Shared.Authentication;
using GarteNex.Platform.Domain;
using GarteNex.Shared;
using static GarteNex.Platform.Mvu.ViewInfo;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Mvu;
using GarteNex.Mobile.App.Shared;
namespace GarteNex.Mobile.App.WhenPending;

[CompilationMapping(SourceConstructFlags.Module)]
public static class ViewModule {
    /// <summary>
    /// The spinner reads nothing and writes nothing: always Ok with its view.
    /// </summary>
    public static ViewInfo<a, b, c, View> info<a, b, c>() where b : IMonoid<b> {
        // The IMonoid constraint on b is what lets Monoid.Empty supply the empty output.
        var writer = new Writer<b, FSharpResult<View, c>>(FSharpResult<View, c>.NewOk(new View()), Monoid.Empty<b>());
        return new ViewInfo<a, b, c, View>(new Reader<a, Writer<b, FSharpResult<View, c>>>(new ConstantWriter<a, b, c>(writer)));
    }

    [Serializable]
    internal sealed class ConstantWriter<T0, b, c> : FSharpFunc<T0, Writer<b, FSharpResult<View, c>>> where b : IMonoid<b> {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public Writer<b, FSharpResult<View, c>> writer;

        [System.Diagnostics.DebuggerNonUserCode]
        internal ConstantWriter(Writer<b, FSharpResult<View, c>> writer) {
            this.writer = writer;
        }

        /// <summary>
        /// The argument is ignored, so every call returns the one writer instance built in info.
        /// </summary>
        public override Writer<b, FSharpResult<View, c>> Invoke(T0 _arg1) => writer;
    }
}
