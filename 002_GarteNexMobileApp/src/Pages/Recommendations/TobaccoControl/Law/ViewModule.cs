/*
 * Builds the description of the tobacco control law page. The description ignores its environment
 * and records a view output that is empty except for the header title key. Its result is the
 * page's View case wrapped in Ok. A constant Reader that yields Ok unit is built first; a second
 * Reader runs it and maps that unit to the view case, keeping the recorded output.
 */
using Microsoft.FSharp.Core;
using GarteNex.Platform;
using GarteNex.Platform.Mvu;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;

namespace GarteNex.Mobile.App.Pages.Recommendations.TobaccoControl.Law
{
    public static class ViewModule
    {
        public static ViewInfo<T0, ViewOutput<T1, T2, AppViewOutputValue<T3, T4>>, T5, View> info<T0, T1, T2, T3, T4, T5>()
        {
            Shared.Header.Output emptyHeader = Shared.Header.OutputModule.empty;
            // Keeps the empty header's Back value and sets only the title, to the key string
            // "tobaccoControl2" wrapped in ValueSome.
            Shared.Header.Output header = new Shared.Header.Output(emptyHeader.Back, MVOption<string>.NewMVOption(FSharpValueOption<string>.NewValueSome("tobaccoControl2")));
            AppViewOutputValue<T3, T4> emptyValue = AppViewOutputValue.empty<T3, T4>();
            // Rebuilds the empty app output field by field so that only Header differs; the other
            // six values are copied from the empty instance.
            AppViewOutputValue<T3, T4> value = new AppViewOutputValue<T3, T4>(emptyValue.IsPending, emptyValue.NavigationItem, header, emptyValue.Actions, emptyValue.NotificationTokenUpdate, emptyValue.UnreadOnlineMessages, emptyValue.Toasts);
            // The monoid's empty element leaves expiration, entity targets, connectivity issues
            // and redirect location at their neutral values; only the app value is replaced.
            ViewOutput<T1, T2, AppViewOutputValue<T3, T4>> emptyOutput = Monoid.Empty<ViewOutput<T1, T2, AppViewOutputValue<T3, T4>>>();
            ViewOutput<T1, T2, AppViewOutputValue<T3, T4>> output = new ViewOutput<T1, T2, AppViewOutputValue<T3, T4>>(emptyOutput.Expiration, emptyOutput.EntityTargets, emptyOutput.ConnectivityIssues, emptyOutput.RedirectLocation, value);
            // Pairs Ok(unit) with the output; null is how F# represents the unit value here.
            Writer<ViewOutput<T1, T2, AppViewOutputValue<T3, T4>>, FSharpResult<Unit, T5>> written = new Writer<ViewOutput<T1, T2, AppViewOutputValue<T3, T4>>, FSharpResult<Unit, T5>>(FSharpResult<Unit, T5>.NewOk(null), output);
            // The converter discards its argument, so every environment gets this same writer
            // instance.
            ViewInfo<T0, ViewOutput<T1, T2, AppViewOutputValue<T3, T4>>, T5, Unit> unitInfo = new ViewInfo<T0, ViewOutput<T1, T2, AppViewOutputValue<T3, T4>>, T5, Unit>(
                new Reader<T0, Writer<ViewOutput<T1, T2, AppViewOutputValue<T3, T4>>, FSharpResult<Unit, T5>>>(
                    FSharpFunc<T0, Writer<ViewOutput<T1, T2, AppViewOutputValue<T3, T4>>, FSharpResult<Unit, T5>>>.FromConverter(_arg1 => written)));
            Reader<T0, Writer<ViewOutput<T1, T2, AppViewOutputValue<T3, T4>>, FSharpResult<Unit, T5>>> reader = unitInfo.ViewInfo;
            return new ViewInfo<T0, ViewOutput<T1, T2, AppViewOutputValue<T3, T4>>, T5, View>(
                new Reader<T0, Writer<ViewOutput<T1, T2, AppViewOutputValue<T3, T4>>, FSharpResult<View, T5>>>(
                    FSharpFunc<T0, Writer<ViewOutput<T1, T2, AppViewOutputValue<T3, T4>>, FSharpResult<View, T5>>>.FromConverter(environment =>
                    {
                        // Running the inner reader with the caller's environment yields the
                        // writer, whose output is passed on unchanged.
                        Writer<ViewOutput<T1, T2, AppViewOutputValue<T3, T4>>, FSharpResult<Unit, T5>> result = reader.Reader.Invoke(environment);
                        // Map turns Ok() into Ok(View.tobaccoControlLaw); an Error value would
                        // pass through without calling the converter.
                        return new Writer<ViewOutput<T1, T2, AppViewOutputValue<T3, T4>>, FSharpResult<View, T5>>(
                            ResultModule.Map<Unit, View, T5>(FSharpFunc<Unit, View>.FromConverter(_arg1 => View.tobaccoControlLaw), result.Value),
                            result.Output);
                    })));
        }
    }
}
