/*
 * Renders the page header together with a sign-in result that has already been read, inside a
 * Reader/Writer view pipeline. ReadSignInResultThenRenderHeader runs a reader that yields the
 * (sign-in result, header output) pair. It then hands that pair, with its builder and the same
 * environment, to a fresh RenderHeaderWithSignInResult. That function builds a header-specific
 * environment value from the header output and adapts the header module's view reader to the page
 * environment through LocalHeaderEnvironment. HeaderReaderBinder then binds it to the sign-in
 * result, so the final Writer carries the (header view, sign-in result) pair.
 * HeaderPairWithOutputValue holds a reader of that same pair, as a function whose success value
 * also carries an AppViewOutputValue.
 */
using System;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Actions;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;

namespace GarteNex.Mobile.App
{
    public static partial class ViewModule
    {
        internal sealed partial class RenderHeaderWithSignInResult<d, e, f, a, c, b> : global::Microsoft.FSharp.Core.FSharpFunc<global::System.ValueTuple<global::Microsoft.FSharp.Core.FSharpResult<GarteNex.Platform.Domain.Identified<GarteNex.Mobile.App.Shared.AuthenticatedIdentity,OkView>,ErrorView>,global::GarteNex.Mobile.App.Shared.Header.Output>,GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget,b,GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View,c>>,global::Microsoft.FSharp.Core.FSharpResult<global::System.ValueTuple<GarteNex.Mobile.App.Header.View,global::Microsoft.FSharp.Core.FSharpResult<GarteNex.Platform.Domain.Identified<GarteNex.Mobile.App.Shared.AuthenticatedIdentity,OkView>,ErrorView>>,GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<global::Microsoft.FSharp.Core.Unit>,GarteNex.Platform.Mvu.EntityStatusView<string>,d,e,f>>>>
        {
            /// <summary>
            /// Takes the (sign-in result, header output) pair and returns the Writer produced by
            /// running the combined header reader against the environment supplied at construction.
            /// Ok and Error sign-in results take exactly the same path here; nothing branches on
            /// them before the header is rendered.
            /// </summary>
            public override
            GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget,b,GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View,c>>,global::Microsoft.FSharp.Core.FSharpResult<global::System.ValueTuple<GarteNex.Mobile.App.Header.View,global::Microsoft.FSharp.Core.FSharpResult<GarteNex.Platform.Domain.Identified<GarteNex.Mobile.App.Shared.AuthenticatedIdentity,OkView>,ErrorView>>,GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<global::Microsoft.FSharp.Core.Unit>,GarteNex.Platform.Mvu.EntityStatusView<string>,d,e,f>>>
            Invoke(global::System.ValueTuple<global::Microsoft.FSharp.Core.FSharpResult<GarteNex.Platform.Domain.Identified<GarteNex.Mobile.App.Shared.AuthenticatedIdentity,OkView>,ErrorView>,global::GarteNex.Mobile.App.Shared.Header.Output> args)
            {
                // The final ViewInfo is typed over the page environment (value type a), not the
                // header's, so its Reader can be invoked with the same environment the caller
                // already holds.
                ViewInfo<ViewEnvironment<State,GarteNex.Mobile.App.Shared.Location,GarteNex.Mobile.App.Shared.Identity,DateTimeOffset,AppViewEnvironmentValue<a>>,ViewOutput<EntityTarget,b,AppViewOutputValue<GarteNex.Mobile.App.Actions.View,c>>,ViewError<EntityStatusView<Unit>,EntityStatusView<string>,d,e,f>,(GarteNex.Mobile.App.Header.View, FSharpResult<Identified<AuthenticatedIdentity,OkView>,ErrorView>)> result;
                (FSharpResult<Identified<AuthenticatedIdentity,OkView>,ErrorView>, GarteNex.Mobile.App.Shared.Header.Output) tuple =
                    args;
                (FSharpResult<Identified<AuthenticatedIdentity,OkView>,ErrorView>, GarteNex.Mobile.App.Shared.Header.Output) pair =
                    tuple;

                // The incoming tuple is split into its two parts. The sign-in result is only
                // carried forward to the binder, while the header output only feeds the header's
                // own environment.
                FSharpResult<Identified<AuthenticatedIdentity,OkView>,ErrorView> authenticated;
                GarteNex.Mobile.App.Shared.Header.Output headerOutput;
                authenticated = pair.Item1;
                headerOutput = pair.Item2;
                // The header environment is built from two fields of the header output. It is
                // created anew on each Invoke, so each render uses the header output from its own
                // input pair rather than a cached one.
                GarteNex.Mobile.App.Shared.Header.Environment headerEnvironment =
                    new global::GarteNex.Mobile.App.Shared.Header.Environment(headerOutput.cpw, headerOutput.cpx);

                ViewInfo<ViewEnvironment<State,GarteNex.Mobile.App.Shared.Location,GarteNex.Mobile.App.Shared.Identity,DateTimeOffset,AppViewEnvironmentValue<a>>,ViewOutput<EntityTarget,b,AppViewOutputValue<GarteNex.Mobile.App.Actions.View,c>>,ViewError<EntityStatusView<Unit>,EntityStatusView<string>,d,e,f>,GarteNex.Mobile.App.Header.View> headerInfo;
                // headerViewInfo and headerBuilt are typed over
                // AppViewEnvironmentValue<Header.Environment>, while headerInfo is typed over
                // AppViewEnvironmentValue<a>. The only difference is that one type argument, and
                // LocalHeaderEnvironment bridges it.
                ViewInfo<ViewEnvironment<State,GarteNex.Mobile.App.Shared.Location,GarteNex.Mobile.App.Shared.Identity,DateTimeOffset,AppViewEnvironmentValue<global::GarteNex.Mobile.App.Shared.Header.Environment>>,ViewOutput<EntityTarget,b,AppViewOutputValue<GarteNex.Mobile.App.Actions.View,c>>,ViewError<EntityStatusView<Unit>,EntityStatusView<string>,d,e,f>,GarteNex.Mobile.App.Header.View> headerViewInfo;
                ViewInfo<ViewEnvironment<State,GarteNex.Mobile.App.Shared.Location,GarteNex.Mobile.App.Shared.Identity,DateTimeOffset,AppViewEnvironmentValue<global::GarteNex.Mobile.App.Shared.Header.Environment>>,ViewOutput<EntityTarget,b,AppViewOutputValue<GarteNex.Mobile.App.Actions.View,c>>,ViewError<EntityStatusView<Unit>,EntityStatusView<string>,d,e,f>,GarteNex.Mobile.App.Header.View> headerBuilt;
                // headerReader expects the header's environment value, so it cannot be invoked
                // directly with the page environment passed to this function.
                Reader<ViewEnvironment<State,GarteNex.Mobile.App.Shared.Location,GarteNex.Mobile.App.Shared.Identity,DateTimeOffset,AppViewEnvironmentValue<global::GarteNex.Mobile.App.Shared.Header.Environment>>,Writer<ViewOutput<EntityTarget,b,AppViewOutputValue<GarteNex.Mobile.App.Actions.View,c>>,FSharpResult<GarteNex.Mobile.App.Header.View,ViewError<EntityStatusView<Unit>,EntityStatusView<string>,d,e,f>>>> headerReader;
                // The header module's info is instantiated with this page's ViewOutput and
                // ViewError types. Its Writer output and error cases therefore line up with the
                // page's without any conversion, and only the environment value type is left to
                // adapt.
                headerViewInfo = GarteNex.Mobile.App.Header.ViewModule.info<State,GarteNex.Mobile.App.Shared.Location,GarteNex.Mobile.App.Shared.Identity,DateTimeOffset,ViewOutput<EntityTarget,b,AppViewOutputValue<GarteNex.Mobile.App.Actions.View,c>>,ViewError<EntityStatusView<Unit>,EntityStatusView<string>,d,e,f>>();
                headerBuilt = headerViewInfo;
                // Only the Reader is taken from the header ViewInfo; the wrapper around it is
                // rebuilt below with the page environment type.
                headerReader = headerBuilt.ViewInfo;
                // From its types, LocalHeaderEnvironment accepts the page environment (value type
                // a) and is handed headerEnvironment to supply the value the inner header reader
                // needs. The wrapped reader is then placed back into a ViewInfo so it can be
                // passed on as headerInfo.ViewInfo.
                headerInfo = new ViewInfo<ViewEnvironment<State,GarteNex.Mobile.App.Shared.Location,GarteNex.Mobile.App.Shared.Identity,DateTimeOffset,AppViewEnvironmentValue<a>>,ViewOutput<EntityTarget,b,AppViewOutputValue<GarteNex.Mobile.App.Actions.View,c>>,ViewError<EntityStatusView<Unit>,EntityStatusView<string>,d,e,f>,GarteNex.Mobile.App.Header.View>(new Reader<ViewEnvironment<State,GarteNex.Mobile.App.Shared.Location,GarteNex.Mobile.App.Shared.Identity,DateTimeOffset,AppViewEnvironmentValue<a>>,Writer<ViewOutput<EntityTarget,b,AppViewOutputValue<GarteNex.Mobile.App.Actions.View,c>>,FSharpResult<GarteNex.Mobile.App.Header.View,ViewError<EntityStatusView<Unit>,EntityStatusView<string>,d,e,f>>>>(new ViewModule.LocalHeaderEnvironment<d,e,f,a,c,b>(headerEnvironment, headerReader)));
                // HeaderReaderBinder gets the builder, the unchanged sign-in result and the wrapped header reader. Its
                // Reader yields the (header view, sign-in result) pair declared for result, under
                // the same output and error types as the header.
                result = new ViewInfo<ViewEnvironment<State,GarteNex.Mobile.App.Shared.Location,GarteNex.Mobile.App.Shared.Identity,DateTimeOffset,AppViewEnvironmentValue<a>>,ViewOutput<EntityTarget,b,AppViewOutputValue<GarteNex.Mobile.App.Actions.View,c>>,ViewError<EntityStatusView<Unit>,EntityStatusView<string>,d,e,f>,(GarteNex.Mobile.App.Header.View, FSharpResult<Identified<AuthenticatedIdentity,OkView>,ErrorView>)>(new Reader<ViewEnvironment<State,GarteNex.Mobile.App.Shared.Location,GarteNex.Mobile.App.Shared.Identity,DateTimeOffset,AppViewEnvironmentValue<a>>,Writer<ViewOutput<EntityTarget,b,AppViewOutputValue<GarteNex.Mobile.App.Actions.View,c>>,FSharpResult<(GarteNex.Mobile.App.Header.View, FSharpResult<Identified<AuthenticatedIdentity,OkView>,ErrorView>),ViewError<EntityStatusView<Unit>,EntityStatusView<string>,d,e,f>>>>(new ViewModule.HeaderReaderBinder<d,e,f,a,c,b>(ViewInfoBuilder.viewInfo, authenticated, headerInfo.ViewInfo)));
                // The combined reader runs against the environment given at construction. That is
                // the same environment ReadSignInResultThenRenderHeader used for the pair reader,
                // so both steps read the same state, location, identity and time value.
                return result.ViewInfo.Reader.Invoke(environment);
            }
        }
        /// <summary>
        /// Holds a builder and a reader that yields the (sign-in result, header output) pair. That
        /// pair is the input consumed by RenderHeaderWithSignInResult.
        /// </summary>
        [global::System.Serializable]
        internal sealed class ReadSignInResultThenRenderHeader<d, e, f, a, c, b> : global::Microsoft.FSharp.Core.FSharpFunc<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State,GarteNex.Mobile.App.Shared.Location,GarteNex.Mobile.App.Shared.Identity,global::System.DateTimeOffset,GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>>,GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget,b,GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View,c>>,global::Microsoft.FSharp.Core.FSharpResult<global::System.ValueTuple<GarteNex.Mobile.App.Header.View,global::Microsoft.FSharp.Core.FSharpResult<GarteNex.Platform.Domain.Identified<GarteNex.Mobile.App.Shared.AuthenticatedIdentity,OkView>,ErrorView>>,GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<global::Microsoft.FSharp.Core.Unit>,GarteNex.Platform.Mvu.EntityStatusView<string>,d,e,f>>>>
        {
            /// <summary>
            /// Passed on unchanged to every RenderHeaderWithSignInResult created in Invoke.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public GarteNex.Platform.Mvu.ViewInfo.Builder builder;
            /// <summary>
            /// The success value of this reader is exactly the input RenderHeaderWithSignInResult
            /// takes. Its Writer output and error types match those of the final result, so the two
            /// steps chain without converting either side.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public Reader<ViewEnvironment<GarteNex.Mobile.App.Shared.State,GarteNex.Mobile.App.Shared.Location,GarteNex.Mobile.App.Shared.Identity,global::System.DateTimeOffset,GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>>,Writer<ViewOutput<EntityTarget,b,AppViewOutputValue<GarteNex.Mobile.App.Actions.View,c>>,global::Microsoft.FSharp.Core.FSharpResult<(FSharpResult<Identified<AuthenticatedIdentity,OkView>,ErrorView>, GarteNex.Mobile.App.Shared.Header.Output),ViewError<EntityStatusView<Unit>,EntityStatusView<string>,d,e,f>>>>
            reader;

