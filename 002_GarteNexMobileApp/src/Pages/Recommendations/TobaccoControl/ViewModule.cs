/*
 * Builds the view description for the tobacco control recommendations page as a chain of reader
 * functions, each taking the view environment and returning a writer that pairs a result with
 * accumulated view output. The public info method joins the location read from the environment
 * with a header that carries a title, then hands the pair to BuildView. BuildView passes it to
 * BindLocation, which picks one sub page by the location's tag, or no sub page when the location
 * is ValueNone. Next comes BindTobaccoControls, and then ApplyBack, which writes a back target
 * chosen by whether a sub page was shown and wraps the result in a View. At each bind step an
 * error stops the chain and keeps the output written so far; otherwise the earlier output is
 * appended before the later one.
 */
using System;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using Header = GarteNex.Mobile.App.Shared.Header;

namespace GarteNex.Mobile.App.Pages.Recommendations.TobaccoControl
{
  /// <summary>
  /// Static holder for the info entry point and the small function objects it wires together; none
  /// of these objects keep mutable state beyond what their constructors receive.
  /// </summary>
  [CompilationMapping(SourceConstructFlags.Module)]
  public static class ViewModule
  {
    /// <summary>
    /// Only builds the reader chain and runs nothing: every step runs later, when the returned
    /// ViewInfo's reader is invoked with an environment whose location slot is an optional
    /// TobaccoControlLocation.
    /// </summary>
    public static ViewInfo<ViewEnvironment<a, FSharpValueOption<TobaccoControlLocation>, b, c, d>, ViewOutput<e, f, AppViewOutputValue<g, h>>, i, View> info<a, b, c, d, e, f, g, h, i>()
    {
      // The builder is not used here directly; it is handed to BuildView, which passes it on to
      // BindLocation, BindTobaccoControls and ApplyBack.
      ViewInfo.Builder builder = ViewInfoBuilder.viewInfo;
      // GetLocation.Instance is a shared stateless function, so every call of info wraps the same
      // object to read the environment's Location.
      var locationReader = new Reader<ViewEnvironment<a, FSharpValueOption<TobaccoControlLocation>, b, c, d>, FSharpValueOption<TobaccoControlLocation>>(GetLocation<a, b, c, d>.Instance);
      // Lifts the plain location read into the writer and result shape, so it can be merged with
      // the header step; this step always yields Ok with empty output.
      var locationInfo = new ViewInfo<ViewEnvironment<a, FSharpValueOption<TobaccoControlLocation>, b, c, d>, ViewOutput<e, f, AppViewOutputValue<g, h>>, i, FSharpValueOption<TobaccoControlLocation>>(
        new Reader<ViewEnvironment<a, FSharpValueOption<TobaccoControlLocation>, b, c, d>, Writer<ViewOutput<e, f, AppViewOutputValue<g, h>>, FSharpResult<FSharpValueOption<TobaccoControlLocation>, i>>>(
          new LiftLocation<a, b, c, d, i, e, f, g, h>(locationReader)));

      // Title text written into the header output whenever this page is built, whatever the
      // location is.
      string title = "tobaccoControl";
      Shared.Header.Output emptyHeader = Shared.Header.OutputModule.empty;
      // Copies Back from the empty header and sets only Title, so this step writes the title and
      // leaves the back target to ApplyBack later in the chain.
      var header = new Shared.Header.Output(emptyHeader.Back, MVOption<string>.NewMVOption(FSharpValueOption<string>.NewValueSome(title)));
      AppViewOutputValue<g, h> emptyApp = AppViewOutputValue.empty<g, h>();
      // Copies every field of the empty app output except the header slot, which takes the titled
      // header built above.
      var app = new AppViewOutputValue<g, h>(emptyApp.ctz, emptyApp.cua, header, emptyApp.cuc, emptyApp.cud, emptyApp.cue, emptyApp.cuf);
      ViewOutput<e, f, AppViewOutputValue<g, h>> emptyOutput = Monoid.Empty<ViewOutput<e, f, AppViewOutputValue<g, h>>>();
      // Likewise copies every field of the empty view output and replaces only the app part, so
      // expiration, entity targets, connectivity issues and redirect location all stay at their
      // empty values.
      var output = new ViewOutput<e, f, AppViewOutputValue<g, h>>(emptyOutput.Expiration, emptyOutput.EntityTargets, emptyOutput.ConnectivityIssues, emptyOutput.RedirectLocation, app);
      // The F# unit value is represented as null in .NET, so null here is the unit result that
      // goes with the prepared output.
      var unitWriter = new Writer<ViewOutput<e, f, AppViewOutputValue<g, h>>, Unit>(null, output);
      // Wraps the unit value as Ok and keeps the prepared output, giving a writer that reports
      // success and writes the title header.
      var headerWriter = new Writer<ViewOutput<e, f, AppViewOutputValue<g, h>>, FSharpResult<Unit, i>>(FSharpResult<Unit, i>.NewOk(unitWriter.Value), unitWriter.Output);
      // The same prebuilt header writer is returned for every environment, because
      // ReturnHeaderWriter ignores its argument.
      var headerInfo = new ViewInfo<ViewEnvironment<a, FSharpValueOption<TobaccoControlLocation>, b, c, d>, ViewOutput<e, f, AppViewOutputValue<g, h>>, i, Unit>(
        new Reader<ViewEnvironment<a, FSharpValueOption<TobaccoControlLocation>, b, c, d>, Writer<ViewOutput<e, f, AppViewOutputValue<g, h>>, FSharpResult<Unit, i>>>(
          new ReturnHeaderWriter<a, b, c, d, i, e, f, g, h>(headerWriter)));

      // Runs the location step and the header step on one environment and combines them into a
      // tuple (location, unit); BuildView later reads the location from Item1.
      var locationAndHeader = new ViewInfo<ViewEnvironment<a, FSharpValueOption<TobaccoControlLocation>, b, c, d>, ViewOutput<e, f, AppViewOutputValue<g, h>>, i, ValueTuple<FSharpValueOption<TobaccoControlLocation>, Unit>>(
        new Reader<ViewEnvironment<a, FSharpValueOption<TobaccoControlLocation>, b, c, d>, Writer<ViewOutput<e, f, AppViewOutputValue<g, h>>, FSharpResult<ValueTuple<FSharpValueOption<TobaccoControlLocation>, Unit>, i>>>(
          new ZipLocationAndHeader<a, b, c, d, i, e, f, g, h>(locationInfo.ViewInfo, headerInfo.ViewInfo)));

      // The finished ViewInfo: BuildView runs the merged step first and, on success, continues
      // with BindLocation using the same builder and environment.
      return new ViewInfo<ViewEnvironment<a, FSharpValueOption<TobaccoControlLocation>, b, c, d>, ViewOutput<e, f, AppViewOutputValue<g, h>>, i, View>(
        new Reader<ViewEnvironment<a, FSharpValueOption<TobaccoControlLocation>, b, c, d>, Writer<ViewOutput<e, f, AppViewOutputValue<g, h>>, FSharpResult<View, i>>>(
          new BuildView<a, b, c, d, i, e, f, g, h>(builder, locationAndHeader.ViewInfo)));
    }

