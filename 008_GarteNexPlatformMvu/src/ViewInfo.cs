using System;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;

namespace GarteNex.Platform.Mvu;

/// <summary>
/// Runs and combines view steps. The output of steps run one after another is appended in that
/// order; the first error ends the chain and keeps the output written before it.
/// </summary>
[CompilationMapping(SourceConstructFlags.Module)]
public static class ViewInfo
{
    /// <summary>
    /// Runs the step on one environment and gives its result with everything it wrote.
    /// </summary>
    public static ValueTuple<FSharpResult<TValue, TError>, TOutput> Run<TEnvironment, TOutput, TError, TValue>(
        ViewInfo<TEnvironment, TOutput, TError, TValue> viewInfo,
        TEnvironment environment)
    {
        var writer = viewInfo.it.Reader.Invoke(environment);
        return (writer.Value, writer.Output);
    }

    /// <summary>
    /// A step that reads a value from the environment, writes nothing and never fails.
    /// </summary>
    public static ViewInfo<TEnvironment, TOutput, TError, TValue> ofReader<TEnvironment, TOutput, TError, TValue>(Reader<TEnvironment, TValue> reader)
        where TOutput : IMonoid<TOutput> =>
        Generate((TEnvironment environment) =>
            new Writer<TOutput, FSharpResult<TValue, TError>>(FSharpResult<TValue, TError>.NewOk(reader.Reader.Invoke(environment)), Monoid.Empty<TOutput>()));

    /// <summary>
    /// A step made of a function of the environment.
    /// </summary>
    public static ViewInfo<TEnvironment, TOutput, TError, TValue> Generate<TEnvironment, TOutput, TError, TValue>(Func<TEnvironment, Writer<TOutput, FSharpResult<TValue, TError>>> generator) =>
        new ViewInfo<TEnvironment, TOutput, TError, TValue>(
            new Reader<TEnvironment, Writer<TOutput, FSharpResult<TValue, TError>>>(FSharpFunc<TEnvironment, Writer<TOutput, FSharpResult<TValue, TError>>>.FromConverter(environment => generator(environment))));

    /// <summary>
    /// Pairs the value of a step with the output it wrote; the output is still written as well.
    /// An error passes through without a pair.
    /// </summary>
    public static ViewInfo<TEnvironment, TOutput, TError, ValueTuple<TValue, TOutput>> listen<TEnvironment, TOutput, TError, TValue>(ViewInfo<TEnvironment, TOutput, TError, TValue> viewInfo) =>
        Generate((TEnvironment environment) =>
        {
            var writer = viewInfo.it.Reader.Invoke(environment);
            var value = writer.Value.IsOk
                ? FSharpResult<ValueTuple<TValue, TOutput>, TError>.NewOk((writer.Value.ResultValue, writer.Output))
                : FSharpResult<ValueTuple<TValue, TOutput>, TError>.NewError(writer.Value.ErrorValue);
            return new Writer<TOutput, FSharpResult<ValueTuple<TValue, TOutput>, TError>>(value, writer.Output);
        });

    /// <summary>
    /// The computation builder behind viewInfo { ... }.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.ObjectType)]
    public sealed class Builder
    {
        /// <summary>
        /// Runs the step, then the step made from its value on the same environment. The second
        /// step's output is appended to the first's; an error of the first step skips the second.
        /// </summary>
        public ViewInfo<TEnvironment, TOutput, TError, TResult> Bind<TEnvironment, TOutput, TError, TValue, TResult>(
            ViewInfo<TEnvironment, TOutput, TError, TValue> viewInfo,
            FSharpFunc<TValue, ViewInfo<TEnvironment, TOutput, TError, TResult>> binder)
            where TOutput : IMonoid<TOutput> =>
            Generate((TEnvironment environment) =>
            {
                var writer = viewInfo.it.Reader.Invoke(environment);
                if (writer.Value.IsError)
                {
                    return new Writer<TOutput, FSharpResult<TResult, TError>>(FSharpResult<TResult, TError>.NewError(writer.Value.ErrorValue), writer.Output);
                }
                var next = binder.Invoke(writer.Value.ResultValue).it.Reader.Invoke(environment);
                return new Writer<TOutput, FSharpResult<TResult, TError>>(next.Value, TOutput.Append(writer.Output, next.Output));
            });

        /// <summary>
        /// A step that yields the value and writes nothing.
        /// </summary>
        public ViewInfo<TEnvironment, TOutput, TError, TValue> Return<TEnvironment, TOutput, TError, TValue>(TValue value)
            where TOutput : IMonoid<TOutput>
        {
            var writer = new Writer<TOutput, FSharpResult<TValue, TError>>(FSharpResult<TValue, TError>.NewOk(value), Monoid.Empty<TOutput>());
            return Generate((TEnvironment _) => writer);
        }

        /// <summary>
        /// Runs both steps on the same environment and pairs their values; used for and! in the
        /// builder. Both outputs are kept in order, and the first error wins.
        /// </summary>
        public ViewInfo<TEnvironment, TOutput, TError, ValueTuple<TValue1, TValue2>> MergeSources<TEnvironment, TOutput, TError, TValue1, TValue2>(
            ViewInfo<TEnvironment, TOutput, TError, TValue1> viewInfo1,
            ViewInfo<TEnvironment, TOutput, TError, TValue2> viewInfo2)
            where TOutput : IMonoid<TOutput> =>
            Generate((TEnvironment environment) =>
            {
                var writer1 = viewInfo1.it.Reader.Invoke(environment);
                var writer2 = viewInfo2.it.Reader.Invoke(environment);
                var output = TOutput.Append(writer1.Output, writer2.Output);
                var value =
                    writer1.Value.IsError ? FSharpResult<ValueTuple<TValue1, TValue2>, TError>.NewError(writer1.Value.ErrorValue)
                    : writer2.Value.IsError ? FSharpResult<ValueTuple<TValue1, TValue2>, TError>.NewError(writer2.Value.ErrorValue)
                    : FSharpResult<ValueTuple<TValue1, TValue2>, TError>.NewOk((writer1.Value.ResultValue, writer2.Value.ResultValue));
                return new Writer<TOutput, FSharpResult<ValueTuple<TValue1, TValue2>, TError>>(value, output);
            });
    }
}
