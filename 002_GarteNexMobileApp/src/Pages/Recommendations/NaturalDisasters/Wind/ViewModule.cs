/*
 * Produces a constant view description whose result is always View.strongWind and whose written
 * output carries a header with the string "strongWind". Every other output field keeps its empty
 * default. The environment is never read: a reader returning one prebuilt unit-valued Writer is
 * created, and the returned reader invokes it and maps the unit to the view. The written output is
 * carried over untouched.
 */
namespace GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Wind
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
            // Back comes from the empty header, and only the second header field receives the
            // string.
            var header = new Shared.Header.Output(emptyHeader.Back, MVOption<string>.NewMVOption(FSharpValueOption<string>.NewValueSome("strongWind")));

            var emptyValue = AppViewOutputValue.empty<TValue, TResult>();
            // All fields except the header, which is third, are copied from the empty app value.
            var value = new AppViewOutputValue<TValue, TResult>(emptyValue.IsPending, emptyValue.NavigationItem, header, emptyValue.Actions, emptyValue.NotificationTokenUpdate, emptyValue.UnreadOnlineMessages, emptyValue.Toasts);

            var emptyOutput = Monoid.Empty<ViewOutput<TModel, TEvent, AppViewOutputValue<TValue, TResult>>>();
            // Expiration, entity targets, connectivity issues and redirect stay at the monoid's
            // empty values; only the final value slot is filled.
            var output = new ViewOutput<TModel, TEvent, AppViewOutputValue<TValue, TResult>>(emptyOutput.Expiration, emptyOutput.EntityTargets, emptyOutput.ConnectivityIssues, emptyOutput.RedirectLocation, value);

            // F# unit is represented by null at runtime, so null here is the unit value paired
            // with the output.
            var written = new Writer<ViewOutput<TModel, TEvent, AppViewOutputValue<TValue, TResult>>, Unit>(null, output);
            var result = new Writer<ViewOutput<TModel, TEvent, AppViewOutputValue<TValue, TResult>>, FSharpResult<Unit, TError>>(FSharpResult<Unit, TError>.NewOk(written.Value), written.Output);

            var unitInfo = new ViewInfo<TEnv, ViewOutput<TModel, TEvent, AppViewOutputValue<TValue, TResult>>, TError, Unit>(
                new Reader<TEnv, Writer<ViewOutput<TModel, TEvent, AppViewOutputValue<TValue, TResult>>, FSharpResult<Unit, TError>>>(
                    FuncConvert.FromFunc<TEnv, Writer<ViewOutput<TModel, TEvent, AppViewOutputValue<TValue, TResult>>, FSharpResult<Unit, TError>>>(_ => result)));
            // This reader's function discards its environment argument and hands back the same
            // result object on each call.
            var reader = unitInfo.ViewInfo;

            return new ViewInfo<TEnv, ViewOutput<TModel, TEvent, AppViewOutputValue<TValue, TResult>>, TError, View>(
                new Reader<TEnv, Writer<ViewOutput<TModel, TEvent, AppViewOutputValue<TValue, TResult>>, FSharpResult<View, TError>>>(
                    FuncConvert.FromFunc<TEnv, Writer<ViewOutput<TModel, TEvent, AppViewOutputValue<TValue, TResult>>, FSharpResult<View, TError>>>(environment =>
                    {
                        var inner = reader.Reader.Invoke(environment);
                        return new Writer<ViewOutput<TModel, TEvent, AppViewOutputValue<TValue, TResult>>, FSharpResult<View, TError>>(
                            ResultModule.Map<Unit, View, TError>(FuncConvert.FromFunc<Unit, View>(_ => View.strongWind), inner.Value),
                            inner.Output);
                    })));
        }
    }
}
