using System;
using System.Globalization;
using System.IO;
using System.Reactive.Linq;
using System.Reactive.Threading.Tasks;
using System.Threading;
using System.Threading.Tasks;
using GarteNex.Mobile.App.Shared;
using Microsoft.FSharp.Core;
using Xunit;

namespace GarteNex.Tests.Mobile;

public class LanguagesTests
{
    [Fact]
    public async Task AChosenLanguageIsAppliedAsTheCultureAndKeptForTheNextLaunch()
    {
        var folder = Path.Combine(Path.GetTempPath(), "gartenex-languages-" + Guid.NewGuid().ToString("N"));
        var previousFolder = Environment.GetEnvironmentVariable("GARTENEX_PREFERENCES_DIR");
        var (previousCulture, previousUICulture) = (CultureInfo.DefaultThreadCurrentCulture, CultureInfo.DefaultThreadCurrentUICulture);
        Environment.SetEnvironmentVariable("GARTENEX_PREFERENCES_DIR", folder);
        try
        {
            // Nothing stored yet: no language chosen.
            using (var firstLaunch = new Languages())
            {
                Assert.True((await firstLaunch.FirstAsync().ToTask()).IsValueNone);
                await firstLaunch.Change(FSharpValueOption<Language>.NewValueSome(Language.English), CancellationToken.None);
                await firstLaunch.Where(language => language.IsValueSome).FirstAsync().ToTask();
                Assert.Equal("en-US", CultureInfo.DefaultThreadCurrentUICulture.Name);
            }

            using var nextLaunch = new Languages();
            Assert.Equal(FSharpValueOption<Language>.NewValueSome(Language.English), await nextLaunch.FirstAsync().ToTask());
        }
        finally
        {
            Environment.SetEnvironmentVariable("GARTENEX_PREFERENCES_DIR", previousFolder);
            (CultureInfo.DefaultThreadCurrentCulture, CultureInfo.DefaultThreadCurrentUICulture) = (previousCulture, previousUICulture);
            if (Directory.Exists(folder))
            {
                Directory.Delete(folder, true);
            }
        }
    }
}
