using System;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;

namespace GarteNex.Mobile.App
{
    public static partial class ViewModule
    {
        internal sealed partial class xu<d, e, f, a, c, b>
        {
            /// <summary>
            /// Reads the location, then the actions panel that a signed-out user may have open there,
            /// writes it, and shows the sign-in screen (yf).
            /// </summary>
            public override Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> Invoke(ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>> environment) =>
                Then(reader.Reader.Invoke(environment), location => Then(NotAuthenticatedActions<d, e, f, a, c, b>(location).Reader.Invoke(environment), action =>
                {
                    FSharpFunc<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>> written = action.IsSome
                        ? new ya<d, e, f, a, c, b>(WriteActions<b, c, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>(action.Item))
                        : new yb<d, e, f, a, c, b>(new(FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>.NewOk(null), Monoid.Empty<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>>()));
                    return new yf<d, e, f, a, c, b>(valueViewInfo, dei, new(written)).Invoke(environment);
                }));
        }

        /// <summary>
        /// The actions panel that a signed-out user may have open at the location: the terms and
        /// conditions or the language choice; any other (or none) gives ValueNone.
        /// </summary>
        internal static Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpValueOption<Actions.View>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>> NotAuthenticatedActions<d, e, f, a, c, b>(Location location)
        {
            if (location.Actions.IsSome)
            {
                var actions = location.Actions.Value;
                if (actions.IsTermsAndConditions)
                {
                    return new(new xy<d, e, f, a, c, b>(Actions.ViewModule.infoWhenTermsAndConditions<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>, ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>().ViewInfo));
                }
                if (actions.IsLanguage)
                {
                    return new(new xy<d, e, f, a, c, b>(Actions.ViewModule.infoWhenLanguage<State, Location, Identity, DateTimeOffset, a, ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>().ViewInfo));
                }
            }
            return new(new xz<d, e, f, a, c, b>(new(FSharpResult<FSharpValueOption<Actions.View>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>.NewOk(FSharpValueOption<Actions.View>.ValueNone), Monoid.Empty<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>>())));
        }
    }
}
