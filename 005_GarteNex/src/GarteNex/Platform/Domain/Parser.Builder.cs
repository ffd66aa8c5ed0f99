/*
 * Defines the closures behind a small parser-combinator library: each is an F# function from a
 * state to an optional pair of parsed value and remaining state, where ValueNone (Tag 0) means the
 * parse failed and nothing after it runs. Combinators hold other Parser values and either run them
 * in sequence, passing the remaining state from one to the next, or rerun an alternative from the
 * original state, so a failed attempt backtracks for free. Leaf parsers return a stored value or
 * fail without touching the state. The Builder class exposes F# computation-expression methods
 * that only wrap these closures in new Parser values, so parsing happens when the resulting
 * function is invoked.
 */
namespace GarteNex.Platform.Domain;

using System;
using System.Diagnostics;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

[CompilationMapping(SourceConstructFlags.Module)]
public static partial class Parser {
  internal sealed partial class OptionalResultParser<TState, TItem> : FSharpFunc<TState, FSharpValueOption<System.ValueTuple<FSharpValueOption<TItem>, TState>>> {
    /// <summary>
    /// Succeeds with Result2 and hands back the input state unchanged, so it consumes nothing; the
    /// value is itself optional, so success with an absent item stays distinct from a failed parse.
    /// </summary>
    public override FSharpValueOption<System.ValueTuple<FSharpValueOption<TItem>, TState>> Invoke(TState state) {
      return FSharpValueOption<System.ValueTuple<FSharpValueOption<TItem>, TState>>.NewValueSome(new System.ValueTuple<FSharpValueOption<TItem>, TState>(Result2, state));
    }
  }

  /// <summary>
  /// Ordered choice: tries First, and only when it fails runs Second on the very same input state,
  /// so any progress First made before failing is thrown away.
  /// </summary>
  [Serializable]
  internal sealed class OrElseParser<a, b> : FSharpFunc<a, FSharpValueOption<System.ValueTuple<FSharpValueOption<b>, a>>> {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public Parser<a, FSharpValueOption<b>> First;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public Parser<a, FSharpValueOption<b>> Second;

    [DebuggerNonUserCode]
    internal OrElseParser(Parser<a, FSharpValueOption<b>> ma1, Parser<a, FSharpValueOption<b>> ma2) {
      this.First = ma1;
      this.Second = ma2;
    }

    public override FSharpValueOption<System.ValueTuple<FSharpValueOption<b>, a>> Invoke(a state) {
      var firstResult = First.wj.Invoke(state);

      // Tag 0 is ValueNone, i.e. failure. Passing the original state gives backtracking: if state
      // is at position 5 and First fails, Second also starts at position 5.
      if (firstResult.Tag == 0) {
        return Second.wj.Invoke(state);
      }

      // A success from First is returned as is, so Second never runs and First wins whenever both
      // could match.
      return firstResult;
    }
  }

  /// <summary>
  /// Always succeeds with the captured Value and leaves the state untouched; FilterParser uses it
  /// to pass an accepted value through.
  /// </summary>
  [Serializable]
  internal sealed class ReturnParser<T0, b> : FSharpFunc<b, FSharpValueOption<System.ValueTuple<T0, b>>> {
    public T0 Value;

    [DebuggerNonUserCode]
    internal ReturnParser(T0 a) {
      this.Value = a;
    }

    public override FSharpValueOption<System.ValueTuple<T0, b>> Invoke(b state) {
      return FSharpValueOption<System.ValueTuple<T0, b>>.NewValueSome(new System.ValueTuple<T0, b>(Value, state));
    }
  }

  /// <summary>
  /// Always fails regardless of input. It holds no data, so one shared Instance per pair of type
  /// arguments is reused instead of allocating.
  /// </summary>
  [Serializable]
  internal sealed class FailParser<a, b> : FSharpFunc<b, FSharpValueOption<System.ValueTuple<a, b>>> {
    [DebuggerNonUserCode]
    internal FailParser() { }

    public override FSharpValueOption<System.ValueTuple<a, b>> Invoke(b _arg1) {
      return FSharpValueOption<System.ValueTuple<a, b>>.ValueNone;
    }

    internal static readonly Parser.FailParser<a, b> Instance = new Parser.FailParser<a, b>();
  }

