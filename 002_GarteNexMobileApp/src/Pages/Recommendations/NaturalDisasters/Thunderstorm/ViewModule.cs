/*
 * Builds a fixed view description for a page whose result always carries View.thunderstorm, and
 * whose written output has a header holding the string "thunderstorm". All other output fields
 * keep their empty defaults. A unit-valued Reader over a Writer is built first, then wrapped so
 * its Ok payload becomes the view while the written output passes through unchanged.
 */
namespace GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Thunderstorm
{
    using Microsoft.FSharp.Core;
    using GarteNex.Mobile.App.Shared;
    using GarteNex.Platform.Domain;
    using GarteNex.Platform.Mvu;

    public static class ViewModule
    {
        public static ViewInfo<TEnv, ViewOutput<TModel, TEvent, AppViewOutputValue<TValue, TResult>>, TError, View> info<TEnv, TModel, TEvent, TValue, TResult, TError>()
        {
            var emptyHeader = Shared.Header.OutputModule.empty;
            // Only the header's second field is replaced; Back is copied from the empty header.
            var header = new Shared.Header.Output(emptyHeader.Back, MVOption<string>.NewMVOption(FSharpValueOption<string>.NewValueSome("thunderstorm")));

            var emptyValue = AppViewOutputValue.empty<TValue, TResult>();
            // The new header goes in the third position; every other field is copied from
            // AppViewOutputValue.empty.
            var value = new AppViewOutputValue<TValue, TResult>(emptyValue.IsPending, emptyValue.NavigationItem, header, emptyValue.Actions, emptyValue.NotificationTokenUpdate, emptyValue.UnreadOnlineMessages, emptyValue.Toasts);

            var emptyOutput = Monoid.Empty<ViewOutput<TModel, TEvent, AppViewOutputValue<TValue, TResult>>>();
            // The app value fills the last slot, so expiration, entity targets, connectivity
            // issues and redirect keep the monoid's empty values.
            var output = new ViewOutput<TModel, TEvent, AppViewOutputValue<TValue, TResult>>(emptyOutput.Expiration, emptyOutput.EntityTargets, emptyOutput.ConnectivityIssues, emptyOutput.RedirectLocation, value);

            // Null is the runtime value of F# unit, so this writer holds unit as its value and the
            // output as what it writes.
            var written = new Writer<ViewOutput<TModel, TEvent, AppViewOutputValue<TValue, TResult>>, Unit>(null, output);
            var result = new Writer<ViewOutput<TModel, TEvent, AppViewOutputValue<TValue, TResult>>, FSharpResult<Unit, TError>>(FSharpResult<Unit, TError>.NewOk(written.Value), written.Output);

            var unitInfo = new ViewInfo<TEnv, ViewOutput<TModel, TEvent, AppViewOutputValue<TValue, TResult>>, TError, Unit>(
                new Reader<TEnv, Writer<ViewOutput<TModel, TEvent, AppViewOutputValue<TValue, TResult>>, FSharpResult<Unit, TError>>>(
                    FuncConvert.FromFunc<TEnv, Writer<ViewOutput<TModel, TEvent, AppViewOutputValue<TValue, TResult>>, FSharpResult<Unit, TError>>>(_ => result)));
            // Invoking this reader ignores the environment and returns the same prebuilt result
            // every time.
            var reader = unitInfo.ViewInfo;

            return new ViewInfo<TEnv, ViewOutput<TModel, TEvent, AppViewOutputValue<TValue, TResult>>, TError, View>(
                new Reader<TEnv, Writer<ViewOutput<TModel, TEvent, AppViewOutputValue<TValue, TResult>>, FSharpResult<View, TError>>>(
                    FuncConvert.FromFunc<TEnv, Writer<ViewOutput<TModel, TEvent, AppViewOutputValue<TValue, TResult>>, FSharpResult<View, TError>>>(environment =>
                    {
                        var inner = reader.Reader.Invoke(environment);
                        return new Writer<ViewOutput<TModel, TEvent, AppViewOutputValue<TValue, TResult>>, FSharpResult<View, TError>>(
                            ResultModule.Map<Unit, View, TError>(FuncConvert.FromFunc<Unit, View>(_ => View.thunderstorm), inner.Value),
                            inner.Output);
                    })));
        }
    }
}
