/*
 * Builds the view description for the page describing domestic violence: a reader over any
 * environment that always succeeds with View.WhatIsDomesticViolence. Empty header, app value and
 * view output records are combined, with only the header's second field replaced by a fixed
 * string. A validator ViewInfo wraps a writer holding Ok unit and that output. The returned
 * ViewInfo invokes the validator's reader and maps its Ok unit to the view case, passing the
 * output through.
 */
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;

namespace GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence.WhatIsDomesticViolence
{
    /// <summary>
    /// The one case here is what the page's ViewInfo reports once validation succeeds.
    /// </summary>
    public enum View
    {
        WhatIsDomesticViolence
    }

    [CompilationMapping(SourceConstructFlags.Module)]
    public static class ViewModule
    {
        public static ViewInfo<TEnvironment, ViewOutput<TNavigation, TViewOut, AppViewOutputValue<TAction, TExternal>>, TError, View> info<TEnvironment, TNavigation, TViewOut, TAction, TExternal, TError>()
        {
            var emptyHeader = Shared.Header.OutputModule.empty;
            // The back setting comes from the empty header; the second field becomes ValueSome of
            // a fixed string inside an MVOption.
            var header = new Shared.Header.Output(
                emptyHeader.Back,
                MVOption<string>.NewMVOption(FSharpValueOption<string>.NewValueSome("unWomanHeader1")));

            var emptyValue = AppViewOutputValue.empty<TAction, TExternal>();
            // Every field except the header comes from the empty value, so no pending flag, tab,
            // actions, notification token, unread messages or toasts are emitted.
            var value = new AppViewOutputValue<TAction, TExternal>(
                emptyValue.IsPending, emptyValue.NavigationItem, header, emptyValue.Actions, emptyValue.NotificationTokenUpdate, emptyValue.UnreadOnlineMessages, emptyValue.Toasts);

            // Only Value is replaced below, so expiration, entity targets, connectivity issues and
            // redirect location keep their empty values.
            var emptyOutput = Monoid.Empty<ViewOutput<TNavigation, TViewOut, AppViewOutputValue<TAction, TExternal>>>();
            var output = new ViewOutput<TNavigation, TViewOut, AppViewOutputValue<TAction, TExternal>>(
                emptyOutput.Expiration, emptyOutput.EntityTargets, emptyOutput.ConnectivityIssues, emptyOutput.RedirectLocation, value);

            var validated = new Writer<ViewOutput<TNavigation, TViewOut, AppViewOutputValue<TAction, TExternal>>, FSharpResult<Unit, TError>>(
                FSharpResult<Unit, TError>.NewOk((Unit)null), output);

            // The validator's function discards its environment and hands back the prebuilt
            // writer, so it has no inputs that could make it fail.
            var validator = new ViewInfo<TEnvironment, ViewOutput<TNavigation, TViewOut, AppViewOutputValue<TAction, TExternal>>, TError, Unit>(
                new Reader<TEnvironment, Writer<ViewOutput<TNavigation, TViewOut, AppViewOutputValue<TAction, TExternal>>, FSharpResult<Unit, TError>>>(
                    FuncConvert.FromFunc<TEnvironment, Writer<ViewOutput<TNavigation, TViewOut, AppViewOutputValue<TAction, TExternal>>, FSharpResult<Unit, TError>>>(_ => validated)));

            var reader = validator.ViewInfo;

            return new ViewInfo<TEnvironment, ViewOutput<TNavigation, TViewOut, AppViewOutputValue<TAction, TExternal>>, TError, View>(
                new Reader<TEnvironment, Writer<ViewOutput<TNavigation, TViewOut, AppViewOutputValue<TAction, TExternal>>, FSharpResult<View, TError>>>(
                    FuncConvert.FromFunc<TEnvironment, Writer<ViewOutput<TNavigation, TViewOut, AppViewOutputValue<TAction, TExternal>>, FSharpResult<View, TError>>>(environment =>
                    {
                        // Because the validator's result is Ok unit, ResultModule.Map yields Ok
                        // View.WhatIsDomesticViolence; the output from the validator is reused as
                        // is.
                        var result = reader.Reader.Invoke(environment);
                        return new Writer<ViewOutput<TNavigation, TViewOut, AppViewOutputValue<TAction, TExternal>>, FSharpResult<View, TError>>(
                            ResultModule.Map(FuncConvert.FromFunc<Unit, View>(_ => View.WhatIsDomesticViolence), result.Value),
                            result.Output);
                    })));
        }
    }
}
