/*
 * Builds the root view for an environment whose location is optional.
 * RootViewForLocationAndIdentity only keeps such an environment. ContentViewForRequestedIdentity
 * is an F# function over that environment: it runs a content reader and, on success, wraps the
 * content with the identity given at construction. Its output alias, AppOutput, differs from
 * ActionsOutput by putting MVOption<Never> where Actions.View would go.
 */
using System;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;

namespace GarteNex.Mobile.App
{
    using Env = GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.Identity, System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<Microsoft.FSharp.Core.Unit>>;
    using OptionalLocationEnv = GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, Microsoft.FSharp.Core.FSharpValueOption<GarteNex.Mobile.App.Shared.Location>, GarteNex.Mobile.App.Shared.Identity, System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<Microsoft.FSharp.Core.Unit>>;
    using ActionsOutput = GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>>>;
    using AppOutput = GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>, GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>>>;
    using ActionsValue = GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>>;
    using ViewErr = GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, GarteNex.Platform.Mvu.EntityStatusView<string>, Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>;
    using AuthResult = Microsoft.FSharp.Core.FSharpResult<GarteNex.Platform.Domain.Identified<GarteNex.Mobile.App.Shared.AuthenticatedIdentity, OkView>, ErrorView>;
    using HeaderView = GarteNex.Mobile.App.Header.View;
    using HeaderOutput = GarteNex.Mobile.App.Shared.Header.Output;
    using AppLocation = GarteNex.Mobile.App.Shared.Location;
    using AppIdentity = GarteNex.Mobile.App.Shared.Identity;

    public static partial class ViewModule
    {
        internal sealed partial class RootViewForLocationAndIdentity
        {
            /// <summary>
            /// Environment whose location slot is FSharpValueOption&lt;Location&gt;, so it may hold
            /// no location.
            /// </summary>
            public OptionalLocationEnv environment;

            internal RootViewForLocationAndIdentity(OptionalLocationEnv environment) => this.environment = environment;
        }

        /// <summary>
        /// Tags the content with the requested identity (ViewOfContentForIdentity); an error and the output pass through.
        /// </summary>
        internal sealed class ContentViewForRequestedIdentity : FSharpFunc<OptionalLocationEnv, Writer<AppOutput, FSharpResult<View, ViewErr>>>
        {
            /// <summary>
            /// Identity fixed at construction; the environment's own identity is not consulted when
            /// the content is tagged.
            /// </summary>
            public AppIdentity identity;
            /// <summary>
            /// Reader that produces the content before it is tied to an identity.
            /// </summary>
            public Reader<OptionalLocationEnv, Writer<AppOutput, FSharpResult<ViewContent, ViewErr>>> reader;

            internal ContentViewForRequestedIdentity(AppIdentity identity, Reader<OptionalLocationEnv, Writer<AppOutput, FSharpResult<ViewContent, ViewErr>>> reader)
            {
                this.identity = identity;
                this.reader = reader;
            }

            /// <summary>
            /// Runs the reader once; the identity affects only the Ok value.
            /// </summary>
            public override Writer<AppOutput, FSharpResult<View, ViewErr>> Invoke(OptionalLocationEnv environment)
            {
                var written = reader.Reader.Invoke(environment);
                // A fresh ViewOfContentForIdentity holding the stored identity is made on each
                // call, and Map applies it only to Ok content to produce a View.
                return new(ResultModule.Map(new ViewOfContentForIdentity(identity), written.Value), written.Output);
            }
        }
    }
}