  /// <summary>
  /// Runs Source and keeps its result only if predicate accepts the value; a rejection fails the
  /// whole parse, so an enclosing OrElseParser can fall back to another alternative from the
  /// original state.
  /// </summary>
  [Serializable]
  internal sealed class FilterParser<a, b> : FSharpFunc<b, FSharpValueOption<System.ValueTuple<a, b>>> {
    public FSharpFunc<a, bool> predicate;
    public Parser<b, a> Source;

    [DebuggerNonUserCode]
    internal FilterParser(FSharpFunc<a, bool> predicate, Parser<b, a> ma) {
      this.predicate = predicate;
      this.Source = ma;
    }

    public override FSharpValueOption<System.ValueTuple<a, b>> Invoke(b state) {
      var sourceResult = Source.wj.Invoke(state);

      // When Source fails (Tag 0) control falls through to the ValueNone at the end, and predicate
      // is never called.
      if (sourceResult.Tag == 0) {} else {
        (a, b) pair;
        pair = sourceResult.Item;

        var rest = pair.Item2;
        var value = pair.Item1;

        Parser<b, a> mb;

        // The accept/reject decision is expressed as a parser and then run on the remaining state:
        // ReturnParser reproduces (value, rest), FailParser yields ValueNone. E.g. with predicate
        // x > 0, Source yielding (3, s1) returns ValueSome (3, s1), while (-1, s1) returns
        // ValueNone.
        if (predicate.Invoke(value)) {
          mb = new Parser<b, a>(new Parser.ReturnParser<a, b>(value));
        } else {
          mb = new Parser<b, a>(Parser.FailParser<a, b>.Instance);
        }

        return mb.wj.Invoke(rest);
      }

      return FSharpValueOption<System.ValueTuple<a, b>>.ValueNone;
    }
  }

  /// <summary>
  /// Behaves like ReturnParser under its own type parameters: succeeds with the captured Value,
  /// state unchanged.
  /// </summary>
  [Serializable]
  internal sealed class ConstantParser<T0, c> : FSharpFunc<c, FSharpValueOption<System.ValueTuple<T0, c>>> {
    public T0 Value;

    [DebuggerNonUserCode]
    internal ConstantParser(T0 b) {
      this.Value = b;
    }

    public override FSharpValueOption<System.ValueTuple<T0, c>> Invoke(c state) {
      return FSharpValueOption<System.ValueTuple<T0, c>>.NewValueSome(new System.ValueTuple<T0, c>(Value, state));
    }
  }

  /// <summary>
  /// Behaves like FailParser: a stateless always-failing function with one shared Instance per pair
  /// of type arguments.
  /// </summary>
  [Serializable]
  internal sealed class FailingParser<b, c> : FSharpFunc<c, FSharpValueOption<System.ValueTuple<b, c>>> {
    [DebuggerNonUserCode]
    internal FailingParser() { }

    public override FSharpValueOption<System.ValueTuple<b, c>> Invoke(c _arg1) {
      return FSharpValueOption<System.ValueTuple<b, c>>.ValueNone;
    }

    internal static readonly Parser.FailingParser<b, c> Instance = new Parser.FailingParser<b, c>();
  }

  /// <summary>
  /// Filters and maps in one step: runs Source, then passes its value to chooser; ValueNone from
  /// chooser fails the parse, ValueSome x succeeds with x and Source's remaining state.
  /// </summary>
  [Serializable]
  internal sealed class ChooseParser<a, b, c> : FSharpFunc<c, FSharpValueOption<System.ValueTuple<b, c>>> {
    public FSharpFunc<a, FSharpValueOption<b>> chooser;
    public Parser<c, a> Source;

    [DebuggerNonUserCode]
    internal ChooseParser(FSharpFunc<a, FSharpValueOption<b>> chooser, Parser<c, a> ma) {
      this.chooser = chooser;
      this.Source = ma;
    }

    public override FSharpValueOption<System.ValueTuple<b, c>> Invoke(c state) {
      var sourceResult = Source.wj.Invoke(state);

      if (sourceResult.Tag == 0) {} else {
        (a, c) pair;
        pair = sourceResult.Item;

        var rest = pair.Item2;
        var value = pair.Item1;

        // Holds the chooser's optional output, not a state. E.g. a chooser that converts digit
        // text: Source yields ("42", s1), chooser gives ValueSome 42, result (42, s1); ("ab", s1)
        // gives ValueNone and the parse fails.
        var rest1 = chooser.Invoke(value);

        if (rest1.Tag == 0) {
          return FSharpValueOption<System.ValueTuple<b, c>>.ValueNone;
        } else {
          return FSharpValueOption<System.ValueTuple<b, c>>.NewValueSome(new System.ValueTuple<b, c>(rest1.Item, rest));
        }
      }

      return FSharpValueOption<System.ValueTuple<b, c>>.ValueNone;
    }
  }

