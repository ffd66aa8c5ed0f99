/*
 * Defines two F# function objects that return the same type: a Writer that logs ViewOutput entries
 * and yields either a ViewError or a nested result holding an Identified pairing of
 * AuthenticatedIdentity with OkView, or an ErrorView. The two differ only in their input.
 * LocationViewClosureForNotAuthenticated is applied to a Location and carries a ViewEnvironment
 * fixed when it is built. EnvironmentViewClosure is applied to a ViewEnvironment and carries a
 * Reader over that same environment type, whose Writer has a narrower value-option result. Both
 * hold the same kind of ViewInfo and ViewInfo.Builder, and each derives from FSharpFunc so F# code
 * can call it directly as a function.
 */
using System;

namespace GarteNex.Mobile.App
{
    public static partial class ViewModule
    {
        #region LocationViewClosureForNotAuthenticated
        [global::System.Serializable]
        internal sealed partial class LocationViewClosureForNotAuthenticated : global::Microsoft.FSharp.Core.FSharpFunc<global::GarteNex.Mobile.App.Shared.Location, global::GarteNex.Platform.Domain.Writer<global::GarteNex.Platform.Mvu.ViewOutput<global::GarteNex.Mobile.App.Shared.EntityTarget, global::GarteNex.Mobile.App.Shared.Location, global::GarteNex.Mobile.App.Shared.AppViewOutputValue<global::GarteNex.Mobile.App.Actions.View, global::GarteNex.Platform.Domain.MVOption<global::GarteNex.Platform.Domain.Never>>>, global::Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.FSharpResult<global::GarteNex.Platform.Domain.Identified<global::GarteNex.Mobile.App.Shared.AuthenticatedIdentity,OkView>,ErrorView>,global::GarteNex.Platform.Mvu.ViewError<global::GarteNex.Platform.Mvu.EntityStatusView<global::Microsoft.FSharp.Core.Unit>,global::GarteNex.Platform.Mvu.EntityStatusView<string>,global::GarteNex.Platform.Mvu.EntityStatusView<string>,global::Microsoft.FSharp.Core.Unit,global::Microsoft.FSharp.Core.Unit>>>>
        {
            /// <summary>
            /// The output and error type arguments of this ViewInfo are the same ViewOutput and
            /// ViewError types used by the Writer this closure returns. Both classes are marked
            /// Serializable, but formatters that honor that attribute can serialize an instance
            /// only when every field's type, including this ViewInfo, the Builder and the
            /// environment, is itself serializable. Changing a field to a type that is not
            /// serializable breaks that without any compile error.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::GarteNex.Platform.Mvu.ViewInfo<global::GarteNex.Platform.Mvu.ViewEnvironment<global::GarteNex.Mobile.App.Shared.State, global::GarteNex.Mobile.App.Shared.Location, global::GarteNex.Mobile.App.Shared.Identity, global::System.DateTimeOffset, global::GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<global::Microsoft.FSharp.Core.Unit>>, global::GarteNex.Platform.Mvu.ViewOutput<global::GarteNex.Mobile.App.Shared.EntityTarget, global::GarteNex.Mobile.App.Shared.Location, global::GarteNex.Mobile.App.Shared.AppViewOutputValue<global::GarteNex.Mobile.App.Actions.View, global::GarteNex.Platform.Domain.MVOption<global::GarteNex.Platform.Domain.Never>>>, global::GarteNex.Platform.Mvu.ViewError<global::GarteNex.Platform.Mvu.EntityStatusView<global::Microsoft.FSharp.Core.Unit>, global::GarteNex.Platform.Mvu.EntityStatusView<string>, global::GarteNex.Platform.Mvu.EntityStatusView<string>, global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>, global::GarteNex.Mobile.App.WhenNotAuthenticated.View> valueViewInfo;

            /// <summary>
            /// The Builder is the non-generic type nested in ViewInfo, the same one
            /// EnvironmentViewClosure holds. Like the other fields it is public and writable, so
            /// its value after construction is whatever was last assigned. DebuggerBrowsable Never
            /// hides it from the debugger's variable windows, so read it by evaluating the field by
            /// name.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::GarteNex.Platform.Mvu.ViewInfo.Builder builder;