    /// <summary>
    /// Stateless function that reads the Location field of the environment; it is reached through
    /// the shared Instance.
    /// </summary>
    [Serializable]
    internal sealed class GetLocation<a, b, c, d> : FSharpFunc<ViewEnvironment<a, FSharpValueOption<TobaccoControlLocation>, b, c, d>, FSharpValueOption<TobaccoControlLocation>>
    {
      internal GetLocation()
      {
      }
      public override FSharpValueOption<TobaccoControlLocation> Invoke(ViewEnvironment<a, FSharpValueOption<TobaccoControlLocation>, b, c, d> viewEnvironment)
      {
        return viewEnvironment.Location;
      }
      /// <summary>
      /// Single shared instance used by info, so no new object is made for this read on each call.
      /// </summary>
      internal static readonly GetLocation<a, b, c, d> Instance = new GetLocation<a, b, c, d>();
    }

    /// <summary>
    /// Adapts a reader that returns a bare location into one that returns a writer holding
    /// Ok(location).
    /// </summary>
    [Serializable]
    internal sealed class LiftLocation<a, b, c, d, i, e, f, g, h> : FSharpFunc<ViewEnvironment<a, FSharpValueOption<TobaccoControlLocation>, b, c, d>, Writer<ViewOutput<e, f, AppViewOutputValue<g, h>>, FSharpResult<FSharpValueOption<TobaccoControlLocation>, i>>>
    {
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      public Reader<ViewEnvironment<a, FSharpValueOption<TobaccoControlLocation>, b, c, d>, FSharpValueOption<TobaccoControlLocation>> reader;
      internal LiftLocation(Reader<ViewEnvironment<a, FSharpValueOption<TobaccoControlLocation>, b, c, d>, FSharpValueOption<TobaccoControlLocation>> reader)
      {
        this.reader = reader;
      }
      /// <summary>
      /// Calls the wrapped reader and wraps its value in Ok with empty output; this step can never
      /// produce an error, and ValueNone passes through as an Ok value.
      /// </summary>
      public override Writer<ViewOutput<e, f, AppViewOutputValue<g, h>>, FSharpResult<FSharpValueOption<TobaccoControlLocation>, i>> Invoke(ViewEnvironment<a, FSharpValueOption<TobaccoControlLocation>, b, c, d> environment)
      {
        FSharpValueOption<TobaccoControlLocation> location = reader.Reader.Invoke(environment);
        return new Writer<ViewOutput<e, f, AppViewOutputValue<g, h>>, FSharpResult<FSharpValueOption<TobaccoControlLocation>, i>>(FSharpResult<FSharpValueOption<TobaccoControlLocation>, i>.NewOk(location), Monoid.Empty<ViewOutput<e, f, AppViewOutputValue<g, h>>>());
      }
    }

    /// <summary>
    /// Function that returns one fixed writer no matter which environment it gets; info uses it for
    /// the title header.
    /// </summary>
    [Serializable]
    internal sealed class ReturnHeaderWriter<T0, b, c, d, i, e, f, g, h> : FSharpFunc<ViewEnvironment<T0, FSharpValueOption<TobaccoControlLocation>, b, c, d>, Writer<ViewOutput<e, f, AppViewOutputValue<g, h>>, FSharpResult<Unit, i>>>
    {
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      public Writer<ViewOutput<e, f, AppViewOutputValue<g, h>>, FSharpResult<Unit, i>> writer;
      internal ReturnHeaderWriter(Writer<ViewOutput<e, f, AppViewOutputValue<g, h>>, FSharpResult<Unit, i>> writer)
      {
        this.writer = writer;
      }
      /// <summary>
      /// The environment argument is ignored, so the header is the same for every location and
      /// state.
      /// </summary>
      public override Writer<ViewOutput<e, f, AppViewOutputValue<g, h>>, FSharpResult<Unit, i>> Invoke(ViewEnvironment<T0, FSharpValueOption<TobaccoControlLocation>, b, c, d> _arg1)
      {
        return writer;
      }
    }

    /// <summary>
    /// Combines the location step and the header step into one step that returns both values as a
    /// tuple.
    /// </summary>
    [Serializable]
    internal sealed class ZipLocationAndHeader<a, b, c, d, i, e, f, g, h> : FSharpFunc<ViewEnvironment<a, FSharpValueOption<TobaccoControlLocation>, b, c, d>, Writer<ViewOutput<e, f, AppViewOutputValue<g, h>>, FSharpResult<ValueTuple<FSharpValueOption<TobaccoControlLocation>, Unit>, i>>>
    {
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      public Reader<ViewEnvironment<a, FSharpValueOption<TobaccoControlLocation>, b, c, d>, Writer<ViewOutput<e, f, AppViewOutputValue<g, h>>, FSharpResult<FSharpValueOption<TobaccoControlLocation>, i>>> location;
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      public Reader<ViewEnvironment<a, FSharpValueOption<TobaccoControlLocation>, b, c, d>, Writer<ViewOutput<e, f, AppViewOutputValue<g, h>>, FSharpResult<Unit, i>>> header;
      internal ZipLocationAndHeader(Reader<ViewEnvironment<a, FSharpValueOption<TobaccoControlLocation>, b, c, d>, Writer<ViewOutput<e, f, AppViewOutputValue<g, h>>, FSharpResult<FSharpValueOption<TobaccoControlLocation>, i>>> location, Reader<ViewEnvironment<a, FSharpValueOption<TobaccoControlLocation>, b, c, d>, Writer<ViewOutput<e, f, AppViewOutputValue<g, h>>, FSharpResult<Unit, i>>> header)
      {
        this.location = location;
        this.header = header;
      }
      /// <summary>
      /// Fresh ViewInfo wrappers are built on each call around the stored readers; the result tuple
      /// puts the location first, which is the order BindLocation reads it in.
      /// </summary>
      public override Writer<ViewOutput<e, f, AppViewOutputValue<g, h>>, FSharpResult<ValueTuple<FSharpValueOption<TobaccoControlLocation>, Unit>, i>> Invoke(ViewEnvironment<a, FSharpValueOption<TobaccoControlLocation>, b, c, d> environment)
      {
        // Both steps run on the same environment and their outputs are kept in order; the first
        // error wins.
        return ViewInfoBuilder.viewInfo.MergeSources(
          new ViewInfo<ViewEnvironment<a, FSharpValueOption<TobaccoControlLocation>, b, c, d>, ViewOutput<e, f, AppViewOutputValue<g, h>>, i, FSharpValueOption<TobaccoControlLocation>>(location),
          new ViewInfo<ViewEnvironment<a, FSharpValueOption<TobaccoControlLocation>, b, c, d>, ViewOutput<e, f, AppViewOutputValue<g, h>>, i, Unit>(header)).ViewInfo.Reader.Invoke(environment);
      }
    }