  /// <summary>
  /// Defers building the inner parser until the parse actually runs, so a grammar can refer to
  /// itself recursively without looping during construction.
  /// </summary>
  [Serializable]
  internal sealed class DelayedParser<a, b> : FSharpFunc<a, FSharpValueOption<System.ValueTuple<b, a>>> {
    public FSharpFunc<Unit, Parser<a, b>> fuma;

    [DebuggerNonUserCode]
    internal DelayedParser(FSharpFunc<Unit, Parser<a, b>> fuma) {
      this.fuma = fuma;
    }

    public override FSharpValueOption<System.ValueTuple<b, a>> Invoke(a state) {
      // fuma is called again on every Invoke, with null as F#'s unit value, so the inner Parser is
      // obtained per parse rather than cached here.
      var ma = fuma.Invoke(null);

      return ma.wj.Invoke(state);
    }
  }

  /// <summary>
  /// Nested parsing: First reads a value of type b from the outer state, Second then parses that
  /// value as its own input, and fstu merges both leftover states into the new outer state. The
  /// parse fails if either step fails.
  /// </summary>
  [Serializable]
  internal sealed class ThenUpdateParser<a, b, c> : FSharpFunc<a, FSharpValueOption<System.ValueTuple<c, a>>> {
    public FSharpFunc<a, FSharpFunc<b, a>> fstu;
    public Parser<a, b> First;
    public Parser<b, c> Second;

    [DebuggerNonUserCode]
    internal ThenUpdateParser(FSharpFunc<a, FSharpFunc<b, a>> fstu, Parser<a, b> ma, Parser<b, c> mb) {
      this.fstu = fstu;
      this.First = ma;
      this.Second = mb;
    }

    public override FSharpValueOption<System.ValueTuple<c, a>> Invoke(a state) {
      var firstResult = First.wj.Invoke(state);

      if (firstResult.Tag == 0) {} else {
        (b, a) firstPair;
        firstPair = firstResult.Item;

        var state1 = firstPair.Item2;
        var rest1 = firstPair.Item1;
        // Second's input is First's result value, not the outer state; the outer state1 is set
        // aside until fstu combines it.
        var secondResult = Second.wj.Invoke(rest1);

        if (secondResult.Tag == 0) {} else {(c, b) secondPair;

          secondPair = secondResult.Item;

          var state2 = secondPair.Item2;
          var value = secondPair.Item1;

          // fstu is curried: it receives the outer state after First and Second's leftover inner
          // state and returns the new outer state. E.g. with integer states, First leaves state1 =
          // 10, Second leaves state2 = 3, and fstu s i = s - i gives a final state of 7.
          return FSharpValueOption<System.ValueTuple<c, a>>.NewValueSome(new System.ValueTuple<c, a>(value, FSharpFunc<a, b>.InvokeFast<a>(fstu, state1, state2)));
        }

        return FSharpValueOption<System.ValueTuple<c, a>>.ValueNone;
      }

      return FSharpValueOption<System.ValueTuple<c, a>>.ValueNone;
    }
  }

  /// <summary>
  /// Like ThenUpdateParser, but First not matching is not an error: if First fails, the parser
  /// succeeds with ValueNone and the untouched state; if First succeeds, Second must also succeed
  /// or the whole parse fails.
  /// </summary>
  [Serializable]
  internal sealed class ThenOptionalParser<a, b, c> : FSharpFunc<a, FSharpValueOption<System.ValueTuple<FSharpValueOption<c>, a>>> {
    public FSharpFunc<a, FSharpFunc<b, a>> fstu;
    public Parser<a, b> First;
    public Parser<b, c> Second;

    [DebuggerNonUserCode]
    internal ThenOptionalParser(FSharpFunc<a, FSharpFunc<b, a>> fstu, Parser<a, b> ma, Parser<b, c> mb) {
      this.fstu = fstu;
      this.First = ma;
      this.Second = mb;
    }

