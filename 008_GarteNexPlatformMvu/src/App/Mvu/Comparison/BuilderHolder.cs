/*
 * Keeps one ViewInfo.Builder, built once by the static constructor, and a view counter as static
 * state shared by every caller.
 */
using GarteNex.Platform.Mvu;

namespace App.Mvu.Comparison
{
    internal static class BuilderHolder
    {
        internal static readonly ViewInfo.Builder SharedBuilder;

        internal static int ViewCount;

        static BuilderHolder()
        {
            SharedBuilder = new ViewInfo.Builder();
        }
    }
}
