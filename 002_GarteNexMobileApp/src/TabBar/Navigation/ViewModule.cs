/*
 * Builds the view description for the tab bar's navigation by reading an Environment out of the
 * surrounding view environment and turning it into a View. The work runs in two stages: one
 * ViewInfo lifts the extracted Environment into an Ok result with empty output, and the returned
 * ViewInfo maps that result into a View.
 */
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using GarteNex.Mobile.App.Shared;
using GarteNex.Mobile.App.Shared.TabBar;
using Microsoft.FSharp.Core;
namespace GarteNex.Mobile.App.TabBar.Navigation;

public static class ViewModule
{
    /// <summary>
    /// The IMonoid constraint on TOutput is what allows Monoid.Empty to supply the output for the
    /// first stage.
    /// </summary>
    public static ViewInfo<ViewEnvironment<TEnv, TPopupViewModel, TPushViewModel, TSwitchViewModel, AppViewEnvironmentValue<Environment>>, TOutput, TErr, View>
        info<TEnv, TPopupViewModel, TPushViewModel, TSwitchViewModel, TOutput, TErr>() where TOutput : IMonoid<TOutput>
    {
        // Projects the tab bar Environment by taking Value of the view environment and then Value
        // of that.
        var tabBarEnvironment = new Reader<ViewEnvironment<TEnv, TPopupViewModel, TPushViewModel, TSwitchViewModel, AppViewEnvironmentValue<Environment>>, Environment>(
            FSharpFunc<ViewEnvironment<TEnv, TPopupViewModel, TPushViewModel, TSwitchViewModel, AppViewEnvironmentValue<Environment>>, Environment>.FromConverter(
                _ => _.Value.Value));

        // The extracted Environment is always wrapped in NewOk here, paired with an empty TOutput.
        var environmentInfo = new ViewInfo<ViewEnvironment<TEnv, TPopupViewModel, TPushViewModel, TSwitchViewModel, AppViewEnvironmentValue<Environment>>, TOutput, TErr, Environment>(
            new Reader<ViewEnvironment<TEnv, TPopupViewModel, TPushViewModel, TSwitchViewModel, AppViewEnvironmentValue<Environment>>, Writer<TOutput, FSharpResult<Environment, TErr>>>(
                FSharpFunc<ViewEnvironment<TEnv, TPopupViewModel, TPushViewModel, TSwitchViewModel, AppViewEnvironmentValue<Environment>>, Writer<TOutput, FSharpResult<Environment, TErr>>>.FromConverter(environment =>
                    new Writer<TOutput, FSharpResult<Environment, TErr>>(
                        FSharpResult<Environment, TErr>.NewOk(tabBarEnvironment.Reader.Invoke(environment)),
                        Monoid.Empty<TOutput>()))));

        var reader = environmentInfo.ViewInfo;

        return new ViewInfo<ViewEnvironment<TEnv, TPopupViewModel, TPushViewModel, TSwitchViewModel, AppViewEnvironmentValue<Environment>>, TOutput, TErr, View>(
            new Reader<ViewEnvironment<TEnv, TPopupViewModel, TPushViewModel, TSwitchViewModel, AppViewEnvironmentValue<Environment>>, Writer<TOutput, FSharpResult<View, TErr>>>(
                FSharpFunc<ViewEnvironment<TEnv, TPopupViewModel, TPushViewModel, TSwitchViewModel, AppViewEnvironmentValue<Environment>>, Writer<TOutput, FSharpResult<View, TErr>>>.FromConverter(environment =>
                {
                    var ma = reader.Reader.Invoke(environment);
                    // ResultModule.Map builds a View only on Ok, letting a TErr pass through
                    // unchanged, and the first stage's output is forwarded as it is.
                    return new Writer<TOutput, FSharpResult<View, TErr>>(ResultModule.Map(FSharpFunc<Environment, View>.FromConverter(
                        x => new View(x.NavigationItem.Item, x.ConnectivityIssues.Item)), ma.Value), ma.Output);
                })));
    }
}
