/*
 * Builds the view description for the profile tab from three parts and hands them to a bind step.
 * The page part only marks the profile navigation item. The title part only sets the header title.
 * The content part reads the profile through infoWhenOk and reshapes its result and error types.
 * The page and title outputs are built once, when info runs, and passed in as ready values. Two
 * small function classes go with this: one returns the identity held in a view environment, and
 * one carries a Reader field named ma.
 */
using System;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using Unit = Microsoft.FSharp.Core.Unit;
using Header = GarteNex.Mobile.App.Shared.Header;
using NavigationItem = GarteNex.Mobile.App.Shared.TabBar.NavigationItem;
using Initiator = GarteNex.Shared.Initiator;

namespace GarteNex.Mobile.App.Pages.Profile
{
    public static partial class ViewModule
    {
        /// <summary>
        /// Each call builds a fresh set of parts and nothing is kept between calls. The seven type
        /// parameters only pass through to the environment, output and error types.
        /// </summary>
        public static ViewInfo<ViewEnvironment<State, AppEvent, AuthenticatedIdentity, AppMessage, Message>, ViewOutput<EntityTarget, AppRequest, AppViewOutputValue<AppCommand, ILogger>>, AppAnnotatedError, View> info<AppEvent, AppMessage, Message, AppRequest, AppCommand, ILogger, AppAnnotatedError>()
        {
            var emptyPageValue = AppViewOutputValue.empty<AppCommand, ILogger>();
            // Every field is copied from the empty value except NavigationItem, so this part
            // contributes only the profile tab selection.
            var pageValue = new AppViewOutputValue<AppCommand, ILogger>(
                emptyPageValue.IsPending,
                MVOption<NavigationItem>.NewMVOption(FSharpValueOption<NavigationItem>.NewValueSome(NavigationItem.Profile)),
                emptyPageValue.HeaderOutput,
                emptyPageValue.Actions,
                emptyPageValue.NotificationTokenUpdate,
                emptyPageValue.UnreadOnlineMessages,
                emptyPageValue.Toasts);
            // Starting from the monoid's empty ViewOutput keeps expiration, entity targets,
            // connectivity issues and redirect location at their neutral values, so only the value
            // field carries this part's data.
            var emptyPageOutput = Monoid.Empty<ViewOutput<EntityTarget, AppRequest, AppViewOutputValue<AppCommand, ILogger>>>();
            var pageOutput = new ViewOutput<EntityTarget, AppRequest, AppViewOutputValue<AppCommand, ILogger>>(
                emptyPageOutput.Expiration,
                emptyPageOutput.EntityTargets,
                emptyPageOutput.ConnectivityIssues,
                emptyPageOutput.RedirectLocation,
                pageValue);
            // F# represents the unit value as null in .NET, so null here is unit, paired with the
            // page output.
            var pageWriter = new Writer<ViewOutput<EntityTarget, AppRequest, AppViewOutputValue<AppCommand, ILogger>>, Unit>(null, pageOutput);
            // The unit value is wrapped as Ok, so this part carries no error, and the output is
            // passed through unchanged.
            var pageResult = new Writer<ViewOutput<EntityTarget, AppRequest, AppViewOutputValue<AppCommand, ILogger>>, FSharpResult<Unit, AppAnnotatedError>>(
                FSharpResult<Unit, AppAnnotatedError>.NewOk(pageWriter.Value),
                pageWriter.Output);
            // ReturnUnitWriter receives the finished Writer and serves as the Reader's function.
            // The Unit result type means the page part yields no view value of its own.
            var page = new ViewInfo<ViewEnvironment<State, AppEvent, AuthenticatedIdentity, AppMessage, Message>, ViewOutput<EntityTarget, AppRequest, AppViewOutputValue<AppCommand, ILogger>>, AppAnnotatedError, Unit>(
                new Reader<ViewEnvironment<State, AppEvent, AuthenticatedIdentity, AppMessage, Message>, Writer<ViewOutput<EntityTarget, AppRequest, AppViewOutputValue<AppCommand, ILogger>>, FSharpResult<Unit, AppAnnotatedError>>>(
                    new ReturnUnitWriter<AppEvent, AppMessage, Message, AppRequest, AppCommand, ILogger, AppAnnotatedError>(pageResult)));

            var emptyHeader = Shared.Header.OutputModule.empty;
            // Back is kept from the empty header, and only the title is set, to the literal
            // "profile".
            var header = new Shared.Header.Output(
                emptyHeader.Back,
                MVOption<string>.NewMVOption(FSharpValueOption<string>.NewValueSome("profile")));
            // A separate empty value is used so this part carries only the header and leaves
            // NavigationItem at its empty value.
            var emptyTitleValue = AppViewOutputValue.empty<AppCommand, ILogger>();
            var titleValue = new AppViewOutputValue<AppCommand, ILogger>(
                emptyTitleValue.IsPending,
                emptyTitleValue.NavigationItem,
                header,
                emptyTitleValue.Actions,
                emptyTitleValue.NotificationTokenUpdate,
                emptyTitleValue.UnreadOnlineMessages,
                emptyTitleValue.Toasts);
            // Built the same way as the page output, differing only in the value passed last.
            var emptyTitleOutput = Monoid.Empty<ViewOutput<EntityTarget, AppRequest, AppViewOutputValue<AppCommand, ILogger>>>();
            var titleOutput = new ViewOutput<EntityTarget, AppRequest, AppViewOutputValue<AppCommand, ILogger>>(
                emptyTitleOutput.Expiration,
                emptyTitleOutput.EntityTargets,
                emptyTitleOutput.ConnectivityIssues,
                emptyTitleOutput.RedirectLocation,
                titleValue);
            var titleWriter = new Writer<ViewOutput<EntityTarget, AppRequest, AppViewOutputValue<AppCommand, ILogger>>, Unit>(null, titleOutput);
            var titleResult = new Writer<ViewOutput<EntityTarget, AppRequest, AppViewOutputValue<AppCommand, ILogger>>, FSharpResult<Unit, AppAnnotatedError>>(
                FSharpResult<Unit, AppAnnotatedError>.NewOk(titleWriter.Value),
                titleWriter.Output);
            // ReturnUnitWriterSecond is used here instead of ReturnUnitWriter. Both receive a
            // ready Writer whose value is Ok unit.
            var title = new ViewInfo<ViewEnvironment<State, AppEvent, AuthenticatedIdentity, AppMessage, Message>, ViewOutput<EntityTarget, AppRequest, AppViewOutputValue<AppCommand, ILogger>>, AppAnnotatedError, Unit>(
                new Reader<ViewEnvironment<State, AppEvent, AuthenticatedIdentity, AppMessage, Message>, Writer<ViewOutput<EntityTarget, AppRequest, AppViewOutputValue<AppCommand, ILogger>>, FSharpResult<Unit, AppAnnotatedError>>>(
                    new ReturnUnitWriterSecond<AppEvent, AppMessage, Message, AppRequest, AppCommand, ILogger, AppAnnotatedError>(titleResult)));

            // The two object type arguments fill the extra error slots and must match the object,
            // object positions in the ViewError type of profile below, or the constructor call
            // will not type-check.
            var identified = infoWhenOk<AppEvent, AppMessage, Message, AppRequest, AppCommand, ILogger, object, object>();
            // MapToOkResult takes the ViewInfo from identified. By the declared types, its value
            // becomes a nested result, with Identified on Ok and ErrorView on Error, while the
            // outer error channel stays ViewError.
            var profile = new ViewInfo<ViewEnvironment<State, AppEvent, AuthenticatedIdentity, AppMessage, Message>, ViewOutput<EntityTarget, AppRequest, AppViewOutputValue<AppCommand, ILogger>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, object, object, Unit>, FSharpResult<Identified<Initiator.Key, OkView>, ErrorView>>(
                new Reader<ViewEnvironment<State, AppEvent, AuthenticatedIdentity, AppMessage, Message>, Writer<ViewOutput<EntityTarget, AppRequest, AppViewOutputValue<AppCommand, ILogger>>, FSharpResult<FSharpResult<Identified<Initiator.Key, OkView>, ErrorView>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, object, object, Unit>>>>(
                    new MapToOkResult<AppEvent, AppMessage, Message, AppRequest, AppCommand, ILogger>(identified.ViewInfo)));
            // ResultReaderFunc wraps the ViewInfo of profile. The type change shows the ViewError
            // channel becoming AppAnnotatedError, so content has the same error type as page and
            // title, which all three need to share to be passed to ViewBindFunc together.
            var content = new ViewInfo<ViewEnvironment<State, AppEvent, AuthenticatedIdentity, AppMessage, Message>, ViewOutput<EntityTarget, AppRequest, AppViewOutputValue<AppCommand, ILogger>>, AppAnnotatedError, FSharpResult<Identified<Initiator.Key, OkView>, ErrorView>>(
                new Reader<ViewEnvironment<State, AppEvent, AuthenticatedIdentity, AppMessage, Message>, Writer<ViewOutput<EntityTarget, AppRequest, AppViewOutputValue<AppCommand, ILogger>>, FSharpResult<FSharpResult<Identified<Initiator.Key, OkView>, ErrorView>, AppAnnotatedError>>>(
                    new ResultReaderFunc<AppEvent, AppMessage, Message, AppRequest, AppCommand, ILogger, AppAnnotatedError>(profile.ViewInfo)));

            // ViewBindFunc receives page, title and content in that order and produces the final
            // View, with AppAnnotatedError as the only error type.
            return new ViewInfo<ViewEnvironment<State, AppEvent, AuthenticatedIdentity, AppMessage, Message>, ViewOutput<EntityTarget, AppRequest, AppViewOutputValue<AppCommand, ILogger>>, AppAnnotatedError, View>(
                new Reader<ViewEnvironment<State, AppEvent, AuthenticatedIdentity, AppMessage, Message>, Writer<ViewOutput<EntityTarget, AppRequest, AppViewOutputValue<AppCommand, ILogger>>, FSharpResult<View, AppAnnotatedError>>>(
                    new ViewBindFunc<AppEvent, AppMessage, Message, AppRequest, AppCommand, ILogger, AppAnnotatedError>(page.ViewInfo, title.ViewInfo, content.ViewInfo)));
        }