    public override FSharpValueOption<System.ValueTuple<FSharpValueOption<c>, a>> Invoke(a state) {
      var firstResult = First.wj.Invoke(state);

      if (firstResult.Tag == 0) {} else {
        a state1;
        // Both reads of firstResult.Item give the same pair: state1 is the outer state after
        // First, and rest1 is First's value, which becomes Second's input.
        var matchValue = firstResult.Item;
        state1 = matchValue.Item2;
        matchValue = firstResult.Item;
        var rest1 = matchValue.Item1;
        var secondResult = Second.wj.Invoke(rest1);

        if (secondResult.Tag == 0) {} else {(c, b) secondPair;

          secondPair = secondResult.Item;

          var state2 = secondPair.Item2;
          var value = secondPair.Item1;

          // Wrapping value in ValueSome separates "First matched and Second parsed it" from the
          // ValueNone returned when First did not match at all.
          return FSharpValueOption<System.ValueTuple<FSharpValueOption<c>, a>>.NewValueSome(new System.ValueTuple<FSharpValueOption<c>, a>(FSharpValueOption<c>.NewValueSome(value), FSharpFunc<a, b>.InvokeFast<a>(fstu, state1, state2)));
        }

        return FSharpValueOption<System.ValueTuple<FSharpValueOption<c>, a>>.ValueNone;
      }

      // Reached only when First failed: success with ValueNone and the original state, so nothing
      // is consumed.
      return FSharpValueOption<System.ValueTuple<FSharpValueOption<c>, a>>.NewValueSome(new System.ValueTuple<FSharpValueOption<c>, a>(FSharpValueOption<c>.ValueNone, state));
    }
  }

  /// <summary>
  /// Runs Kept first, then Discarded on what Kept left, returning Kept's value with the state after
  /// Discarded; the constructor takes the discarded parser first even though it runs second. Fails
  /// if either step fails.
  /// </summary>
  [Serializable]
  internal sealed class KeepLeftParser<a, b, c> : FSharpFunc<a, FSharpValueOption<System.ValueTuple<c, a>>> {
    public Parser<a, b> Discarded;
    public Parser<a, c> Kept;

    [DebuggerNonUserCode]
    internal KeepLeftParser(Parser<a, b> md, Parser<a, c> ma) {
      this.Discarded = md;
      this.Kept = ma;
    }

    public override FSharpValueOption<System.ValueTuple<c, a>> Invoke(a state) {
      var keptResult = Kept.wj.Invoke(state);

      if (keptResult.Tag == 0) {} else {
        (c, a) keptPair;
        keptPair = keptResult.Item;

        var state1 = keptPair.Item2;
        var v1 = keptPair.Item1;
        var discardedResult = Discarded.wj.Invoke(state1);

        if (discardedResult.Tag == 0) {} else {
          // Only Discarded's remaining state is used; its value is dropped. E.g. Kept yields (x,
          // s1) and Discarded yields (';', s2): the result is (x, s2).
          var rest2 = discardedResult.Item.Item2;

          return FSharpValueOption<System.ValueTuple<c, a>>.NewValueSome(new System.ValueTuple<c, a>(v1, rest2));
        }

        return FSharpValueOption<System.ValueTuple<c, a>>.ValueNone;
      }

      return FSharpValueOption<System.ValueTuple<c, a>>.ValueNone;
    }
  }

  /// <summary>
  /// Runs Discarded, then Kept on the remaining state, and returns Kept's value and final state; a
  /// failure in either step fails the whole parse.
  /// </summary>
  [Serializable]
  internal sealed class KeepRightParser<a, b, c> : FSharpFunc<a, FSharpValueOption<System.ValueTuple<c, a>>> {
    public Parser<a, b> Discarded;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public Parser<a, c> Kept;

    [DebuggerNonUserCode]
    internal KeepRightParser(Parser<a, b> md, Parser<a, c> mb) {
      this.Discarded = md;
      this.Kept = mb;
    }