    /// <summary>
    /// Wraps a quit smoking page view into the TobaccoControls union so it shares one type with the
    /// other sub pages.
    /// </summary>
    [Serializable]
    internal sealed class ToQuitSmoking : FSharpFunc<QuitSmoking.View, TobaccoControls>
    {
      internal ToQuitSmoking()
      {
      }
      public override TobaccoControls Invoke(QuitSmoking.View Item)
      {
        // Creates the QuitSmoking case of the union around the given page view.
        return TobaccoControls.NewQuitSmoking(Item);
      }
      /// <summary>
      /// Shared stateless instance that MapQuitSmoking passes to ResultModule.Map.
      /// </summary>
      internal static readonly ToQuitSmoking Instance = new ToQuitSmoking();
    }

    /// <summary>
    /// Adapts the quit smoking page reader so its Ok value becomes a TobaccoControls value, leaving
    /// its output unchanged.
    /// </summary>
    [Serializable]
    internal sealed class MapQuitSmoking<a, b, c, d, i, e, f, g, h> : FSharpFunc<ViewEnvironment<a, Unit, b, c, d>, Writer<ViewOutput<e, f, AppViewOutputValue<g, h>>, FSharpResult<TobaccoControls, i>>>
    {
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      public Reader<ViewEnvironment<a, Unit, b, c, d>, Writer<ViewOutput<e, f, AppViewOutputValue<g, h>>, FSharpResult<QuitSmoking.View, i>>> reader;
      internal MapQuitSmoking(Reader<ViewEnvironment<a, Unit, b, c, d>, Writer<ViewOutput<e, f, AppViewOutputValue<g, h>>, FSharpResult<QuitSmoking.View, i>>> reader)
      {
        this.reader = reader;
      }
      /// <summary>
      /// An Ok page view becomes Ok(TobaccoControls.QuitSmoking view); an Error passes through Map
      /// unchanged, and in both cases the page's output is kept as it is.
      /// </summary>
      public override Writer<ViewOutput<e, f, AppViewOutputValue<g, h>>, FSharpResult<TobaccoControls, i>> Invoke(ViewEnvironment<a, Unit, b, c, d> environment)
      {
        Writer<ViewOutput<e, f, AppViewOutputValue<g, h>>, FSharpResult<QuitSmoking.View, i>> page = reader.Reader.Invoke(environment);
        return new Writer<ViewOutput<e, f, AppViewOutputValue<g, h>>, FSharpResult<TobaccoControls, i>>(ResultModule.Map<QuitSmoking.View, TobaccoControls, i>(ToQuitSmoking.Instance, page.Value), page.Output);
      }
    }

    /// <summary>
    /// Wraps a tobacco influence page view into the TobaccoInfluence case of TobaccoControls.
    /// </summary>
    [Serializable]
    internal sealed class ToTobaccoInfluence : FSharpFunc<TobaccoInfluence.View, TobaccoControls>
    {
      internal ToTobaccoInfluence()
      {
      }
      public override TobaccoControls Invoke(TobaccoInfluence.View Item)
      {
        return TobaccoControls.NewTobaccoInfluence(Item);
      }
      /// <summary>
      /// Shared stateless instance used by MapTobaccoInfluence.
      /// </summary>
      internal static readonly ToTobaccoInfluence Instance = new ToTobaccoInfluence();
    }

    /// <summary>
    /// Same adapter as MapQuitSmoking, but for the tobacco influence page: it maps only the Ok
    /// value and keeps the page's output.
    /// </summary>
    [Serializable]
    internal sealed class MapTobaccoInfluence<a, b, c, d, i, e, f, g, h> : FSharpFunc<ViewEnvironment<a, Unit, b, c, d>, Writer<ViewOutput<e, f, AppViewOutputValue<g, h>>, FSharpResult<TobaccoControls, i>>>
    {
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      public Reader<ViewEnvironment<a, Unit, b, c, d>, Writer<ViewOutput<e, f, AppViewOutputValue<g, h>>, FSharpResult<TobaccoInfluence.View, i>>> reader;
      internal MapTobaccoInfluence(Reader<ViewEnvironment<a, Unit, b, c, d>, Writer<ViewOutput<e, f, AppViewOutputValue<g, h>>, FSharpResult<TobaccoInfluence.View, i>>> reader)
      {
        this.reader = reader;
      }
      /// <summary>
      /// For example, Ok(v) becomes Ok(TobaccoControls.TobaccoInfluence v), while Error x stays
      /// Error x with the same output.
      /// </summary>
      public override Writer<ViewOutput<e, f, AppViewOutputValue<g, h>>, FSharpResult<TobaccoControls, i>> Invoke(ViewEnvironment<a, Unit, b, c, d> environment)
      {
        Writer<ViewOutput<e, f, AppViewOutputValue<g, h>>, FSharpResult<TobaccoInfluence.View, i>> page = reader.Reader.Invoke(environment);
        return new Writer<ViewOutput<e, f, AppViewOutputValue<g, h>>, FSharpResult<TobaccoControls, i>>(ResultModule.Map<TobaccoInfluence.View, TobaccoControls, i>(ToTobaccoInfluence.Instance, page.Value), page.Output);
      }
    }

    /// <summary>
    /// Wraps a law page view into the Law case of TobaccoControls.
    /// </summary>
    [Serializable]
    internal sealed class ToLaw : FSharpFunc<Law.View, TobaccoControls>
    {
      internal ToLaw()
      {
      }
      public override TobaccoControls Invoke(Law.View Item)
      {
        return TobaccoControls.NewLaw(Item);
      }
      /// <summary>
      /// Shared stateless instance used by MapLaw.
      /// </summary>
      internal static readonly ToLaw Instance = new ToLaw();
    }