        /// <summary>
        /// A function object that returns the Identity of a view environment. It holds no fields,
        /// so a single instance can be reused, and dui holds that instance.
        /// </summary>
        [Serializable]
        internal sealed class ProfileIdentityOfEnvironment<AppEvent, AppMessage, Message> : FSharpFunc<ViewEnvironment<State, AppEvent, AuthenticatedIdentity, AppMessage, Message>, AuthenticatedIdentity>
        {
            internal static readonly ProfileIdentityOfEnvironment<AppEvent, AppMessage, Message> dui = new ProfileIdentityOfEnvironment<AppEvent, AppMessage, Message>();

            internal ProfileIdentityOfEnvironment()
            {
            }

            public override AuthenticatedIdentity Invoke(ViewEnvironment<State, AppEvent, AuthenticatedIdentity, AppMessage, Message> viewEnvironment)
            {
                // Reads the Identity directly from the environment, with no check or conversion.
                return viewEnvironment.Identity;
            }
        }

        [Serializable]
        internal sealed partial class LiftIdentity<a, b, c, g, h, d, e, f> : FSharpFunc<ViewEnvironment<State, a, AuthenticatedIdentity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<AuthenticatedIdentity, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, Unit>>>>
        {
            /// <summary>
            /// This Reader maps the view environment to an AuthenticatedIdentity. The declared
            /// function type of the class wraps that identity in a Writer holding a Result, with
            /// ViewError as the error.
            /// </summary>
            public Reader<ViewEnvironment<State, a, AuthenticatedIdentity, b, c>, AuthenticatedIdentity> ma;
        }
    }
}