            /// <summary>
            /// The closure's parameter is a Location alone, so the State, Identity, DateTimeOffset
            /// and AppViewEnvironmentValue this closure has access to come from this stored
            /// environment. Because the field is set once in the constructor, the DateTimeOffset it
            /// holds is the one present at construction. It is not refreshed when the closure is
            /// called again with another Location.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::GarteNex.Platform.Mvu.ViewEnvironment<global::GarteNex.Mobile.App.Shared.State, global::GarteNex.Mobile.App.Shared.Location, global::GarteNex.Mobile.App.Shared.Identity, global::System.DateTimeOffset, global::GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<global::Microsoft.FSharp.Core.Unit>> environment;

            /// <summary>
            /// The constructor is internal, so code outside this assembly cannot create the closure
            /// unless friend access is granted. DebuggerNonUserCode makes a debugger with Just My
            /// Code enabled step over it. Arguments are taken in the order ViewInfo, builder,
            /// environment. The builder parameter is named a, which matters to callers that pass it
            /// by name.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal LocationViewClosureForNotAuthenticated(global::GarteNex.Platform.Mvu.ViewInfo<global::GarteNex.Platform.Mvu.ViewEnvironment<global::GarteNex.Mobile.App.Shared.State, global::GarteNex.Mobile.App.Shared.Location, global::GarteNex.Mobile.App.Shared.Identity, global::System.DateTimeOffset, global::GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<global::Microsoft.FSharp.Core.Unit>>, global::GarteNex.Platform.Mvu.ViewOutput<global::GarteNex.Mobile.App.Shared.EntityTarget, global::GarteNex.Mobile.App.Shared.Location, global::GarteNex.Mobile.App.Shared.AppViewOutputValue<global::GarteNex.Mobile.App.Actions.View, global::GarteNex.Platform.Domain.MVOption<global::GarteNex.Platform.Domain.Never>>>, global::GarteNex.Platform.Mvu.ViewError<global::GarteNex.Platform.Mvu.EntityStatusView<global::Microsoft.FSharp.Core.Unit>, global::GarteNex.Platform.Mvu.EntityStatusView<string>, global::GarteNex.Platform.Mvu.EntityStatusView<string>, global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>, global::GarteNex.Mobile.App.WhenNotAuthenticated.View> valueViewInfo, global::GarteNex.Platform.Mvu.ViewInfo.Builder a, global::GarteNex.Platform.Mvu.ViewEnvironment<global::GarteNex.Mobile.App.Shared.State, global::GarteNex.Mobile.App.Shared.Location, global::GarteNex.Mobile.App.Shared.Identity, global::System.DateTimeOffset, global::GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<global::Microsoft.FSharp.Core.Unit>> environment)
            {
                // The three assignments are independent, so their order has no effect. None of
                // them tests for null, so a null argument is kept as null in the field.
                this.valueViewInfo = valueViewInfo;
                // The parameter a is kept under the field name builder. A call that names its
                // arguments must therefore write a, not builder.
                this.builder = a;
                // Once the environment is stored, all the closure needs when it is called is a
                // Location. If a caller wants a different environment, it has to build a new
                // closure or overwrite this public field.
                this.environment = environment;
            }
        }
        #endregion LocationViewClosureForNotAuthenticated
        #region EnvironmentViewClosure
        [global::System.Serializable]
        internal sealed partial class EnvironmentViewClosure : global::Microsoft.FSharp.Core.FSharpFunc<global::GarteNex.Platform.Mvu.ViewEnvironment<global::GarteNex.Mobile.App.Shared.State, global::GarteNex.Mobile.App.Shared.Location, global::GarteNex.Mobile.App.Shared.Identity, global::System.DateTimeOffset, global::GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<global::Microsoft.FSharp.Core.Unit>>, global::GarteNex.Platform.Domain.Writer<global::GarteNex.Platform.Mvu.ViewOutput<global::GarteNex.Mobile.App.Shared.EntityTarget, global::GarteNex.Mobile.App.Shared.Location, global::GarteNex.Mobile.App.Shared.AppViewOutputValue<global::GarteNex.Mobile.App.Actions.View, global::GarteNex.Platform.Domain.MVOption<global::GarteNex.Platform.Domain.Never>>>, global::Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.FSharpResult<global::GarteNex.Platform.Domain.Identified<global::GarteNex.Mobile.App.Shared.AuthenticatedIdentity,OkView>,ErrorView>,global::GarteNex.Platform.Mvu.ViewError<global::GarteNex.Platform.Mvu.EntityStatusView<global::Microsoft.FSharp.Core.Unit>,global::GarteNex.Platform.Mvu.EntityStatusView<string>,global::GarteNex.Platform.Mvu.EntityStatusView<string>,global::Microsoft.FSharp.Core.Unit,global::Microsoft.FSharp.Core.Unit>>>>
        {
            /// <summary>
            /// This field has the same ViewInfo type as the one in LocationViewClosureForNotAuthenticated. Both
            /// closures therefore turn their input into the same output and error types, and one
            /// can stand in for the other once a location or an environment is supplied.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::GarteNex.Platform.Mvu.ViewInfo<global::GarteNex.Platform.Mvu.ViewEnvironment<global::GarteNex.Mobile.App.Shared.State, global::GarteNex.Mobile.App.Shared.Location, global::GarteNex.Mobile.App.Shared.Identity, global::System.DateTimeOffset, global::GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<global::Microsoft.FSharp.Core.Unit>>, global::GarteNex.Platform.Mvu.ViewOutput<global::GarteNex.Mobile.App.Shared.EntityTarget, global::GarteNex.Mobile.App.Shared.Location, global::GarteNex.Mobile.App.Shared.AppViewOutputValue<global::GarteNex.Mobile.App.Actions.View, global::GarteNex.Platform.Domain.MVOption<global::GarteNex.Platform.Domain.Never>>>, global::GarteNex.Platform.Mvu.ViewError<global::GarteNex.Platform.Mvu.EntityStatusView<global::Microsoft.FSharp.Core.Unit>, global::GarteNex.Platform.Mvu.EntityStatusView<string>, global::GarteNex.Platform.Mvu.EntityStatusView<string>, global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>, global::GarteNex.Mobile.App.WhenNotAuthenticated.View> valueViewInfo;