    /// <summary>
    /// Adapter for the law page: it maps the Ok value into the Law case and passes errors and
    /// output through unchanged.
    /// </summary>
    [Serializable]
    internal sealed class MapLaw<a, b, c, d, i, e, f, g, h> : FSharpFunc<ViewEnvironment<a, Unit, b, c, d>, Writer<ViewOutput<e, f, AppViewOutputValue<g, h>>, FSharpResult<TobaccoControls, i>>>
    {
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      public Reader<ViewEnvironment<a, Unit, b, c, d>, Writer<ViewOutput<e, f, AppViewOutputValue<g, h>>, FSharpResult<Law.View, i>>> reader;
      internal MapLaw(Reader<ViewEnvironment<a, Unit, b, c, d>, Writer<ViewOutput<e, f, AppViewOutputValue<g, h>>, FSharpResult<Law.View, i>>> reader)
      {
        this.reader = reader;
      }
      public override Writer<ViewOutput<e, f, AppViewOutputValue<g, h>>, FSharpResult<TobaccoControls, i>> Invoke(ViewEnvironment<a, Unit, b, c, d> environment)
      {
        Writer<ViewOutput<e, f, AppViewOutputValue<g, h>>, FSharpResult<Law.View, i>> page = reader.Reader.Invoke(environment);
        return new Writer<ViewOutput<e, f, AppViewOutputValue<g, h>>, FSharpResult<TobaccoControls, i>>(ResultModule.Map<Law.View, TobaccoControls, i>(ToLaw.Instance, page.Value), page.Output);
      }
    }

    /// <summary>
    /// Wraps a prohibition page view into the Prohibition case of TobaccoControls.
    /// </summary>
    [Serializable]
    internal sealed class ToProhibition : FSharpFunc<Prohibition.View, TobaccoControls>
    {
      internal ToProhibition()
      {
      }
      public override TobaccoControls Invoke(Prohibition.View Item)
      {
        return TobaccoControls.NewProhibition(Item);
      }
      /// <summary>
      /// Shared stateless instance used by MapProhibition.
      /// </summary>
      internal static readonly ToProhibition Instance = new ToProhibition();
    }

    /// <summary>
    /// Adapter for the prohibition page: it maps the Ok value into the Prohibition case and passes
    /// errors and output through unchanged.
    /// </summary>
    [Serializable]
    internal sealed class MapProhibition<a, b, c, d, i, e, f, g, h> : FSharpFunc<ViewEnvironment<a, Unit, b, c, d>, Writer<ViewOutput<e, f, AppViewOutputValue<g, h>>, FSharpResult<TobaccoControls, i>>>
    {
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      public Reader<ViewEnvironment<a, Unit, b, c, d>, Writer<ViewOutput<e, f, AppViewOutputValue<g, h>>, FSharpResult<Prohibition.View, i>>> reader;
      internal MapProhibition(Reader<ViewEnvironment<a, Unit, b, c, d>, Writer<ViewOutput<e, f, AppViewOutputValue<g, h>>, FSharpResult<Prohibition.View, i>>> reader)
      {
        this.reader = reader;
      }
      public override Writer<ViewOutput<e, f, AppViewOutputValue<g, h>>, FSharpResult<TobaccoControls, i>> Invoke(ViewEnvironment<a, Unit, b, c, d> environment)
      {
        Writer<ViewOutput<e, f, AppViewOutputValue<g, h>>, FSharpResult<Prohibition.View, i>> page = reader.Reader.Invoke(environment);
        return new Writer<ViewOutput<e, f, AppViewOutputValue<g, h>>, FSharpResult<TobaccoControls, i>>(ResultModule.Map<Prohibition.View, TobaccoControls, i>(ToProhibition.Instance, page.Value), page.Output);
      }
    }

    /// <summary>
    /// Wraps a chosen sub page in ValueSome so it has the same optional type as the no sub page
    /// branch in BindLocation.
    /// </summary>
    [Serializable]
    internal sealed class ToValueSome : FSharpFunc<TobaccoControls, FSharpValueOption<TobaccoControls>>
    {
      internal ToValueSome()
      {
      }
      public override FSharpValueOption<TobaccoControls> Invoke(TobaccoControls Item)
      {
        return FSharpValueOption<TobaccoControls>.NewValueSome(Item);
      }
      /// <summary>
      /// Shared stateless instance used by MapToOption.
      /// </summary>
      internal static readonly ToValueSome Instance = new ToValueSome();
    }

    /// <summary>
    /// Turns a reader yielding TobaccoControls into one yielding an optional TobaccoControls, so
    /// both branches of BindLocation give the same reader type.
    /// </summary>
    [Serializable]
    internal sealed class MapToOption<a, b, c, d, i, e, f, g, h> : FSharpFunc<ViewEnvironment<a, Unit, b, c, d>, Writer<ViewOutput<e, f, AppViewOutputValue<g, h>>, FSharpResult<FSharpValueOption<TobaccoControls>, i>>>
    {
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      public Reader<ViewEnvironment<a, Unit, b, c, d>, Writer<ViewOutput<e, f, AppViewOutputValue<g, h>>, FSharpResult<TobaccoControls, i>>> reader;
      internal MapToOption(Reader<ViewEnvironment<a, Unit, b, c, d>, Writer<ViewOutput<e, f, AppViewOutputValue<g, h>>, FSharpResult<TobaccoControls, i>>> reader)
      {
        this.reader = reader;
      }
      /// <summary>
      /// Ok(controls) becomes Ok(ValueSome controls); an Error stays an Error, and the sub page's
      /// output is kept either way.
      /// </summary>
      public override Writer<ViewOutput<e, f, AppViewOutputValue<g, h>>, FSharpResult<FSharpValueOption<TobaccoControls>, i>> Invoke(ViewEnvironment<a, Unit, b, c, d> environment)
      {
        Writer<ViewOutput<e, f, AppViewOutputValue<g, h>>, FSharpResult<TobaccoControls, i>> controls = reader.Reader.Invoke(environment);
        return new Writer<ViewOutput<e, f, AppViewOutputValue<g, h>>, FSharpResult<FSharpValueOption<TobaccoControls>, i>>(ResultModule.Map<TobaccoControls, FSharpValueOption<TobaccoControls>, i>(ToValueSome.Instance, controls.Value), controls.Output);
      }
    }

