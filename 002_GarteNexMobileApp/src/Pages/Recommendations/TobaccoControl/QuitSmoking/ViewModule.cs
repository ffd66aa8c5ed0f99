/*
 * Produces the description of the quit smoking page under tobacco control. The environment it
 * receives plays no part. The recorded view output differs from the empty one only in its header
 * title key. A fixed Reader giving Ok unit is composed with a mapping step that swaps the unit for
 * View.tobaccoControlQuitSmoking and forwards the same output.
 */
using Microsoft.FSharp.Core;
using GarteNex.Platform;
using GarteNex.Platform.Mvu;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;

namespace GarteNex.Mobile.App.Pages.Recommendations.TobaccoControl.QuitSmoking
{
    public static class ViewModule
    {
        public static ViewInfo<T0, ViewOutput<T1, T2, AppViewOutputValue<T3, T4>>, T5, View> info<T0, T1, T2, T3, T4, T5>()
        {
            Shared.Header.Output emptyHeader = Shared.Header.OutputModule.empty;
            // Only the title changes, to the key "tobaccoControl4" as ValueSome; Back is copied
            // from the empty header.
            Shared.Header.Output header = new Shared.Header.Output(emptyHeader.Back, MVOption<string>.NewMVOption(FSharpValueOption<string>.NewValueSome("tobaccoControl4")));
            AppViewOutputValue<T3, T4> emptyValue = AppViewOutputValue.empty<T3, T4>();
            // Every field except Header is copied from the empty app output, so pending state,
            // navigation, actions, token update, unread messages and toasts stay at their
            // defaults.
            AppViewOutputValue<T3, T4> value = new AppViewOutputValue<T3, T4>(emptyValue.IsPending, emptyValue.NavigationItem, header, emptyValue.Actions, emptyValue.NotificationTokenUpdate, emptyValue.UnreadOnlineMessages, emptyValue.Toasts);
            // Starting from Monoid.Empty keeps the non-app parts of the view output neutral.
            ViewOutput<T1, T2, AppViewOutputValue<T3, T4>> emptyOutput = Monoid.Empty<ViewOutput<T1, T2, AppViewOutputValue<T3, T4>>>();
            ViewOutput<T1, T2, AppViewOutputValue<T3, T4>> output = new ViewOutput<T1, T2, AppViewOutputValue<T3, T4>>(emptyOutput.Expiration, emptyOutput.EntityTargets, emptyOutput.ConnectivityIssues, emptyOutput.RedirectLocation, value);
            // The writer holds Ok(unit), written as null for F# unit, together with the
            // header-only output.
            Writer<ViewOutput<T1, T2, AppViewOutputValue<T3, T4>>, FSharpResult<Unit, T5>> written = new Writer<ViewOutput<T1, T2, AppViewOutputValue<T3, T4>>, FSharpResult<Unit, T5>>(FSharpResult<Unit, T5>.NewOk(null), output);
            // Its converter ignores the environment and returns the one prebuilt writer on each
            // call.
            ViewInfo<T0, ViewOutput<T1, T2, AppViewOutputValue<T3, T4>>, T5, Unit> unitInfo = new ViewInfo<T0, ViewOutput<T1, T2, AppViewOutputValue<T3, T4>>, T5, Unit>(
                new Reader<T0, Writer<ViewOutput<T1, T2, AppViewOutputValue<T3, T4>>, FSharpResult<Unit, T5>>>(
                    FSharpFunc<T0, Writer<ViewOutput<T1, T2, AppViewOutputValue<T3, T4>>, FSharpResult<Unit, T5>>>.FromConverter(_arg1 => written)));
            Reader<T0, Writer<ViewOutput<T1, T2, AppViewOutputValue<T3, T4>>, FSharpResult<Unit, T5>>> reader = unitInfo.ViewInfo;
            return new ViewInfo<T0, ViewOutput<T1, T2, AppViewOutputValue<T3, T4>>, T5, View>(
                new Reader<T0, Writer<ViewOutput<T1, T2, AppViewOutputValue<T3, T4>>, FSharpResult<View, T5>>>(
                    FSharpFunc<T0, Writer<ViewOutput<T1, T2, AppViewOutputValue<T3, T4>>, FSharpResult<View, T5>>>.FromConverter(environment =>
                    {
                        // The inner reader is invoked with the environment passed to the outer
                        // reader, and its output is reused as is.
                        Writer<ViewOutput<T1, T2, AppViewOutputValue<T3, T4>>, FSharpResult<Unit, T5>> result = reader.Reader.Invoke(environment);
                        // The mapping replaces Ok() with Ok(View.tobaccoControlQuitSmoking); an
                        // Error value would skip the converter.
                        return new Writer<ViewOutput<T1, T2, AppViewOutputValue<T3, T4>>, FSharpResult<View, T5>>(
                            ResultModule.Map<Unit, View, T5>(FSharpFunc<Unit, View>.FromConverter(_arg1 => View.tobaccoControlQuitSmoking), result.Value),
                            result.Output);
                    })));
        }
    }
}