            /// <summary>
            /// This holds the same ViewInfo.Builder type as the other closure's builder field, and
            /// it is likewise public, mutable and hidden from debugger windows. The two closures
            /// stay interchangeable only while they keep the ViewInfo and Builder types in step.
            /// Changing either type in one class without the other breaks that match.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::GarteNex.Platform.Mvu.ViewInfo.Builder builder;

            /// <summary>
            /// The reader gives a Writer whose result is a value option of Actions.View or a
            /// ViewError. That is a narrower result than the nested Ok/Error Identified shape that
            /// Invoke must return. Invoke writes the panel and then returns the sign-in view, so
            /// the reader's result is not handed straight back as the closure's own.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::GarteNex.Platform.Domain.Reader<global::GarteNex.Platform.Mvu.ViewEnvironment<global::GarteNex.Mobile.App.Shared.State, global::GarteNex.Mobile.App.Shared.Location, global::GarteNex.Mobile.App.Shared.Identity, global::System.DateTimeOffset, global::GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<global::Microsoft.FSharp.Core.Unit>>, global::GarteNex.Platform.Domain.Writer<global::GarteNex.Platform.Mvu.ViewOutput<global::GarteNex.Mobile.App.Shared.EntityTarget, global::GarteNex.Mobile.App.Shared.Location, global::GarteNex.Mobile.App.Shared.AppViewOutputValue<global::GarteNex.Mobile.App.Actions.View, global::GarteNex.Platform.Domain.MVOption<global::GarteNex.Platform.Domain.Never>>>, global::Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.FSharpValueOption<global::GarteNex.Mobile.App.Actions.View>, global::GarteNex.Platform.Mvu.ViewError<global::GarteNex.Platform.Mvu.EntityStatusView<global::Microsoft.FSharp.Core.Unit>, global::GarteNex.Platform.Mvu.EntityStatusView<string>, global::GarteNex.Platform.Mvu.EntityStatusView<string>, global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>>>> reader;