    /// <summary>
    /// Fixed writer function for the branch with no location; it ignores the environment and
    /// returns the prepared ValueNone writer.
    /// </summary>
    [Serializable]
    internal sealed class ReturnNoneWriter<T0, b, c, d, i, e, f, g, h> : FSharpFunc<ViewEnvironment<T0, Unit, b, c, d>, Writer<ViewOutput<e, f, AppViewOutputValue<g, h>>, FSharpResult<FSharpValueOption<TobaccoControls>, i>>>
    {
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      public Writer<ViewOutput<e, f, AppViewOutputValue<g, h>>, FSharpResult<FSharpValueOption<TobaccoControls>, i>> writer;
      internal ReturnNoneWriter(Writer<ViewOutput<e, f, AppViewOutputValue<g, h>>, FSharpResult<FSharpValueOption<TobaccoControls>, i>> writer)
      {
        this.writer = writer;
      }
      public override Writer<ViewOutput<e, f, AppViewOutputValue<g, h>>, FSharpResult<FSharpValueOption<TobaccoControls>, i>> Invoke(ViewEnvironment<T0, Unit, b, c, d> _arg1)
      {
        return writer;
      }
    }

    /// <summary>
    /// Bridges the two environment shapes: the outer chain carries an optional location, while the
    /// sub page readers expect unit in that slot.
    /// </summary>
    [Serializable]
    internal sealed class WithoutLocation<a, b, c, d, i, e, f, g, h> : FSharpFunc<ViewEnvironment<a, FSharpValueOption<TobaccoControlLocation>, b, c, d>, Writer<ViewOutput<e, f, AppViewOutputValue<g, h>>, FSharpResult<FSharpValueOption<TobaccoControls>, i>>>
    {
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      public Reader<ViewEnvironment<a, Unit, b, c, d>, Writer<ViewOutput<e, f, AppViewOutputValue<g, h>>, FSharpResult<FSharpValueOption<TobaccoControls>, i>>> reader;
      internal WithoutLocation(Reader<ViewEnvironment<a, Unit, b, c, d>, Writer<ViewOutput<e, f, AppViewOutputValue<g, h>>, FSharpResult<FSharpValueOption<TobaccoControls>, i>>> reader)
      {
        this.reader = reader;
      }
      /// <summary>
      /// Rebuilds the environment with the same State, Identity, Now and Value, and only the
      /// location slot replaced.
      /// </summary>
      public override Writer<ViewOutput<e, f, AppViewOutputValue<g, h>>, FSharpResult<FSharpValueOption<TobaccoControls>, i>> Invoke(ViewEnvironment<a, FSharpValueOption<TobaccoControlLocation>, b, c, d> environment)
      {
        FSharpFunc<ViewEnvironment<a, Unit, b, c, d>, Writer<ViewOutput<e, f, AppViewOutputValue<g, h>>, FSharpResult<FSharpValueOption<TobaccoControls>, i>>> read = reader.Reader;
        // Null is the .NET representation of F# unit, so the sub page sees a unit location, and
        // the tobacco control location does not reach it through this slot.
        return read.Invoke(new ViewEnvironment<a, Unit, b, c, d>(environment.State, null, environment.Identity, environment.Now, environment.Value));
      }
    }

    /// <summary>
    /// Fixed writer function used by ApplyBack; it ignores the environment and returns the writer
    /// that carries the chosen back target.
    /// </summary>
    [Serializable]
    internal sealed class ReturnBackWriter<T0, b, c, d, i, e, f, g, h> : FSharpFunc<ViewEnvironment<T0, FSharpValueOption<TobaccoControlLocation>, b, c, d>, Writer<ViewOutput<e, f, AppViewOutputValue<g, h>>, FSharpResult<Unit, i>>>
    {
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      public Writer<ViewOutput<e, f, AppViewOutputValue<g, h>>, FSharpResult<Unit, i>> writer;
      internal ReturnBackWriter(Writer<ViewOutput<e, f, AppViewOutputValue<g, h>>, FSharpResult<Unit, i>> writer)
      {
        this.writer = writer;
      }
      public override Writer<ViewOutput<e, f, AppViewOutputValue<g, h>>, FSharpResult<Unit, i>> Invoke(ViewEnvironment<T0, FSharpValueOption<TobaccoControlLocation>, b, c, d> _arg1)
      {
        return writer;
      }
    }

    /// <summary>
    /// Deferred constructor for the final View; MapToView runs it through ResultModule.Map only
    /// when the back header step is Ok.
    /// </summary>
    [Serializable]
    internal sealed class CreateView : FSharpFunc<Unit, View>
    {
      /// <summary>
      /// The optional sub page captured when ApplyBack runs; it becomes the View's only content.
      /// </summary>
      public FSharpValueOption<TobaccoControls> tobaccoControlsOption;
      internal CreateView(FSharpValueOption<TobaccoControls> tobaccoControlsOption)
      {
        this.tobaccoControlsOption = tobaccoControlsOption;
      }
      public override View Invoke(Unit _arg4)
      {
        // ValueNone yields a View with no sub page, and ValueSome yields one holding the chosen
        // TobaccoControls case.
        View view = new View(tobaccoControlsOption);
        return view;
      }
    }

    /// <summary>
    /// Runs the back header step and turns its unit result into the View, keeping that step's
    /// output.
    /// </summary>
    [Serializable]
    internal sealed class MapToView<a, b, c, d, i, e, f, g, h> : FSharpFunc<ViewEnvironment<a, FSharpValueOption<TobaccoControlLocation>, b, c, d>, Writer<ViewOutput<e, f, AppViewOutputValue<g, h>>, FSharpResult<View, i>>>
    {
      /// <summary>
      /// The optional sub page, passed to CreateView on success.
      /// </summary>
      public FSharpValueOption<TobaccoControls> tobaccoControlsOption;
      /// <summary>
      /// Reader that writes the back header and yields Ok(unit).
      /// </summary>
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      public Reader<ViewEnvironment<a, FSharpValueOption<TobaccoControlLocation>, b, c, d>, Writer<ViewOutput<e, f, AppViewOutputValue<g, h>>, FSharpResult<Unit, i>>> reader;
      internal MapToView(FSharpValueOption<TobaccoControls> tobaccoControlsOption, Reader<ViewEnvironment<a, FSharpValueOption<TobaccoControlLocation>, b, c, d>, Writer<ViewOutput<e, f, AppViewOutputValue<g, h>>, FSharpResult<Unit, i>>> reader)
      {
        this.tobaccoControlsOption = tobaccoControlsOption;
        this.reader = reader;
      }
      public override Writer<ViewOutput<e, f, AppViewOutputValue<g, h>>, FSharpResult<View, i>> Invoke(ViewEnvironment<a, FSharpValueOption<TobaccoControlLocation>, b, c, d> environment)
      {
        Writer<ViewOutput<e, f, AppViewOutputValue<g, h>>, FSharpResult<Unit, i>> header = reader.Reader.Invoke(environment);
        // Ok(unit) maps to Ok(View(option)) through CreateView; an Error from the header step
        // would pass through unchanged with its output.
        return new Writer<ViewOutput<e, f, AppViewOutputValue<g, h>>, FSharpResult<View, i>>(ResultModule.Map<Unit, View, i>(new CreateView(tobaccoControlsOption), header.Value), header.Output);
      }
    }

