/*
 * Exposes the `ViewInfo.Builder` held by `BuilderHolder` through a static `viewInfo` property.
 */
using System;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using App.Mvu.Comparison;
using WidgetId = System.String;

namespace GarteNex.Platform.Mvu;

/// <summary>
/// F# code sees `viewInfo` without qualifying it once this namespace is opened.
/// </summary>
[AutoOpen]
public static class ViewInfoBuilder {
    /// <summary>
    /// Each read returns `BuilderHolder.SharedBuilder`.
    /// </summary>
    public static ViewInfo.Builder viewInfo => BuilderHolder.SharedBuilder;
}