            /// <summary>
            /// As in LocationViewClosureForNotAuthenticated, the constructor stores its arguments with no checks. The
            /// reader is kept unevaluated, so any work it does happens each time the closure is
            /// invoked, not at construction.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal EnvironmentViewClosure(global::GarteNex.Platform.Mvu.ViewInfo<global::GarteNex.Platform.Mvu.ViewEnvironment<global::GarteNex.Mobile.App.Shared.State, global::GarteNex.Mobile.App.Shared.Location, global::GarteNex.Mobile.App.Shared.Identity, global::System.DateTimeOffset, global::GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<global::Microsoft.FSharp.Core.Unit>>, global::GarteNex.Platform.Mvu.ViewOutput<global::GarteNex.Mobile.App.Shared.EntityTarget, global::GarteNex.Mobile.App.Shared.Location, global::GarteNex.Mobile.App.Shared.AppViewOutputValue<global::GarteNex.Mobile.App.Actions.View, global::GarteNex.Platform.Domain.MVOption<global::GarteNex.Platform.Domain.Never>>>, global::GarteNex.Platform.Mvu.ViewError<global::GarteNex.Platform.Mvu.EntityStatusView<global::Microsoft.FSharp.Core.Unit>, global::GarteNex.Platform.Mvu.EntityStatusView<string>, global::GarteNex.Platform.Mvu.EntityStatusView<string>, global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>, global::GarteNex.Mobile.App.WhenNotAuthenticated.View> valueViewInfo, global::GarteNex.Platform.Mvu.ViewInfo.Builder a, global::GarteNex.Platform.Domain.Reader<global::GarteNex.Platform.Mvu.ViewEnvironment<global::GarteNex.Mobile.App.Shared.State, global::GarteNex.Mobile.App.Shared.Location, global::GarteNex.Mobile.App.Shared.Identity, global::System.DateTimeOffset, global::GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<global::Microsoft.FSharp.Core.Unit>>, global::GarteNex.Platform.Domain.Writer<global::GarteNex.Platform.Mvu.ViewOutput<global::GarteNex.Mobile.App.Shared.EntityTarget, global::GarteNex.Mobile.App.Shared.Location, global::GarteNex.Mobile.App.Shared.AppViewOutputValue<global::GarteNex.Mobile.App.Actions.View, global::GarteNex.Platform.Domain.MVOption<global::GarteNex.Platform.Domain.Never>>>, global::Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.FSharpValueOption<global::GarteNex.Mobile.App.Actions.View>, global::GarteNex.Platform.Mvu.ViewError<global::GarteNex.Platform.Mvu.EntityStatusView<global::Microsoft.FSharp.Core.Unit>, global::GarteNex.Platform.Mvu.EntityStatusView<string>, global::GarteNex.Platform.Mvu.EntityStatusView<string>, global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>>>> reader)
            {
                // The first two parameters come in the same order as in the other closure's
                // constructor. The third is the reader where that constructor takes an
                // environment. So code that switches between the two closures changes only the
                // last argument, and with it the input type of the resulting function.
                this.valueViewInfo = valueViewInfo;
                // The builder arrives as a and is kept as builder, the same as in
                // LocationViewClosureForNotAuthenticated.
                this.builder = a;
                // The reader's input type is the same ViewEnvironment type this closure receives
                // as its own argument. This is how an environment given at call time can feed the
                // reader, where the other closure relies on an environment stored at construction.
                // The reader's Writer logs the same ViewOutput type as this closure's result, but
                // its value is a value option of Actions.View, not the Identified shape.
                this.reader = reader;
            }
        }
        #endregion EnvironmentViewClosure
    }
}