    /// <summary>
    /// Last step of the chain: it takes the optional sub page, writes a back target into the header
    /// and produces the View.
    /// </summary>
    [Serializable]
    internal sealed class ApplyBack<a, b, c, d, i, e, f, g, h> : FSharpFunc<FSharpValueOption<TobaccoControls>, Writer<ViewOutput<e, f, AppViewOutputValue<g, h>>, FSharpResult<View, i>>>
    {
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      public ViewInfo.Builder builder;
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      public ViewEnvironment<a, FSharpValueOption<TobaccoControlLocation>, b, c, d> environment;
      internal ApplyBack(ViewInfo.Builder builder, ViewEnvironment<a, FSharpValueOption<TobaccoControlLocation>, b, c, d> environment)
      {
        this.builder = builder;
        this.environment = environment;
      }
      /// <summary>
      /// Builds a one step ViewInfo and runs it at once on the stored environment, so the back
      /// header is part of this call's output.
      /// </summary>
      public override Writer<ViewOutput<e, f, AppViewOutputValue<g, h>>, FSharpResult<View, i>> Invoke(FSharpValueOption<TobaccoControls> tobaccoControlsOption)
      {
        // With no sub page the back target is Recommendations; with any sub page it is
        // TobaccoControl. For example, a Law location gives Back TobaccoControl, and a ValueNone
        // location gives Back Recommendations.
        Shared.Header.Back back = tobaccoControlsOption.IsValueNone
          ? Shared.Header.Back.Recommendations
          : Shared.Header.Back.TobaccoControl;

        Shared.Header.Output emptyHeader = Shared.Header.OutputModule.empty;
        // Sets only Back and takes Title from the empty header, so this output leaves the title
        // alone; the title was written earlier by the header step in info.
        var header = new Shared.Header.Output(MVOption<Shared.Header.Back>.NewMVOption(FSharpValueOption<Shared.Header.Back>.NewValueSome(back)), emptyHeader.Title);
        // As in info, the app output and view output copy the empty values and replace only the
        // header and app parts.
        AppViewOutputValue<g, h> emptyApp = AppViewOutputValue.empty<g, h>();
        var app = new AppViewOutputValue<g, h>(emptyApp.ctz, emptyApp.cua, header, emptyApp.cuc, emptyApp.cud, emptyApp.cue, emptyApp.cuf);
        ViewOutput<e, f, AppViewOutputValue<g, h>> emptyOutput = Monoid.Empty<ViewOutput<e, f, AppViewOutputValue<g, h>>>();
        var output = new ViewOutput<e, f, AppViewOutputValue<g, h>>(emptyOutput.Expiration, emptyOutput.EntityTargets, emptyOutput.ConnectivityIssues, emptyOutput.RedirectLocation, app);
        // Null again stands for the unit value; the writer carries the back header output built
        // just above.
        var unitWriter = new Writer<ViewOutput<e, f, AppViewOutputValue<g, h>>, Unit>(null, output);
        // Wraps unit in Ok, so this header step never fails.
        var headerWriter = new Writer<ViewOutput<e, f, AppViewOutputValue<g, h>>, FSharpResult<Unit, i>>(FSharpResult<Unit, i>.NewOk(unitWriter.Value), unitWriter.Output);
        // Wraps the fixed writer as a reader step that ignores the environment.
        var headerInfo = new ViewInfo<ViewEnvironment<a, FSharpValueOption<TobaccoControlLocation>, b, c, d>, ViewOutput<e, f, AppViewOutputValue<g, h>>, i, Unit>(
          new Reader<ViewEnvironment<a, FSharpValueOption<TobaccoControlLocation>, b, c, d>, Writer<ViewOutput<e, f, AppViewOutputValue<g, h>>, FSharpResult<Unit, i>>>(
            new ReturnBackWriter<a, b, c, d, i, e, f, g, h>(headerWriter)));

        // Chains the header step with the View construction through MapToView, carrying the
        // optional sub page along.
        var viewInfo = new ViewInfo<ViewEnvironment<a, FSharpValueOption<TobaccoControlLocation>, b, c, d>, ViewOutput<e, f, AppViewOutputValue<g, h>>, i, View>(
          new Reader<ViewEnvironment<a, FSharpValueOption<TobaccoControlLocation>, b, c, d>, Writer<ViewOutput<e, f, AppViewOutputValue<g, h>>, FSharpResult<View, i>>>(
            new MapToView<a, b, c, d, i, e, f, g, h>(tobaccoControlsOption, headerInfo.ViewInfo)));
        // The returned writer holds Ok(View) and only the back header output; BindTobaccoControls
        // appends it after the sub page output.
        return viewInfo.ViewInfo.Reader.Invoke(environment);
      }
    }

