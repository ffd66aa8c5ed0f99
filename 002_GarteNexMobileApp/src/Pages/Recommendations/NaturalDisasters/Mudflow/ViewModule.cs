/*
 * Builds the view description for the mudflow recommendation page: a reader that ignores its
 * environment and yields View.Mudflow as an Ok result, together with a view output whose header
 * carries "mudflow" while every other field comes from the matching empty value. A unit-valued
 * info is assembled first, then its reader is wrapped so the Ok unit becomes the view while the
 * output passes through unchanged.
 */
namespace GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Mudflow;

using GarteNex.Mobile.App.Shared;
using GarteNex.Mobile.App.Shared.Header;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using Microsoft.FSharp.Core;

public static class ViewModule
{
    public static ViewInfo<TEnv, ViewOutput<TEntityTarget, TConnectivityIssue, AppViewOutputValue<TMsg, TPage>>, TError, View> info<TEnv, TEntityTarget, TConnectivityIssue, TMsg, TPage, TError>()
    {
        Output emptyHeader = OutputModule.empty;
        // Keeps the empty header's Back and replaces only the second field with a present
        // "mudflow" option.
        var header = new Output(
            emptyHeader.Back,
            MVOption<string>.NewMVOption(FSharpValueOption<string>.NewValueSome("mudflow")));

        AppViewOutputValue<TMsg, TPage> emptyValue = AppViewOutputValue.empty<TMsg, TPage>();
        // Only the header differs from the empty value; pending state, navigation, actions,
        // notification token, unread messages and toasts stay empty.
        var value = new AppViewOutputValue<TMsg, TPage>(
            emptyValue.IsPending,
            emptyValue.NavigationItem,
            header,
            emptyValue.Actions,
            emptyValue.NotificationTokenUpdate,
            emptyValue.UnreadOnlineMessages,
            emptyValue.Toasts);

        ViewOutput<TEntityTarget, TConnectivityIssue, AppViewOutputValue<TMsg, TPage>> emptyOutput =
            Monoid.Empty<ViewOutput<TEntityTarget, TConnectivityIssue, AppViewOutputValue<TMsg, TPage>>>();
        var output = new ViewOutput<TEntityTarget, TConnectivityIssue, AppViewOutputValue<TMsg, TPage>>(
            emptyOutput.Expiration,
            emptyOutput.EntityTargets,
            emptyOutput.ConnectivityIssues,
            emptyOutput.RedirectLocation,
            value);

        // F# unit is represented as null in C#, so this is Ok(()).
        var writer = new Writer<ViewOutput<TEntityTarget, TConnectivityIssue, AppViewOutputValue<TMsg, TPage>>, FSharpResult<Unit, TError>>(
            FSharpResult<Unit, TError>.NewOk(null),
            output);

        // The environment is discarded, so every invocation returns this same writer.
        var unitInfo = new ViewInfo<TEnv, ViewOutput<TEntityTarget, TConnectivityIssue, AppViewOutputValue<TMsg, TPage>>, TError, Unit>(
            new Reader<TEnv, Writer<ViewOutput<TEntityTarget, TConnectivityIssue, AppViewOutputValue<TMsg, TPage>>, FSharpResult<Unit, TError>>>(
                FSharpFunc<TEnv, Writer<ViewOutput<TEntityTarget, TConnectivityIssue, AppViewOutputValue<TMsg, TPage>>, FSharpResult<Unit, TError>>>.FromConverter(_ => writer)));

        var unitReader = unitInfo.ViewInfo;
        var toView = FSharpFunc<Unit, View>.FromConverter(_ => View.Mudflow);

        return new ViewInfo<TEnv, ViewOutput<TEntityTarget, TConnectivityIssue, AppViewOutputValue<TMsg, TPage>>, TError, View>(
            new Reader<TEnv, Writer<ViewOutput<TEntityTarget, TConnectivityIssue, AppViewOutputValue<TMsg, TPage>>, FSharpResult<View, TError>>>(
                FSharpFunc<TEnv, Writer<ViewOutput<TEntityTarget, TConnectivityIssue, AppViewOutputValue<TMsg, TPage>>, FSharpResult<View, TError>>>.FromConverter(environment =>
                {
                    // ResultModule.Map applies toView to an Ok value and leaves an Error
                    // untouched, turning Ok(()) into Ok(View.Mudflow).
                    var result = unitReader.Reader.Invoke(environment);
                    return new Writer<ViewOutput<TEntityTarget, TConnectivityIssue, AppViewOutputValue<TMsg, TPage>>, FSharpResult<View, TError>>(
                        ResultModule.Map(toView, result.Value),
                        result.Output);
                })));
    }
}