    public override FSharpValueOption<System.ValueTuple<c, a>> Invoke(a state) {
      var discardedResult = Discarded.wj.Invoke(state);

      if (discardedResult.Tag == 0) {} else {
        // Only the remaining state of Discarded is needed, so its value is never read.
        var state1 = discardedResult.Item.Item2;
        var keptResult = Kept.wj.Invoke(state1);

        if (keptResult.Tag == 0) {} else {(c, a) keptPair;

          keptPair = keptResult.Item;

          var rest2 = keptPair.Item2;
          var v1 = keptPair.Item1;

          return FSharpValueOption<System.ValueTuple<c, a>>.NewValueSome(new System.ValueTuple<c, a>(v1, rest2));
        }

        return FSharpValueOption<System.ValueTuple<c, a>>.ValueNone;
      }

      return FSharpValueOption<System.ValueTuple<c, a>>.ValueNone;
    }
  }

  /// <summary>
  /// Same order and result as KeepRightParser: Discarded then Kept, returning Kept's value and the
  /// state after Kept.
  /// </summary>
  [Serializable]
  internal sealed class DiscardThenParser<a, b, c> : FSharpFunc<a, FSharpValueOption<System.ValueTuple<c, a>>> {
    public Parser<a, b> Discarded;
    public Parser<a, c> Kept;

    [DebuggerNonUserCode]
    internal DiscardThenParser(Parser<a, b> md, Parser<a, c> ma) {
      this.Discarded = md;
      this.Kept = ma;
    }

    public override FSharpValueOption<System.ValueTuple<c, a>> Invoke(a state) {
      var discardedResult = Discarded.wj.Invoke(state);

      if (discardedResult.Tag == 0) {} else {
        (b, a) discardedPair;
        discardedPair = discardedResult.Item;

        var rest1 = discardedPair.Item2;
        var keptResult = Kept.wj.Invoke(rest1);

        if (keptResult.Tag == 0) {} else {(c, a) keptPair;

          keptPair = keptResult.Item;

          var rest2 = keptPair.Item2;
          var v1 = keptPair.Item1;

          return FSharpValueOption<System.ValueTuple<c, a>>.NewValueSome(new System.ValueTuple<c, a>(v1, rest2));
        }

        return FSharpValueOption<System.ValueTuple<c, a>>.ValueNone;
      }

      return FSharpValueOption<System.ValueTuple<c, a>>.ValueNone;
    }
  }

  /// <summary>
  /// Collects repeated mNext results, starting from an empty list, by delegating to manyTailRecCore
  /// with the incoming state.
  /// </summary>
  [Serializable]
  internal sealed class ManyParser<a, c> : FSharpFunc<a, FSharpValueOption<System.ValueTuple<FSharpList<c>, a>>> {
    public Parser<a, c> mNext;

    [DebuggerNonUserCode]
    internal ManyParser(Parser<a, c> mNext) {
      this.mNext = mNext;
    }

    public override FSharpValueOption<System.ValueTuple<FSharpList<c>, a>> Invoke(a state) {
      // The core's result is wrapped in ValueSome unconditionally, so this parser never reports
      // failure to its caller, whatever manyTailRecCore returns.
      return FSharpValueOption<System.ValueTuple<FSharpList<c>, a>>.NewValueSome(manyTailRecCore<a, c>(mNext, FSharpList<c>.Empty, state));
    }
  }

  /// <summary>
  /// One element followed by a list: runs Element, then Rest on the remaining state, and prepends
  /// the element to Rest's list. E.g. Element yields (1, s1) and Rest yields ([2; 3], s2): the
  /// result is ([1; 2; 3], s2).
  /// </summary>
  [Serializable]
  internal sealed class ConsParser<a, c> : FSharpFunc<a, FSharpValueOption<System.ValueTuple<FSharpList<c>, a>>> {
    public Parser<a, c> Element;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public Parser<a, FSharpList<c>> Rest;

    [DebuggerNonUserCode]
    internal ConsParser(Parser<a, c> ma, Parser<a, FSharpList<c>> mb) {
      this.Element = ma;
      this.Rest = mb;
    }