    /// <summary>
    /// Bind step between the sub page reader and ApplyBack: it runs the first, stops on error, and
    /// otherwise runs ApplyBack with the sub page option.
    /// </summary>
    [Serializable]
    internal sealed class BindTobaccoControls<a, b, c, d, i, e, f, g, h> : FSharpFunc<ViewEnvironment<a, FSharpValueOption<TobaccoControlLocation>, b, c, d>, Writer<ViewOutput<e, f, AppViewOutputValue<g, h>>, FSharpResult<View, i>>>
    {
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      public ViewInfo.Builder builder;
      /// <summary>
      /// Reader on the outer environment, made by WithoutLocation, that yields the optional sub
      /// page.
      /// </summary>
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      public Reader<ViewEnvironment<a, FSharpValueOption<TobaccoControlLocation>, b, c, d>, Writer<ViewOutput<e, f, AppViewOutputValue<g, h>>, FSharpResult<FSharpValueOption<TobaccoControls>, i>>> reader;
      internal BindTobaccoControls(ViewInfo.Builder builder, Reader<ViewEnvironment<a, FSharpValueOption<TobaccoControlLocation>, b, c, d>, Writer<ViewOutput<e, f, AppViewOutputValue<g, h>>, FSharpResult<FSharpValueOption<TobaccoControls>, i>>> reader)
      {
        this.builder = builder;
        this.reader = reader;
      }
      public override Writer<ViewOutput<e, f, AppViewOutputValue<g, h>>, FSharpResult<View, i>> Invoke(ViewEnvironment<a, FSharpValueOption<TobaccoControlLocation>, b, c, d> environment)
      {
        // Runs the sub page step first; any output it wrote is kept whether it succeeds or fails.
        Writer<ViewOutput<e, f, AppViewOutputValue<g, h>>, FSharpResult<FSharpValueOption<TobaccoControls>, i>> first = reader.Reader.Invoke(environment);
        // An error ends the chain and keeps the output written so far.
        if (first.Value.IsError)
        {
          return new Writer<ViewOutput<e, f, AppViewOutputValue<g, h>>, FSharpResult<View, i>>(FSharpResult<View, i>.NewError(first.Value.ErrorValue), first.Output);
        }
        // Only reached on Ok; the sub page option, whether ValueNone or ValueSome, decides the
        // back target inside ApplyBack.
        Writer<ViewOutput<e, f, AppViewOutputValue<g, h>>, FSharpResult<View, i>> next = new ApplyBack<a, b, c, d, i, e, f, g, h>(builder, environment).Invoke(first.Value.ResultValue);
        // Keeps ApplyBack's result and appends its output after the sub page output, so the back
        // header follows whatever the sub page wrote.
        return new Writer<ViewOutput<e, f, AppViewOutputValue<g, h>>, FSharpResult<View, i>>(next.Value, ViewOutput<e, f, AppViewOutputValue<g, h>>.Append(first.Output, next.Output));
      }
    }

    /// <summary>
    /// Bind step after the merged location and header step: it picks the sub page reader for the
    /// location and continues the chain with it.
    /// </summary>
    [Serializable]
    internal sealed class BindLocation<a, b, c, d, i, e, f, g, h> : FSharpFunc<ValueTuple<FSharpValueOption<TobaccoControlLocation>, Unit>, Writer<ViewOutput<e, f, AppViewOutputValue<g, h>>, FSharpResult<View, i>>>
    {
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      public ViewInfo.Builder builder;
      /// <summary>
      /// Environment from BuildView, reused so every later step sees the same state, identity, time
      /// and value.
      /// </summary>
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      public ViewEnvironment<a, FSharpValueOption<TobaccoControlLocation>, b, c, d> environment;
      internal BindLocation(ViewInfo.Builder builder, ViewEnvironment<a, FSharpValueOption<TobaccoControlLocation>, b, c, d> environment)
      {
        this.builder = builder;
        this.environment = environment;
      }
      public override Writer<ViewOutput<e, f, AppViewOutputValue<g, h>>, FSharpResult<View, i>> Invoke(ValueTuple<FSharpValueOption<TobaccoControlLocation>, Unit> locationAndHeader)
      {
        // Only the location is used; the second item is the unit from the header step, whose
        // output BuildView already keeps.
        FSharpValueOption<TobaccoControlLocation> location = locationAndHeader.Item1;
        ViewInfo<ViewEnvironment<a, Unit, b, c, d>, ViewOutput<e, f, AppViewOutputValue<g, h>>, i, FSharpValueOption<TobaccoControls>> controlsInfo;

        // No location means no sub page: the reader yields Ok(ValueNone) with empty output, and
        // ApplyBack later picks Back Recommendations.
        if (location.IsValueNone)
        {
          var none = new Writer<ViewOutput<e, f, AppViewOutputValue<g, h>>, FSharpResult<FSharpValueOption<TobaccoControls>, i>>(
            FSharpResult<FSharpValueOption<TobaccoControls>, i>.NewOk(FSharpValueOption<TobaccoControls>.ValueNone),
            Monoid.Empty<ViewOutput<e, f, AppViewOutputValue<g, h>>>());
          controlsInfo = new ViewInfo<ViewEnvironment<a, Unit, b, c, d>, ViewOutput<e, f, AppViewOutputValue<g, h>>, i, FSharpValueOption<TobaccoControls>>(
            new Reader<ViewEnvironment<a, Unit, b, c, d>, Writer<ViewOutput<e, f, AppViewOutputValue<g, h>>, FSharpResult<FSharpValueOption<TobaccoControls>, i>>>(
              new ReturnNoneWriter<a, b, c, d, i, e, f, g, h>(none)));
        }
        else
        {
          // Reader for the chosen sub page, typed to the unit location environment and already
          // mapped into TobaccoControls.
          ViewInfo<ViewEnvironment<a, Unit, b, c, d>, ViewOutput<e, f, AppViewOutputValue<g, h>>, i, TobaccoControls> pageInfo;
          // Dispatches on the union tag; each branch builds a fresh sub page ViewInfo on every
          // call of this bind step.
          switch (location.Item.Tag)
          {
            // Tobacco influence location: builds that page's info and maps its view into the
            // TobaccoInfluence case.
            case TobaccoControlLocation.Tags.TobaccoInfluence:
            {
              var influence = TobaccoInfluence.ViewModule.info<ViewEnvironment<a, Unit, b, c, d>, e, f, g, h, i>();
              pageInfo = new ViewInfo<ViewEnvironment<a, Unit, b, c, d>, ViewOutput<e, f, AppViewOutputValue<g, h>>, i, TobaccoControls>(
                new Reader<ViewEnvironment<a, Unit, b, c, d>, Writer<ViewOutput<e, f, AppViewOutputValue<g, h>>, FSharpResult<TobaccoControls, i>>>(
                  new MapTobaccoInfluence<a, b, c, d, i, e, f, g, h>(influence.ViewInfo)));
              break;
            }
            // Law location: builds the law page's info and maps its view into the Law case.
            case TobaccoControlLocation.Tags.Law:
            {
              var law = Law.ViewModule.info<ViewEnvironment<a, Unit, b, c, d>, e, f, g, h, i>();
              pageInfo = new ViewInfo<ViewEnvironment<a, Unit, b, c, d>, ViewOutput<e, f, AppViewOutputValue<g, h>>, i, TobaccoControls>(
                new Reader<ViewEnvironment<a, Unit, b, c, d>, Writer<ViewOutput<e, f, AppViewOutputValue<g, h>>, FSharpResult<TobaccoControls, i>>>(
                  new MapLaw<a, b, c, d, i, e, f, g, h>(law.ViewInfo)));
              break;
            }
            // Prohibition location: builds the prohibition page's info and maps its view into the
            // Prohibition case.
            case TobaccoControlLocation.Tags.Prohibition:
            {
              var prohibition = Prohibition.ViewModule.info<ViewEnvironment<a, Unit, b, c, d>, e, f, g, h, i>();
              pageInfo = new ViewInfo<ViewEnvironment<a, Unit, b, c, d>, ViewOutput<e, f, AppViewOutputValue<g, h>>, i, TobaccoControls>(
                new Reader<ViewEnvironment<a, Unit, b, c, d>, Writer<ViewOutput<e, f, AppViewOutputValue<g, h>>, FSharpResult<TobaccoControls, i>>>(
                  new MapProhibition<a, b, c, d, i, e, f, g, h>(prohibition.ViewInfo)));
              break;
            }
            // Every other tag falls here, so any location not matched above, including quit
            // smoking, shows the quit smoking page.
            default:
            {
              var quitSmoking = QuitSmoking.ViewModule.info<ViewEnvironment<a, Unit, b, c, d>, e, f, g, h, i>();
              pageInfo = new ViewInfo<ViewEnvironment<a, Unit, b, c, d>, ViewOutput<e, f, AppViewOutputValue<g, h>>, i, TobaccoControls>(
                new Reader<ViewEnvironment<a, Unit, b, c, d>, Writer<ViewOutput<e, f, AppViewOutputValue<g, h>>, FSharpResult<TobaccoControls, i>>>(
                  new MapQuitSmoking<a, b, c, d, i, e, f, g, h>(quitSmoking.ViewInfo)));
              break;
            }
          }
          // Wraps the chosen page in ValueSome so this branch has the same type as the ValueNone
          // branch.
          controlsInfo = new ViewInfo<ViewEnvironment<a, Unit, b, c, d>, ViewOutput<e, f, AppViewOutputValue<g, h>>, i, FSharpValueOption<TobaccoControls>>(
            new Reader<ViewEnvironment<a, Unit, b, c, d>, Writer<ViewOutput<e, f, AppViewOutputValue<g, h>>, FSharpResult<FSharpValueOption<TobaccoControls>, i>>>(
              new MapToOption<a, b, c, d, i, e, f, g, h>(pageInfo.ViewInfo)));
        }

        // Adapts the unit location reader to the outer environment by replacing the location slot
        // before the sub page runs.
        var withLocation = new ViewInfo<ViewEnvironment<a, FSharpValueOption<TobaccoControlLocation>, b, c, d>, ViewOutput<e, f, AppViewOutputValue<g, h>>, i, FSharpValueOption<TobaccoControls>>(
          new Reader<ViewEnvironment<a, FSharpValueOption<TobaccoControlLocation>, b, c, d>, Writer<ViewOutput<e, f, AppViewOutputValue<g, h>>, FSharpResult<FSharpValueOption<TobaccoControls>, i>>>(
            new WithoutLocation<a, b, c, d, i, e, f, g, h>(controlsInfo.ViewInfo)));
        // Chains the sub page step with ApplyBack through BindTobaccoControls, sharing the
        // builder.
        var viewInfo = new ViewInfo<ViewEnvironment<a, FSharpValueOption<TobaccoControlLocation>, b, c, d>, ViewOutput<e, f, AppViewOutputValue<g, h>>, i, View>(
          new Reader<ViewEnvironment<a, FSharpValueOption<TobaccoControlLocation>, b, c, d>, Writer<ViewOutput<e, f, AppViewOutputValue<g, h>>, FSharpResult<View, i>>>(
            new BindTobaccoControls<a, b, c, d, i, e, f, g, h>(builder, withLocation.ViewInfo)));
        // Runs at once on the stored environment. On success the output is sub page output
        // followed by the back header; on error it is the sub page output alone, with no back
        // header.
        return viewInfo.ViewInfo.Reader.Invoke(environment);
      }
    }

