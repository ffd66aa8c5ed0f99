using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using AppState = GarteNex.Mobile.App.Shared.State;
using PhoneNumber = GarteNex.Shared.PhoneNumber;

namespace GarteNex.Mobile.App.WhenNotAuthenticated;

/// <summary>
/// The sign-in step that the stored session's stage asks for, as this screen's View: each step's
/// own view, its output kept and its errors passed on.
/// </summary>
[CompilationMapping(SourceConstructFlags.Module)]
public static class ViewModule
{
    public static ViewInfo<ViewEnvironment<AppState, a, Identity, b, c>, ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, g, View> infoWhenAgreement<a, b, c, d, e, f, g>() =>
        map(Agreement.ViewModule.info<a, b, c, d, e, f, g>(), FSharpFunc<Agreement.View, View>.FromConverter(View.NewAgreement));

    public static ViewInfo<ViewEnvironment<AppState, a, Identity, b, c>, ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, g, View> infoWhenPhoneNumberEntry<a, b, c, d, e, f, g>() =>
        map(PhoneNumberEntry.ViewModule.info<a, b, c, d, e, f, g>(), FSharpFunc<PhoneNumberEntry.View, View>.FromConverter(View.NewPhoneNumberEntry));

    /// <summary>
    /// The code form for the number that the session sent the code to.
    /// </summary>
    public static ViewInfo<ViewEnvironment<AppState, a, Identity, b, c>, ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, g, View> infoWhenVerificationCodeEntry<a, b, c, d, e, f, g>(PhoneNumber phoneNumber) =>
        map(VerificationCodeEntry.ViewModule.info<a, b, c, d, e, f, g>(phoneNumber), FSharpFunc<VerificationCodeEntry.View, View>.FromConverter(View.NewVerificationCodeEntry));

    /// <summary>
    /// A closed session reads nothing: the screen only starts over.
    /// </summary>
    public static ViewInfo<TEnvironment, TOutput, TError, View> infoWhenClosed<TEnvironment, TOutput, TError>()
        where TOutput : IMonoid<TOutput>
    {
        var writer = new Writer<TOutput, FSharpResult<View, TError>>(FSharpResult<View, TError>.NewOk(View.NewClosed(new Closed.View())), Monoid.Empty<TOutput>());
        return ViewInfo.Generate<TEnvironment, TOutput, TError, View>(_ => writer);
    }

    private static ViewInfo<TEnvironment, TOutput, TError, View> map<TEnvironment, TOutput, TError, TStepView>(ViewInfo<TEnvironment, TOutput, TError, TStepView> step, FSharpFunc<TStepView, View> toView) =>
        ViewInfo.Generate<TEnvironment, TOutput, TError, View>(environment =>
        {
            var written = step.ViewInfo.Reader.Invoke(environment);
            return new Writer<TOutput, FSharpResult<View, TError>>(ResultModule.Map(toView, written.Value), written.Output);
        });
}