    public override FSharpValueOption<System.ValueTuple<FSharpList<c>, a>> Invoke(a state) {
      var elementResult = Element.wj.Invoke(state);

      if (elementResult.Tag == 0) {} else {
        (c, a) elementPair;
        elementPair = elementResult.Item;

        var state1 = elementPair.Item2;
        var a_first = elementPair.Item1;
        var restResult = Rest.wj.Invoke(state1);

        if (restResult.Tag == 0) {} else {
          (FSharpList<c>, a) restPair;
          restPair = restResult.Item;

          var rest = restPair.Item2;
          var ListA = restPair.Item1;

          // FSharpList.Cons links ListA as the tail instead of copying it, so prepending costs the
          // same for any list length.
          return FSharpValueOption<System.ValueTuple<FSharpList<c>, a>>.NewValueSome(new System.ValueTuple<FSharpList<c>, a>(FSharpList<c>.Cons(a_first, ListA), rest));
        }

        return FSharpValueOption<System.ValueTuple<FSharpList<c>, a>>.ValueNone;
      }

      return FSharpValueOption<System.ValueTuple<FSharpList<c>, a>>.ValueNone;
    }
  }

  /// <summary>
  /// Succeeds with the captured list and the unchanged state; the same list instance is returned on
  /// every call.
  /// </summary>
  [Serializable]
  internal sealed class ListValueParser<T0, c> : FSharpFunc<T0, FSharpValueOption<System.ValueTuple<FSharpList<c>, T0>>> {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public FSharpList<c> Items;

    [DebuggerNonUserCode]
    internal ListValueParser(FSharpList<c> a) {
      this.Items = a;
    }

    public override FSharpValueOption<System.ValueTuple<FSharpList<c>, T0>> Invoke(T0 state) {
      return FSharpValueOption<System.ValueTuple<FSharpList<c>, T0>>.NewValueSome(new System.ValueTuple<FSharpList<c>, T0>(Items, state));
    }
  }

  /// <summary>
  /// List-typed ordered choice with the same backtracking as OrElseParser: mListA is tried first,
  /// and Second runs from the original state only when it fails.
  /// </summary>
  [Serializable]
  internal sealed class OrElseListParser<a, c> : FSharpFunc<a, FSharpValueOption<System.ValueTuple<FSharpList<c>, a>>> {
    public Parser<a, FSharpList<c>> mListA;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public Parser<a, FSharpList<c>> Second;

    [DebuggerNonUserCode]
    internal OrElseListParser(Parser<a, FSharpList<c>> mListA, Parser<a, FSharpList<c>> ma2) {
      this.mListA = mListA;
      this.Second = ma2;
    }

    public override FSharpValueOption<System.ValueTuple<FSharpList<c>, a>> Invoke(a state) {
      var firstResult = mListA.wj.Invoke(state);

      if (firstResult.Tag == 0) {
        return Second.wj.Invoke(state);
      }

      return firstResult;
    }
  }

  /// <summary>
  /// F# computation-expression builder: each method only constructs a closure around its arguments,
  /// so no parsing happens until the returned Parser is invoked with a state.
  /// </summary>
  [CompilationMapping(SourceConstructFlags.ObjectType)]
  [Serializable]
  public class Builder {
    /// <summary>
    /// Handles a single let! followed by return: maps the source's value through fab and keeps its
    /// remaining state, as BindReturnParser does.
    /// </summary>
    public Parser<a1, a3> BindReturn<a1, a2, a3>(Parser<a1, a2> ma, [InlineIfLambda] FSharpFunc<a2, a3> fab) {
      return new Parser<a1, a3>(new Parser.BindReturnParser<a1, a2, a3>(ma, fab));
    }

    /// <summary>
    /// Handles let! ... and! ... return in one step: runs ma then mb in sequence and feeds both
    /// values to fn as one tuple, as Bind2ReturnParser does.
    /// </summary>
    public Parser<q, t> Bind2Return<q, r, s, t>(Parser<q, r> ma, Parser<q, s> mb, [InlineIfLambda] FSharpFunc<Tuple<r, s>, t> fn) {
      return new Parser<q, t>(new Parser.Bind2ReturnParser<q, r, s, t>(ma, mb, fn));
    }

    public Parser<p, o> Return<o, p>(o a) {
      return new Parser<p, o>(new Parser.ConstantParser2<o, p>(a));
    }

    public Parser<l, System.ValueTuple<m, n>> MergeSources<l, m, n>(Parser<l, m> ma, Parser<l, n> mb) {
      return new Parser<l, System.ValueTuple<m, n>>(new Parser.MergeSourcesParser<l, m, n>(ma, mb));
    }

    public Parser<i, k> Bind<i, j, k>(Parser<i, j> ma, [InlineIfLambda] FSharpFunc<j, Parser<i, k>> famb) {
      return new Parser<i, k>(new Parser.BindParser2<i, j, k>(ma, famb));
    }