    /// <summary>
    /// Top step of the chain built by info: it runs the merged location and header step, then
    /// BindLocation on its tuple.
    /// </summary>
    [Serializable]
    internal sealed class BuildView<a, b, c, d, i, e, f, g, h> : FSharpFunc<ViewEnvironment<a, FSharpValueOption<TobaccoControlLocation>, b, c, d>, Writer<ViewOutput<e, f, AppViewOutputValue<g, h>>, FSharpResult<View, i>>>
    {
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      public ViewInfo.Builder builder;
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      public Reader<ViewEnvironment<a, FSharpValueOption<TobaccoControlLocation>, b, c, d>, Writer<ViewOutput<e, f, AppViewOutputValue<g, h>>, FSharpResult<ValueTuple<FSharpValueOption<TobaccoControlLocation>, Unit>, i>>> reader;
      internal BuildView(ViewInfo.Builder builder, Reader<ViewEnvironment<a, FSharpValueOption<TobaccoControlLocation>, b, c, d>, Writer<ViewOutput<e, f, AppViewOutputValue<g, h>>, FSharpResult<ValueTuple<FSharpValueOption<TobaccoControlLocation>, Unit>, i>>> reader)
      {
        this.builder = builder;
        this.reader = reader;
      }
      public override Writer<ViewOutput<e, f, AppViewOutputValue<g, h>>, FSharpResult<View, i>> Invoke(ViewEnvironment<a, FSharpValueOption<TobaccoControlLocation>, b, c, d> environment)
      {
        // Runs the merged step first, so the title header output comes before any sub page or back
        // header output.
        Writer<ViewOutput<e, f, AppViewOutputValue<g, h>>, FSharpResult<ValueTuple<FSharpValueOption<TobaccoControlLocation>, Unit>, i>> first = reader.Reader.Invoke(environment);
        // An error ends the chain and keeps the output written so far.
        if (first.Value.IsError)
        {
          return new Writer<ViewOutput<e, f, AppViewOutputValue<g, h>>, FSharpResult<View, i>>(FSharpResult<View, i>.NewError(first.Value.ErrorValue), first.Output);
        }
        // Only reached on Ok, for example Ok((ValueSome Law, unit)) goes on to the law page and
        // then to Back TobaccoControl.
        Writer<ViewOutput<e, f, AppViewOutputValue<g, h>>, FSharpResult<View, i>> next = new BindLocation<a, b, c, d, i, e, f, g, h>(builder, environment).Invoke(first.Value.ResultValue);
        // Appends BindLocation's output after the title header output; the final output is title
        // header, then sub page output, then back header, each combined by ViewOutput.Append.
        return new Writer<ViewOutput<e, f, AppViewOutputValue<g, h>>, FSharpResult<View, i>>(next.Value, ViewOutput<e, f, AppViewOutputValue<g, h>>.Append(first.Output, next.Output));
      }
    }
  }
}
