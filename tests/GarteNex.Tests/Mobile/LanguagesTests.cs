/*
 * Checks that a language chosen through Languages becomes the process's default UI culture and is
 * read back by a new Languages instance. It also checks that the Instructions panel rendered under
 * the app root switches its slide images as the language changes. The constructor points
 * GARTENEX_PREFERENCES_DIR at a fresh temp folder before any Languages is built. Dispose restores
 * that variable and both default cultures and deletes the folder, so a test starts with nothing
 * stored.
 */
using System;
using System.Globalization;
using System.IO;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Reactive.Threading.Tasks;
using System.Threading;
using System.Threading.Tasks;
using Bunit;
using GarteNex.Mobile.App.Actions.Instructions;
using GarteNex.Mobile.App.Shared;
using GarteNex.Tests.Hub;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.FSharp.Core;
using Xunit;

namespace GarteNex.Tests.Mobile;

/// <summary>
/// The preferences folder and the culture are the process's, which other tests set too: these run apart from them.
/// </summary>
[Collection(nameof(HubTests))]
public class LanguagesTests : IDisposable
{
    /// <summary>
    /// Each test-class instance, which xUnit creates per test, gets its own GUID-named folder, so
    /// stored choices do not carry over between tests.
    /// </summary>
    readonly string folder = Path.Combine(Path.GetTempPath(), "gartenex-languages-" + Guid.NewGuid().ToString("N"));
    /// <summary>
    /// Field initializers run before the constructor body overwrites the variable, so this holds
    /// whatever was set before, null included, for Dispose to put back.
    /// </summary>
    readonly string previousFolder = Environment.GetEnvironmentVariable("GARTENEX_PREFERENCES_DIR");
    /// <summary>
    /// A language change is seen to set the default UI culture, so both defaults are saved here and
    /// reassigned as a pair in Dispose.
    /// </summary>
    readonly (CultureInfo, CultureInfo) previousCultures = (CultureInfo.DefaultThreadCurrentCulture, CultureInfo.DefaultThreadCurrentUICulture);

    /// <summary>
    /// Has to take effect before a test creates any Languages, since the second launch in the first
    /// test reads back what the first one stored under this folder.
    /// </summary>
    public LanguagesTests() => Environment.SetEnvironmentVariable("GARTENEX_PREFERENCES_DIR", folder);

    public void Dispose()
    {
        Environment.SetEnvironmentVariable("GARTENEX_PREFERENCES_DIR", previousFolder);
        (CultureInfo.DefaultThreadCurrentCulture, CultureInfo.DefaultThreadCurrentUICulture) = previousCultures;
        // The folder may never have been created if nothing was stored, and Directory.Delete
        // throws on a missing path.
        if (Directory.Exists(folder))
        {
            Directory.Delete(folder, true);
        }
    }

    /// <summary>
    /// Wraps a language in the F# value option's Some case, the shape that Change takes and that
    /// Languages emits; ValueNone means no language chosen.
    /// </summary>
    static FSharpValueOption<Language> Chosen(Language language) => FSharpValueOption<Language>.NewValueSome(language);

    [Fact]
    public async Task AChosenLanguageIsAppliedAsTheCultureAndKeptForTheNextLaunch()
    {
        // Nothing stored yet: no language chosen.
        using (var firstLaunch = new Languages())
        {
            Assert.True((await firstLaunch.FirstAsync().ToTask()).IsValueNone);
            await firstLaunch.Change(Chosen(Language.English), CancellationToken.None);
            // Waits for the first Some to come out before checking the culture, so the assertion
            // does not race the update that Change starts.
            await firstLaunch.Where(language => language.IsValueSome).FirstAsync().ToTask();
            // English is applied as the en-US UI culture.
            Assert.Equal("en-US", CultureInfo.DefaultThreadCurrentUICulture.Name);
        }

        // A second instance over the same folder plays the next launch: its very first value must
        // already be the stored choice.
        using var nextLaunch = new Languages();
        Assert.Equal(Chosen(Language.English), await nextLaunch.FirstAsync().ToTask());
    }

    [Fact]
    public async Task TheInstructionsUnderTheAppsRootShowTheChosenLanguagesSlides()
    {
        using var context = new BunitContext();
        // Loose mode makes JS calls from the rendered components return defaults instead of
        // failing for want of a setup.
        context.JSInterop.Mode = JSRuntimeMode.Loose;
        context.Services
            .AddSingleton<LaunchLocations>()
            .AddScoped<ILanguages, Languages>()
            .AddScoped<MvuApp.IInfrastructure, Infrastructure>();
        // The app's own view stands aside: the Instructions panel takes its place under the root.
        context.ComponentFactories.AddStub<GarteNex.Mobile.App.Main>(builder =>
        {
            // Sequence numbers 0 to 4 are the render-tree positions of the component and its four
            // attributes; the values only satisfy the panel's parameters.
            builder.OpenComponent<Instructions<object>>(0);
            builder.AddAttribute(1, "Arg", new object());
            builder.AddAttribute(2, "View", default(View));
            builder.AddAttribute(3, "OnCommand", (Action<object, Command>)((_, _) => { }));
            builder.AddAttribute(4, "DrawerCloseClicks", new Subject<MouseEventArgs>());
            builder.CloseComponent();
        });
        var root = context.Render<GarteNex.Mobile.MauiBlazor.Main>();
        var languages = context.Services.GetRequiredService<ILanguages>();

        // Each language is paired with the path segment its slide images must contain.
        foreach (var (language, slides) in new[] { (Language.English, "/en/"), (Language.Russian, "/ru/"), (Language.Georgian, "/ka/") })
        {
            await languages.Change(Chosen(language), CancellationToken.None);
            // WaitForAssertion retries on each rerender until every carousel image points under
            // /instructions plus this language's segment, or it times out.
            root.WaitForAssertion(() => Assert.All(root.FindAll(".carousel-item img"), image => Assert.Contains("/instructions" + slides, image.GetAttribute("src"))));
        }
    }
}