    public Parser<e, g> Combine<e, f, g>(Parser<e, f> ma, Parser<e, g> mb) {
      return new Parser<e, g>(new Parser.CombineParser<e, f, g>(ma, mb));
    }

    /// <summary>
    /// Zero supplies the result of branches that produce none; it reuses a static SucceedParser
    /// instance rather than allocating.
    /// </summary>
    public Parser<c, Unit> Zero<c>() {
      return new Parser<c, Unit>(Parser.SucceedParser<c>.Instance);
    }

    public Parser<a, b> TryWith<a, b>(Parser<a, b> ma, [InlineIfLambda] FSharpFunc<Unit, Parser<a, b>> catching) {
      return new Parser<a, b>(new Parser.ChoiceParser<a, b>(ma, catching));
    }
  }

  /// <summary>
  /// Maps over a parser: runs Source and, on success, returns Mapper applied to its value with
  /// Source's remaining state; Mapper is never called when Source fails.
  /// </summary>
  [Serializable]
  internal sealed class BindReturnParser<a1, a2, a3> : FSharpFunc<a1, FSharpValueOption<System.ValueTuple<a3, a1>>> {
    public Parser<a1, a2> Source;
    public FSharpFunc<a2, a3> Mapper;

    [DebuggerNonUserCode]
    internal BindReturnParser(Parser<a1, a2> ma, FSharpFunc<a2, a3> fab) {
      this.Source = ma;
      this.Mapper = fab;
    }

    public override FSharpValueOption<System.ValueTuple<a3, a1>> Invoke(a1 state) {
      var sourceResult = Source.wj.Invoke(state);

      if (sourceResult.Tag == 0) {} else {
        (a2, a1) pair;
        pair = sourceResult.Item;

        var state_first = pair.Item2;
        var a_first = pair.Item1;

        // E.g. Source yields ("7", s1) and Mapper converts text to a number: the result is (7,
        // s1).
        return FSharpValueOption<System.ValueTuple<a3, a1>>.NewValueSome(new System.ValueTuple<a3, a1>(Mapper.Invoke(a_first), state_first));
      }

      return FSharpValueOption<System.ValueTuple<a3, a1>>.ValueNone;
    }
  }

  /// <summary>
  /// Sequences First and Second, passing state from one to the other, then combines both values
  /// with Binder; failure of either step fails the whole parse.
  /// </summary>
  [Serializable]
  internal sealed class Bind2ReturnParser<q, r, s, t> : FSharpFunc<q, FSharpValueOption<System.ValueTuple<t, q>>> {
    public Parser<q, r> First;
    public Parser<q, s> Second;
    public FSharpFunc<Tuple<r, s>, t> Binder;

    [DebuggerNonUserCode]
    internal Bind2ReturnParser(Parser<q, r> ma, Parser<q, s> mb, FSharpFunc<Tuple<r, s>, t> fn) {
      this.First = ma;
      this.Second = mb;
      this.Binder = fn;
    }

    public override FSharpValueOption<System.ValueTuple<t, q>> Invoke(q state) {
      var firstResult = First.wj.Invoke(state);

      if (firstResult.Tag == 0) {} else {
        (r, q) firstPair;
        firstPair = firstResult.Item;

        var firstRest = firstPair.Item2;
        var firstValue = firstPair.Item1;
        // Second starts from First's remaining state, not the original one, so the two parsers
        // consume consecutive input.
        var secondResult = Second.wj.Invoke(firstRest);

        if (secondResult.Tag == 0) {} else {
          (s, q) secondPair;
          secondPair = secondResult.Item;

          var secondRest = secondPair.Item2;
          var secondValue = secondPair.Item1;

          // Binder receives a System.Tuple holding both values, and the final state is Second's.
          // E.g. First yields (a, s1) and Second yields (b, s2): the result is (Binder((a, b)),
          // s2).
          return FSharpValueOption<System.ValueTuple<t, q>>.NewValueSome(new System.ValueTuple<t, q>(Binder.Invoke(new Tuple<r, s>(firstValue, secondValue)), secondRest));
        }

        return FSharpValueOption<System.ValueTuple<t, q>>.ValueNone;
      }

      return FSharpValueOption<System.ValueTuple<t, q>>.ValueNone;
    }
  }
}
