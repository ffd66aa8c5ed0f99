/*
 * Builds the view description for the flood recommendation page, which reads nothing from its
 * environment and always succeeds. An empty header gets its second field set to "flood" and
 * replaces the header slot of an empty app output value, which becomes the value of an otherwise
 * empty view output. A writer pairs that output with an Ok unit result, a reader returns this
 * writer for any environment, and a second reader maps the unit result to the single View instance
 * while keeping the output.
 */
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Floods
{
  public static class ViewModule
  {
    public static ViewInfo<TEnvironment, ViewOutput<TEntityTarget, TNotification, AppViewOutputValue<TExpiration, TRedirectLocation>>, TErrorValue, GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Floods.View> info<TEnvironment, TEntityTarget, TNotification, TExpiration, TRedirectLocation, TErrorValue>()
    {
      // Placeholder defaults; every one is assigned below before it is used.
      var output = default(ViewOutput<TEntityTarget, TNotification, AppViewOutputValue<TExpiration, TRedirectLocation>>);
      var output1 = default(AppViewOutputValue<TExpiration, TRedirectLocation>);
      var output2 = default(Shared.Header.Output);
      var headerOutput = Shared.Header.OutputModule.empty;
      {
        // Back comes from the empty header, while the second field is set to ValueSome "flood".
        Shared.Header.Output value_ = new Shared.Header.Output(headerOutput.Back, MVOption<string>.NewMVOption(FSharpValueOption<string>.NewValueSome("flood")));
        output2 = value_;
      }
      var output3 = GarteNex.Mobile.App.Shared.AppViewOutputValue.empty<TExpiration, TRedirectLocation>();
      // All fields except the header are taken from the empty app value, so the header is the only
      // change this page makes.
      output1 = new AppViewOutputValue<TExpiration, TRedirectLocation>(output3.IsPending, output3.NavigationItem, output2, output3.Actions, output3.NotificationTokenUpdate, output3.UnreadOnlineMessages, output3.Toasts);
      // The monoid identity keeps every other part of the view output empty; WithNewValue replaces
      // only the app value.
      var output4 = GarteNex.Platform.Domain.Monoid.Empty<ViewOutput<TEntityTarget, TNotification, AppViewOutputValue<TExpiration, TRedirectLocation>>>();
      output = output4.WithNewValue(output1);
      // Null stands for F# Unit here, so the result is Ok of unit.
      var writer = new GarteNex.Platform.Domain.Writer<ViewOutput<TEntityTarget, TNotification, AppViewOutputValue<TExpiration, TRedirectLocation>>, FSharpResult<Unit, TErrorValue>>(FSharpResult<Unit, TErrorValue>.NewOk(null), output);
      // The environment argument is ignored and one shared writer, created once per info call, is
      // returned each time.
      var unitViewInfo = new ViewInfo<TEnvironment, ViewOutput<TEntityTarget, TNotification, AppViewOutputValue<TExpiration, TRedirectLocation>>, TErrorValue, Unit>(new Reader<TEnvironment, Writer<ViewOutput<TEntityTarget, TNotification, AppViewOutputValue<TExpiration, TRedirectLocation>>, FSharpResult<Unit, TErrorValue>>>(FSharpFunc<TEnvironment, Writer<ViewOutput<TEntityTarget, TNotification, AppViewOutputValue<TExpiration, TRedirectLocation>>, FSharpResult<Unit, TErrorValue>>>.FromConverter(
        _arg1 => writer)));
      var unitReader = unitViewInfo.ViewInfo;
      return new ViewInfo<TEnvironment, ViewOutput<TEntityTarget, TNotification, AppViewOutputValue<TExpiration, TRedirectLocation>>, TErrorValue, GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Floods.View>(new Reader<TEnvironment, Writer<ViewOutput<TEntityTarget, TNotification, AppViewOutputValue<TExpiration, TRedirectLocation>>, FSharpResult<GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Floods.View, TErrorValue>>>(FSharpFunc<TEnvironment, Writer<ViewOutput<TEntityTarget, TNotification, AppViewOutputValue<TExpiration, TRedirectLocation>>, FSharpResult<GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Floods.View, TErrorValue>>>.FromConverter(
        environment =>
        {
          var unitWriter = unitReader.Reader.Invoke(environment);
          // Mapping replaces Ok unit with Ok View.instance; an Error would pass through untouched,
          // but the result above is always Ok, and the output is forwarded unchanged.
          return new Writer<ViewOutput<TEntityTarget, TNotification, AppViewOutputValue<TExpiration, TRedirectLocation>>, FSharpResult<GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Floods.View, TErrorValue>>(ResultModule.Map(FSharpFunc<Unit, GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Floods.View>.FromConverter(_arg2 => GarteNex.Mobile.App.Pages.Recommendations.NaturalDisasters.Floods.View.instance), unitWriter.Value), unitWriter.Output);
        })));
    }
  }
}
