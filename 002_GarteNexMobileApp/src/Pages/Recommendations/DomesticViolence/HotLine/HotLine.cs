/*
 * Builds the view description for the hot line page, which ignores its environment and always
 * yields View.HotLine. It starts from empty header, value and output records and replaces only the
 * header, setting its second field to a fixed string. That output is paired with an Ok unit result
 * in a writer and wrapped in a reader-based ViewInfo that acts as a validator. The returned
 * ViewInfo runs that reader and maps Ok unit to View.HotLine, keeping the same output.
 */
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;

namespace GarteNex.Mobile.App.Pages.Recommendations.DomesticViolence.HotLine
{
    /// <summary>
    /// The single case is the value the returned ViewInfo yields on success.
    /// </summary>
    public enum View
    {
        HotLine
    }

    [CompilationMapping(SourceConstructFlags.Module)]
    public static class ViewModule
    {
        public static ViewInfo<TEnvironment, ViewOutput<TNavigation, TViewOut, AppViewOutputValue<TAction, TExternal>>, TError, View> info<TEnvironment, TNavigation, TViewOut, TAction, TExternal, TError>()
        {
            var emptyHeader = Shared.Header.OutputModule.empty;
            // Back is copied from the empty header; only the second field changes, set to
            // ValueSome of a fixed string wrapped in an MVOption.
            var header = new Shared.Header.Output(
                emptyHeader.Back,
                MVOption<string>.NewMVOption(FSharpValueOption<string>.NewValueSome("unWomanHotLine")));

            var emptyValue = AppViewOutputValue.empty<TAction, TExternal>();
            // Only the header differs from the empty value, so the pending flag, tab, actions,
            // notification token, unread messages and toasts stay empty.
            var value = new AppViewOutputValue<TAction, TExternal>(
                emptyValue.IsPending, emptyValue.NavigationItem, header, emptyValue.Actions, emptyValue.NotificationTokenUpdate, emptyValue.UnreadOnlineMessages, emptyValue.Toasts);

            // Expiration, entity targets, connectivity issues and redirect location stay at the
            // monoid's empty value, so only Value carries anything.
            var emptyOutput = Monoid.Empty<ViewOutput<TNavigation, TViewOut, AppViewOutputValue<TAction, TExternal>>>();
            var output = new ViewOutput<TNavigation, TViewOut, AppViewOutputValue<TAction, TExternal>>(
                emptyOutput.Expiration, emptyOutput.EntityTargets, emptyOutput.ConnectivityIssues, emptyOutput.RedirectLocation, value);

            // This writer is built once per info call, and the reader below returns the same
            // instance for every environment.
            var validated = new Writer<ViewOutput<TNavigation, TViewOut, AppViewOutputValue<TAction, TExternal>>, FSharpResult<Unit, TError>>(
                FSharpResult<Unit, TError>.NewOk((Unit)null), output);

            var validator = new ViewInfo<TEnvironment, ViewOutput<TNavigation, TViewOut, AppViewOutputValue<TAction, TExternal>>, TError, Unit>(
                new Reader<TEnvironment, Writer<ViewOutput<TNavigation, TViewOut, AppViewOutputValue<TAction, TExternal>>, FSharpResult<Unit, TError>>>(
                    FuncConvert.FromFunc<TEnvironment, Writer<ViewOutput<TNavigation, TViewOut, AppViewOutputValue<TAction, TExternal>>, FSharpResult<Unit, TError>>>(_ => validated)));

            var reader = validator.ViewInfo;

            return new ViewInfo<TEnvironment, ViewOutput<TNavigation, TViewOut, AppViewOutputValue<TAction, TExternal>>, TError, View>(
                new Reader<TEnvironment, Writer<ViewOutput<TNavigation, TViewOut, AppViewOutputValue<TAction, TExternal>>, FSharpResult<View, TError>>>(
                    FuncConvert.FromFunc<TEnvironment, Writer<ViewOutput<TNavigation, TViewOut, AppViewOutputValue<TAction, TExternal>>, FSharpResult<View, TError>>>(environment =>
                    {
                        // result.Value is always Ok unit here, so Map turns it into Ok
                        // View.HotLine, and result.Output passes through unchanged.
                        var result = reader.Reader.Invoke(environment);
                        return new Writer<ViewOutput<TNavigation, TViewOut, AppViewOutputValue<TAction, TExternal>>, FSharpResult<View, TError>>(
                            ResultModule.Map(FuncConvert.FromFunc<Unit, View>(_ => View.HotLine), result.Value),
                            result.Output);
                    })));
        }
    }
}