            /// <summary>
            /// Stores both values as given; no reader runs until Invoke is called with an
            /// environment.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal ReadSignInResultThenRenderHeader(GarteNex.Platform.Mvu.ViewInfo.Builder builder, Reader<ViewEnvironment<GarteNex.Mobile.App.Shared.State,GarteNex.Mobile.App.Shared.Location,GarteNex.Mobile.App.Shared.Identity,global::System.DateTimeOffset,GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>>,Writer<ViewOutput<EntityTarget,b,AppViewOutputValue<GarteNex.Mobile.App.Actions.View,c>>,global::Microsoft.FSharp.Core.FSharpResult<(FSharpResult<Identified<AuthenticatedIdentity,OkView>,ErrorView>, GarteNex.Mobile.App.Shared.Header.Output),ViewError<EntityStatusView<Unit>,EntityStatusView<string>,d,e,f>>>> reader)
            {
                this.builder = builder;
                this.reader = reader;
            }

            /// <summary>
            /// Runs the pair reader first, then uses Then to pass its success value to a new
            /// RenderHeaderWithSignInResult that gets this builder and the same environment. A new
            /// instance is created for every call, so nothing is shared between invocations except
            /// the two stored fields. Reusing the environment keeps the header render consistent
            /// with the data the pair was read from.
            /// </summary>
            public override Writer<ViewOutput<EntityTarget,b,AppViewOutputValue<GarteNex.Mobile.App.Actions.View,c>>,FSharpResult<(GarteNex.Mobile.App.Header.View, FSharpResult<Identified<AuthenticatedIdentity,OkView>,ErrorView>),ViewError<EntityStatusView<Unit>,EntityStatusView<string>,d,e,f>>> Invoke(ViewEnvironment<State,GarteNex.Mobile.App.Shared.Location,GarteNex.Mobile.App.Shared.Identity,DateTimeOffset,AppViewEnvironmentValue<a>> environment) =>
                Then(reader.Reader.Invoke(environment), pair => new RenderHeaderWithSignInResult<d, e, f, a, c, b>(builder, environment).Invoke(pair));
        }
        [global::System.Serializable]
        internal sealed partial class HeaderPairWithOutputValue<d, e, f, a, c, b> : global::Microsoft.FSharp.Core.FSharpFunc<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State,GarteNex.Mobile.App.Shared.Location,GarteNex.Mobile.App.Shared.Identity,global::System.DateTimeOffset,GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>>,GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget,b,GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View,c>>,global::Microsoft.FSharp.Core.FSharpResult<global::System.ValueTuple<global::System.ValueTuple<GarteNex.Mobile.App.Header.View,global::Microsoft.FSharp.Core.FSharpResult<GarteNex.Platform.Domain.Identified<GarteNex.Mobile.App.Shared.AuthenticatedIdentity,OkView>,ErrorView>>,GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View,c>>,GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<global::Microsoft.FSharp.Core.Unit>,GarteNex.Platform.Mvu.EntityStatusView<string>,d,e,f>>>>
        {
            /// <summary>
            /// Reader that yields the (header view, sign-in result) pair, the same shape RenderHeaderWithSignInResult
            /// produces. Its Writer error case is the page's ViewError.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public Reader<ViewEnvironment<GarteNex.Mobile.App.Shared.State,GarteNex.Mobile.App.Shared.Location,GarteNex.Mobile.App.Shared.Identity,global::System.DateTimeOffset,GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>>,Writer<ViewOutput<EntityTarget,b,AppViewOutputValue<GarteNex.Mobile.App.Actions.View,c>>,global::Microsoft.FSharp.Core.FSharpResult<(GarteNex.Mobile.App.Header.View, FSharpResult<Identified<AuthenticatedIdentity,OkView>,ErrorView>),ViewError<EntityStatusView<Unit>,EntityStatusView<string>,d,e,f>>>>
            ma;

            /// <summary>
            /// Takes only the pair reader. The function's result type pairs that (header view,
            /// sign-in result) value with an AppViewOutputValue&lt;View, c&gt;, under the same
            /// ViewError as ma.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal HeaderPairWithOutputValue(Reader<ViewEnvironment<GarteNex.Mobile.App.Shared.State,GarteNex.Mobile.App.Shared.Location,GarteNex.Mobile.App.Shared.Identity,global::System.DateTimeOffset,GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>>,Writer<ViewOutput<EntityTarget,b,AppViewOutputValue<GarteNex.Mobile.App.Actions.View,c>>,global::Microsoft.FSharp.Core.FSharpResult<(GarteNex.Mobile.App.Header.View, FSharpResult<Identified<AuthenticatedIdentity,OkView>,ErrorView>),ViewError<EntityStatusView<Unit>,EntityStatusView<string>,d,e,f>>>> ma)
            {
                // Stored without checks; ma is only read when the function is invoked.
                this.ma = ma;
            }
        }
    }
}
