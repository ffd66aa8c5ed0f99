/*
 * Builds the view description for the earthquake recommendation page, which needs no environment
 * data and always succeeds. A header is made from the empty header with its second field set to
 * "earthquake", then placed into an otherwise empty app output value, which in turn fills an
 * otherwise empty view output. That output is paired with an Ok unit result in a writer. A reader
 * that ignores its environment returns that writer, and the final reader maps the unit result to
 * the single View instance, passing the output through unchanged.
 */
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Earthquake
{
  public static class ViewModule
  {
    public static ViewInfo<TEnvironment, ViewOutput<TEntityTarget, TNotification, AppViewOutputValue<TExpiration, TRedirectLocation>>, TErrorValue, GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Earthquake.View> info<TEnvironment, TEntityTarget, TNotification, TExpiration, TRedirectLocation, TErrorValue>()
    {
      // These defaults are placeholders; each one is overwritten below before it is read.
      var output = default(ViewOutput<TEntityTarget, TNotification, AppViewOutputValue<TExpiration, TRedirectLocation>>);
      var output1 = default(AppViewOutputValue<TExpiration, TRedirectLocation>);
      var output2 = default(Shared.Header.Output);
      var headerOutput = Shared.Header.OutputModule.empty;
      {
        // Only Back is carried over from the empty header; the second field becomes ValueSome
        // "earthquake".
        Shared.Header.Output value_ = new Shared.Header.Output(headerOutput.Back, MVOption<string>.NewMVOption(FSharpValueOption<string>.NewValueSome("earthquake")));
        output2 = value_;
      }
      var output3 = GarteNex.Mobile.App.Shared.AppViewOutputValue.empty<TExpiration, TRedirectLocation>();
      // Copies every field of the empty app value except the header, so this page's only
      // contribution is the header built above.
      output1 = new AppViewOutputValue<TExpiration, TRedirectLocation>(output3.IsPending, output3.NavigationItem, output2, output3.Actions, output3.NotificationTokenUpdate, output3.UnreadOnlineMessages, output3.Toasts);
      // Starting from the monoid's identity leaves all other parts of the view output at their
      // empty values, and WithNewValue swaps in just the app value.
      var output4 = GarteNex.Platform.Domain.Monoid.Empty<ViewOutput<TEntityTarget, TNotification, AppViewOutputValue<TExpiration, TRedirectLocation>>>();
      output = output4.WithNewValue(output1);
      // F# represents the Unit value as null, so this result is Ok of unit.
      var writer = new GarteNex.Platform.Domain.Writer<ViewOutput<TEntityTarget, TNotification, AppViewOutputValue<TExpiration, TRedirectLocation>>, FSharpResult<Unit, TErrorValue>>(FSharpResult<Unit, TErrorValue>.NewOk(null), output);
      // The same writer instance, built once per call to info, is returned for every environment
      // passed in.
      var unitViewInfo = new ViewInfo<TEnvironment, ViewOutput<TEntityTarget, TNotification, AppViewOutputValue<TExpiration, TRedirectLocation>>, TErrorValue, Unit>(new Reader<TEnvironment, Writer<ViewOutput<TEntityTarget, TNotification, AppViewOutputValue<TExpiration, TRedirectLocation>>, FSharpResult<Unit, TErrorValue>>>(FSharpFunc<TEnvironment, Writer<ViewOutput<TEntityTarget, TNotification, AppViewOutputValue<TExpiration, TRedirectLocation>>, FSharpResult<Unit, TErrorValue>>>.FromConverter(
        _arg1 => writer)));
      var unitReader = unitViewInfo.ViewInfo;
      return new ViewInfo<TEnvironment, ViewOutput<TEntityTarget, TNotification, AppViewOutputValue<TExpiration, TRedirectLocation>>, TErrorValue, GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Earthquake.View>(new Reader<TEnvironment, Writer<ViewOutput<TEntityTarget, TNotification, AppViewOutputValue<TExpiration, TRedirectLocation>>, FSharpResult<GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Earthquake.View, TErrorValue>>>(FSharpFunc<TEnvironment, Writer<ViewOutput<TEntityTarget, TNotification, AppViewOutputValue<TExpiration, TRedirectLocation>>, FSharpResult<GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Earthquake.View, TErrorValue>>>.FromConverter(
        environment =>
        {
          var unitWriter = unitReader.Reader.Invoke(environment);
          // Result.Map turns Ok unit into Ok View.instance and would pass an Error through
          // unchanged, though the writer above is always Ok; the output travels along as is.
          return new Writer<ViewOutput<TEntityTarget, TNotification, AppViewOutputValue<TExpiration, TRedirectLocation>>, FSharpResult<GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Earthquake.View, TErrorValue>>(ResultModule.Map(FSharpFunc<Unit, GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Earthquake.View>.FromConverter(_arg2 => GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Earthquake.View.instance), unitWriter.Value), unitWriter.Output);
        })));
    }
  }
}
