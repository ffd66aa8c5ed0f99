/*
 * Models a value that changes over time as a chain of nodes, newest first, where each node holds a
 * value and may link to the earlier history along with the time the value took effect. A node
 * without that link is the oldest value, the root. FoldRightTailRec and UnfoldTailRec walk or
 * build such a chain without deep recursion: they first gather nodes into an F# list, then fold
 * over that list. Slicing by time, de-duplication, mapping, Lift2 and Bind run as algebras through
 * FoldRightTailRec, with Lift2 and Bind splicing slices together at each change time of their
 * first input. The nested classes are the F# closure objects those folds invoke, and Builder and
 * Operators expose the combinators in F# style.
 */
using System;
using System.Collections.Generic;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace GarteNex.Platform.Domain {
  public static partial class History {
    /// <summary>
    /// Reduces a history with algebra in constant stack. The loop walks from the newest node down
    /// to the root, consing each linked node's time and value onto tails, so the list comes out
    /// oldest-first. The root then goes to algebra with no link, and ListModule.Fold applies
    /// TailFoldStep to each listed node, so algebra sees every node oldest first with its earlier
    /// part already reduced. Example: root a, b@10, c@20 gives tails [(10,b);(20,c)], then
    /// algebra(a), then b over that result, then c. Callers start with an empty tails list.
    /// </summary>
    public static T FoldRightTailRec<A, T>(
        FSharpList<HistoryTail<DateTimeOffset, A>> tails,
        FSharpFunc<HistoryF<T, A>, T> algebra,
        History<A> history) {
      while (true) {
        var historyF = history.HistoryF;

        if (historyF.HistoryBound.IsSome) {
          var historyBound = historyF.HistoryBound.Value;
          var tail = new HistoryTail<DateTimeOffset, A>(historyBound.Time, historyF.Value);
          var newTails = FSharpList<HistoryTail<DateTimeOffset, A>>.Cons(tail, tails);
          history = historyBound.History;
          tails = newTails;
        } else {
          // The root carries no link, so only its value is re-typed into HistoryF<T, A>.
          var newHistoryF = new HistoryF<T, A>(FSharpValueOption<HistoryBound<T>>.ValueNone, historyF.Value);
          return ListModule.Fold<HistoryTail<DateTimeOffset, A>, T>(new TailFoldStep<A, T>(algebra), algebra.Invoke(newHistoryF), tails);
        }
      }
    }

    /// <summary>
    /// Builds a history from a seed in constant stack. The coalgebra yields the newest node first,
    /// then the seed for the earlier part. Each yielded time and value is consed onto tails until a
    /// node without a link appears; that node becomes the root. Folding with TailPrepender then
    /// stacks the collected nodes back on top, so the first node yielded ends up newest.
    /// </summary>
    public static History<A> UnfoldTailRec<A, B>(
        FSharpList<TimedValue<DateTimeOffset, A>> tails,
        FSharpFunc<B, HistoryF<B, A>> coalgebra,
        B value) {
      while (true) {
        var historyF = coalgebra.Invoke(value);

        if (historyF.HistoryBound.IsSome) {
          var historyB = historyF.HistoryBound.Value;
          var tail = new TimedValue<DateTimeOffset, A>(historyB.Time, historyF.Value);
          var newTails = FSharpList<TimedValue<DateTimeOffset, A>>.Cons(tail, tails);
          value = historyB.History;
          tails = newTails;
        } else {
          var h = new HistoryF<History<A>, A>(FSharpValueOption<HistoryBound<History<A>>>.ValueNone, historyF.Value);
          return ListModule.Fold<TimedValue<DateTimeOffset, A>, History<A>>(TailPrepender<A>.Instance, new History<A>(h), tails);
        }
      }
    }

    /// <summary>
    /// Unfolds with coalgebra and immediately reduces with algebra, without building an
    /// intermediate History. It recurses once per linked node, so stack depth grows with the length
    /// of the chain, unlike the TailRec functions above.
    /// </summary>
    public static C Refold<A, B, C>(FSharpFunc<A, HistoryF<A, B>> coalgebra, FSharpFunc<HistoryF<C, B>, C> algebra, A value) {
      var historyF = coalgebra.Invoke(value);
      return algebra.Invoke(new HistoryF<C, B>(historyF.HistoryBound.IsSome
          ? FSharpValueOption<HistoryBound<C>>.NewValueSome(new HistoryBound<C>(Refold(coalgebra, algebra, historyF.HistoryBound.Value.History), historyF.HistoryBound.Value.Time))
          : FSharpValueOption<HistoryBound<C>>.ValueNone,
        historyF.Value));
    }

    /// <summary>
    /// Keeps the value in effect at dateTimeOffset as a new root, plus every later change. Example:
    /// root a, b@10, c@20 with 15 gives root b, then c@20.
    /// </summary>
    public static History<A> StartingAt<A>(DateTimeOffset dateTimeOffset, History<A> history) {
      return FoldRightTailRec<A, History<A>>(FSharpList<HistoryTail<DateTimeOffset, A>>.Empty, new StartingAtFilter<A>(dateTimeOffset), history);
    }

    /// <summary>
    /// Drops every change made at or after dateTimeOffset; the root always stays. Example: root a,
    /// b@10, c@20 with 15 gives root a, then b@10.
    /// </summary>
    public static History<A> StartingBefore<A>(DateTimeOffset dateTimeOffset, History<A> history) {
      return FoldRightTailRec<A, History<A>>(FSharpList<HistoryTail<DateTimeOffset, A>>.Empty, new StartingBeforeFilter<A>(dateTimeOffset), history);
    }

    /// <summary>
    /// Pushes value as the new newest node starting at time. If value equals the current newest
    /// value under EqualityComparer&lt;A&gt;.Default, the same history instance comes back
    /// unchanged. time is not compared with existing times.
    /// </summary>
    public static History<A> AddDistinct<A>(DateTimeOffset time, A value, History<A> history) {
      var historyF = history.HistoryF;

      return EqualityComparer<A>.Default.Equals(historyF.Value, value)
          ? history
          : new History<A>(new HistoryF<History<A>, A>(
              FSharpValueOption<HistoryBound<History<A>>>.NewValueSome(new HistoryBound<History<A>>(history, time)),
              value));
    }

    /// <summary>
    /// Collapses runs of equal consecutive values and keeps the earliest start time of each run.
    /// Example: root a, a@10, b@20 becomes root a, then b@20.
    /// </summary>
    public static History<A> DistinctUntilChanged<A>(History<A> history) {
      return FoldRightTailRec<A, History<A>>(FSharpList<HistoryTail<DateTimeOffset, A>>.Empty, DistinctChangeFilter<A>.Instance, history);
    }

    /// <summary>
    /// Calls fab once per node, root first, and keeps every link time unchanged.
    /// </summary>
    public static History<B> Map<A, B>(FSharpFunc<A, B> fab, History<A> ma) {
      return FoldRightTailRec<A, History<B>>(FSharpList<HistoryTail<DateTimeOffset, A>>.Empty, new MapStep<A, B>(fab), ma);
    }

    /// <summary>
    /// Replaces every value with c and keeps the change times.
    /// </summary>
    public static History<A> MapTo<A, B>(A c, History<B> ma) {
      return Map<B, A>(new ConstantFunction<A, B>(c), ma);
    }

    public static History<C> Lift2<A, B, C>(FSharpFunc<A, FSharpFunc<B, C>> fabc, History<A> ma, History<B> mb) {
      var historyMabc = FoldRightTailRec<A, HistoryPair<History<B>, History<C>, FSharpValueOption<HistoryBound<History<C>>>>>(
          FSharpList<HistoryTail<DateTimeOffset, A>>.Empty,
          new LiftTailStep<A, B, C>(fabc, mb),
          ma);
      // Only the combined history is returned; the mb slice and link exist only for the next fold
      // step.
      return historyMabc.Mc;
    }

    /// <summary>
    /// Applies each function in mfab to the value of ma in effect at the same time, using Lift2's
    /// merge of change times.
    /// </summary>
    public static History<B> Apply<A, B>(History<FSharpFunc<A, B>> mfab, History<A> ma) {
      return Lift2<FSharpFunc<A, B>, A, B>(ApplyFunction<A, B>.Instance, mfab, ma);
    }

    /// <summary>
    /// For ma's root, the result is famb of its value. At each later change of ma at time t, the
    /// result before t is kept, and famb of the new value takes over from t, starting with whatever
    /// value that inner history had at t. Example: ma = a, b@10 with famb(a) = x, y@5, z@12 and
    /// famb(b) = p, q@8, r@15 gives x, y@5, q@10, r@15.
    /// </summary>
    public static History<B> Bind<A, B>(FSharpFunc<A, History<B>> famb, History<A> ma) {
      var bindResult = FoldRightTailRec<A, HistoryWrapper<History<B>>>(
          FSharpList<HistoryTail<DateTimeOffset, A>>.Empty,
          new BindStep<A, B>(famb),
          ma);
      return bindResult.Mb;
    }

    /// <summary>
    /// Flattens nested histories: at each outer change, the inner history named by that change
    /// takes over from that time.
    /// </summary>
    public static History<A> Join<A>(History<History<A>> ma) {
      return Bind<History<A>, A>(IdentityHistory<A>.Instance, ma);
    }

    /// <summary>
    /// For ValueSome, wraps every value of famb's history in ValueSome. For ValueNone, famb is
    /// never called and the result is a single root holding ValueNone.
    /// </summary>
    public static History<FSharpValueOption<B>> TraverseVOption<A, B>(
        [InlineIfLambda] FSharpFunc<A, History<B>> famb,
        FSharpValueOption<A> ta) {
      return ta.IsSome
        ? Map<B, FSharpValueOption<B>>(ToValueOption<B>.Instance, famb.Invoke(ta.Value))
        : new History<FSharpValueOption<B>>(new HistoryF<History<FSharpValueOption<B>>, FSharpValueOption<B>>(
          FSharpValueOption<HistoryBound<History<FSharpValueOption<B>>>>.ValueNone,
          FSharpValueOption<B>.ValueNone));
    }

    /// <summary>
    /// Same shape as TraverseVOption, with no function: ValueSome wraps each value of the held
    /// history, and ValueNone yields a single ValueNone root.
    /// </summary>
    public static History<FSharpValueOption<A>> SequenceVOption<A>(FSharpValueOption<History<A>> ta) {
      return ta.IsSome
        ? Map<A, FSharpValueOption<A>>(ToValueOptionSome<A>.Instance, ta.Value)
        : new History<FSharpValueOption<A>>(new HistoryF<History<FSharpValueOption<A>>, FSharpValueOption<A>>(
          FSharpValueOption<HistoryBound<History<FSharpValueOption<A>>>>.ValueNone,
          FSharpValueOption<A>.ValueNone));
    }

    /// <summary>
    /// Folder used by FoldRightTailRec. previousHistoryF is algebra's result for the older part,
    /// which becomes this node's link before algebra is applied to the rebuilt node.
    /// </summary>
    internal sealed class TailFoldStep<A, T> : OptimizedClosures.FSharpFunc<T, HistoryTail<DateTimeOffset, A>, T> {
      public FSharpFunc<HistoryF<T, A>, T> algebra;

      internal TailFoldStep(FSharpFunc<HistoryF<T, A>, T> algebra) {
        this.algebra = algebra;
      }

      public override T Invoke(T previousHistoryF, HistoryTail<DateTimeOffset, A> tail) {
        var historyBound = new HistoryBound<T>(previousHistoryF, tail.HistoryBoundTime);
        return algebra.Invoke(new HistoryF<T, A>(FSharpValueOption<HistoryBound<T>>.NewValueSome(historyBound), tail.HistoryFValue));
      }
    }

    /// <summary>
    /// Folder used by UnfoldTailRec. Each call stacks one collected time and value on top of the
    /// history built so far.
    /// </summary>
    internal sealed class TailPrepender<A> : OptimizedClosures.FSharpFunc<History<A>, TimedValue<DateTimeOffset, A>, History<A>> {
      internal static readonly TailPrepender<A> Instance = new TailPrepender<A>();

      internal TailPrepender() {
      }

      public override History<A> Invoke(History<A> history, TimedValue<DateTimeOffset, A> tail) {
        return new History<A>(new HistoryF<History<A>, A>(
            FSharpValueOption<HistoryBound<History<A>>>.NewValueSome(new HistoryBound<History<A>>(history, tail.Time)),
            tail.Value));
      }
    }

    /// <summary>
    /// Algebra for StartingAt. The linked history handed in is already filtered. A node keeps its
    /// link only if it started strictly after the cutoff; otherwise it becomes a root and
    /// everything older is discarded. The node in effect at the cutoff is therefore the new base,
    /// and later nodes still link to it.
    /// </summary>
    internal sealed class StartingAtFilter<A> : FSharpFunc<HistoryF<History<A>, A>, History<A>> {
      public DateTimeOffset dateTimeOffset;

      internal StartingAtFilter(DateTimeOffset dateTimeOffset) {
        this.dateTimeOffset = dateTimeOffset;
      }

      public override History<A> Invoke(HistoryF<History<A>, A> historyF) {
        var historyBound = historyF.HistoryBound.IsSome && dateTimeOffset < historyF.HistoryBound.Value.Time
            ? historyF.HistoryBound
            : FSharpValueOption<HistoryBound<History<A>>>.ValueNone;
        return new History<A>(new HistoryF<History<A>, A>(historyBound, historyF.Value));
      }
    }

    /// <summary>
    /// Algebra for StartingBefore. A node that started at or after the cutoff is replaced by its
    /// already-filtered older history, so its value disappears. Roots have no link and always
    /// survive, so the result is never left without a node.
    /// </summary>
    internal sealed class StartingBeforeFilter<A> : FSharpFunc<HistoryF<History<A>, A>, History<A>> {
      public DateTimeOffset dateTimeOffset;

      internal StartingBeforeFilter(DateTimeOffset dateTimeOffset) {
        this.dateTimeOffset = dateTimeOffset;
      }

      public override History<A> Invoke(HistoryF<History<A>, A> historyF) {
        if (historyF.HistoryBound.IsSome && historyF.HistoryBound.Value.Time >= dateTimeOffset) {
          return historyF.HistoryBound.Value.History;
        }
        return new History<A>(new HistoryF<History<A>, A>(historyF.HistoryBound, historyF.Value));
      }
    }

    /// <summary>
    /// Algebra for DistinctUntilChanged. It compares this node's value with the top value of the
    /// already-collapsed older history. If they are equal, it returns that older history, which
    /// drops this node and keeps the earlier start time. A root is always kept.
    /// </summary>
    internal sealed class DistinctChangeFilter<A> : FSharpFunc<HistoryF<History<A>, A>, History<A>> {
      internal static readonly DistinctChangeFilter<A> Instance = new DistinctChangeFilter<A>();

      internal DistinctChangeFilter() {
      }

      public override History<A> Invoke(HistoryF<History<A>, A> historyF) {
        if (historyF.HistoryBound.IsSome) {
          var previous = historyF.HistoryBound.Value.History;
          if (EqualityComparer<A>.Default.Equals(previous.HistoryF.Value, historyF.Value)) {
            return previous;
          }
        }
        return new History<A>(historyF);
      }
    }

    /// <summary>
    /// Algebra for Map. The linked history is already mapped, so only the link's time is copied and
    /// this node's value goes through Mapping.
    /// </summary>
    internal sealed class MapStep<A, B> : FSharpFunc<HistoryF<History<B>, A>, History<B>> {
      public FSharpFunc<A, B> Mapping;

      internal MapStep(FSharpFunc<A, B> mapping) {
        Mapping = mapping;
      }

      public override History<B> Invoke(HistoryF<History<B>, A> historyF) {
        var historyBound = historyF.HistoryBound.IsSome
            ? FSharpValueOption<HistoryBound<History<B>>>.NewValueSome(new HistoryBound<History<B>>(historyF.HistoryBound.Value.History, historyF.HistoryBound.Value.Time))
            : FSharpValueOption<HistoryBound<History<B>>>.ValueNone;
        return new History<B>(new HistoryF<History<B>, B>(historyBound, Mapping.Invoke(historyF.Value)));
      }
    }

    /// <summary>
    /// Ignores its argument and returns Value. MapTo passes it to Map.
    /// </summary>
    internal sealed class ConstantFunction<A, B> : FSharpFunc<B, A> {
      public A Value;

      internal ConstantFunction(A value) {
        Value = value;
      }

      public override A Invoke(B _) {
        return Value;
      }
    }

    /// <summary>
    /// Algebra for folding one slice of mb inside a step of Lift2. Every value becomes fabc applied
    /// to the ma value in historyF and the b value. Only historyF.Value is read.
    /// </summary>
    internal sealed class LiftStep<A, B, C> : FSharpFunc<HistoryF<History<C>, B>, History<C>> {
      public FSharpFunc<A, FSharpFunc<B, C>> fabc;
      public HistoryF<HistoryPair<History<B>, History<C>, FSharpValueOption<HistoryBound<History<C>>>>, A> historyF;
      /// <summary>
      /// The combined output before the current ma change, linked at that change time, or ValueNone
      /// for ma's root.
      /// </summary>
      public FSharpValueOption<HistoryBound<History<C>>> previous;

      internal LiftStep(
          FSharpFunc<A, FSharpFunc<B, C>> fabc,
          HistoryF<HistoryPair<History<B>, History<C>, FSharpValueOption<HistoryBound<History<C>>>>, A> historyF,
          FSharpValueOption<HistoryBound<History<C>>> previous) {
        this.fabc = fabc;
        this.historyF = historyF;
        this.previous = previous;
      }

      public override History<C> Invoke(HistoryF<History<C>, B> historyFB) {
        // A b node with its own link keeps it. The slice's root has no link, so it is attached to
        // previous, which splices the new slice onto the earlier combined output at the ma change
        // time.
        var historyBound = historyFB.HistoryBound.IsSome ? historyFB.HistoryBound : previous;
        return new History<C>(new HistoryF<History<C>, C>(
            historyBound,
            FSharpFunc<A, B>.InvokeFast<C>(fabc, historyF.Value, historyFB.Value)));
      }
    }

    /// <summary>
    /// Algebra for Lift2's fold over ma, which runs oldest first. For each ma node, it produces the
    /// next mb slice, the combined history up to and including that node, and the link used for the
    /// splice.
    /// </summary>
    internal sealed class LiftTailStep<A, B, C> : FSharpFunc<
        HistoryF<HistoryPair<History<B>, History<C>, FSharpValueOption<HistoryBound<History<C>>>>, A>,
        HistoryPair<History<B>, History<C>, FSharpValueOption<HistoryBound<History<C>>>>> {
      public FSharpFunc<A, FSharpFunc<B, C>> fabc;
      /// <summary>
      /// The whole of mb. It is used only for ma's root, before any slicing.
      /// </summary>
      public History<B> Second;

      internal LiftTailStep(FSharpFunc<A, FSharpFunc<B, C>> fabc, History<B> second) {
        this.fabc = fabc;
        Second = second;
      }

      public override HistoryPair<History<B>, History<C>, FSharpValueOption<HistoryBound<History<C>>>> Invoke(
          HistoryF<HistoryPair<History<B>, History<C>, FSharpValueOption<HistoryBound<History<C>>>>, A> historyF) {
        FSharpValueOption<HistoryBound<History<C>>> previous;
        History<B> remaining;

        if (historyF.HistoryBound.IsSome) {
          var historyBound = historyF.HistoryBound.Value;
          var pair = historyBound.History;
          // The earlier combined output is cut to the changes before this ma change at
          // historyBound.Time, and its root always survives the cut.
          var bound = new HistoryBound<History<C>>(StartingBefore(historyBound.Time, pair.Mc), historyBound.Time);
          previous = FSharpValueOption<HistoryBound<History<C>>>.NewValueSome(bound);
          // Takes the mb slice from the previous step and starts it at the b value in effect at
          // this ma change. Later steps cut this same slice further.
          remaining = StartingAt(bound.Time, pair.Mb);
        } else {
          // ma's root has no earlier output, so the combination starts directly from mb's root.
          previous = FSharpValueOption<HistoryBound<History<C>>>.ValueNone;
          remaining = Second;
        }

        return new HistoryPair<History<B>, History<C>, FSharpValueOption<HistoryBound<History<C>>>>(
            remaining,
            FoldRightTailRec<B, History<C>>(FSharpList<HistoryTail<DateTimeOffset, B>>.Empty, new LiftStep<A, B, C>(fabc, historyF, previous), remaining),
            previous);
      }
    }

    /// <summary>
    /// Applies the first argument to the second. Apply passes it to Lift2.
    /// </summary>
    internal sealed class ApplyFunction<A, B> : OptimizedClosures.FSharpFunc<FSharpFunc<A, B>, A, B> {
      internal static readonly ApplyFunction<A, B> Instance = new ApplyFunction<A, B>();

      internal ApplyFunction() {
      }

      public override B Invoke(FSharpFunc<A, B> fab, A value) {
        return fab.Invoke(value);
      }
    }

    /// <summary>
    /// Algebra for the slice of famb's result in one step of Bind. A node with a link keeps it. The
    /// slice's root is given a link to the earlier bind result, cut to before previous.Time, at
    /// that time. In previous, History is the wrapped result for the older part of ma, and Time is
    /// the change time of the current ma node.
    /// </summary>
    internal sealed class BindPrefix<B> : FSharpFunc<HistoryF<History<B>, B>, History<B>> {
      public HistoryBound<HistoryWrapper<History<B>>> previous;

      internal BindPrefix(HistoryBound<HistoryWrapper<History<B>>> previous) {
        this.previous = previous;
      }

      public override History<B> Invoke(HistoryF<History<B>, B> historyF) {
        var historyBound = historyF.HistoryBound.IsSome
            ? historyF.HistoryBound.Value
            : new HistoryBound<History<B>>(StartingBefore(previous.Time, previous.History.Mb), previous.Time);
        return new History<B>(new HistoryF<History<B>, B>(FSharpValueOption<HistoryBound<History<B>>>.NewValueSome(historyBound), historyF.Value));
      }
    }

    /// <summary>
    /// Algebra for Bind's fold over ma. The root uses famb's history whole. A later node cuts
    /// famb's history to start at its change time, then splices it onto the earlier result through
    /// BindPrefix.
    /// </summary>
    internal sealed class BindStep<A, B> : FSharpFunc<HistoryF<HistoryWrapper<History<B>>, A>, HistoryWrapper<History<B>>> {
      public FSharpFunc<A, History<B>> famb;

      internal BindStep(FSharpFunc<A, History<B>> famb) {
        this.famb = famb;
      }

      public override HistoryWrapper<History<B>> Invoke(HistoryF<HistoryWrapper<History<B>>, A> historyF) {
        if (historyF.HistoryBound.IsSome) {
          var historyBound = historyF.HistoryBound.Value;
          return new HistoryWrapper<History<B>>(FoldRightTailRec<B, History<B>>(
              FSharpList<HistoryTail<DateTimeOffset, B>>.Empty,
              new BindPrefix<B>(historyBound),
              StartingAt(historyBound.Time, famb.Invoke(historyF.Value))));
        }
        return new HistoryWrapper<History<B>>(famb.Invoke(historyF.Value));
      }
    }

    /// <summary>
    /// Returns its argument. Join passes it to Bind, so each inner history is used as is.
    /// </summary>
    internal sealed class IdentityHistory<A> : FSharpFunc<History<A>, History<A>> {
      internal static readonly IdentityHistory<A> Instance = new IdentityHistory<A>();

      internal IdentityHistory() {
      }

      public override History<A> Invoke(History<A> history) {
        return history;
      }
    }

    /// <summary>
    /// Wraps ListModule.Reverse as an F# function value.
    /// </summary>
    internal sealed class ReverseListFunction<B> : FSharpFunc<FSharpList<B>, FSharpList<B>> {
      internal static readonly ReverseListFunction<B> Instance = new ReverseListFunction<B>();

      internal ReverseListFunction() {
      }

      public override FSharpList<B> Invoke(FSharpList<B> list) {
        return ListModule.Reverse(list);
      }
    }

    /// <summary>
    /// Folder taking the list first and the item second, matching ListModule.Fold. Folding a list
    /// from empty with it yields the items in reverse order.
    /// </summary>
    internal sealed class ConsWithListFirst<B> : OptimizedClosures.FSharpFunc<FSharpList<B>, B, FSharpList<B>> {
      internal static readonly ConsWithListFirst<B> Instance = new ConsWithListFirst<B>();

      internal ConsWithListFirst() {
      }

      public override FSharpList<B> Invoke(FSharpList<B> tmb, B mb) {
        return FSharpList<B>.Cons(mb, tmb);
      }
    }

    /// <summary>
    /// Wraps ListModule.Reverse as an F# function value for lists of A.
    /// </summary>
    internal sealed class ReverseList<A> : FSharpFunc<FSharpList<A>, FSharpList<A>> {
      internal static readonly ReverseList<A> Instance = new ReverseList<A>();

      internal ReverseList() {
      }

      public override FSharpList<A> Invoke(FSharpList<A> list) {
        return ListModule.Reverse(list);
      }
    }

    /// <summary>
    /// List-first cons folder, identical in behaviour to ConsWithListFirst but over A.
    /// </summary>
    internal sealed class ConsWithItemFirst<A> : OptimizedClosures.FSharpFunc<FSharpList<A>, A, FSharpList<A>> {
      internal static readonly ConsWithItemFirst<A> Instance = new ConsWithItemFirst<A>();

      internal ConsWithItemFirst() {
      }

      public override FSharpList<A> Invoke(FSharpList<A> tmb, A mb) {
        return FSharpList<A>.Cons(mb, tmb);
      }
    }

    /// <summary>
    /// Wraps a value in FSharpOption.Some.
    /// </summary>
    internal sealed class ToOption<B> : FSharpFunc<B, FSharpOption<B>> {
      internal static readonly ToOption<B> Instance = new ToOption<B>();

      internal ToOption() {
      }

      public override FSharpOption<B> Invoke(B value) {
        return FSharpOption<B>.Some(value);
      }
    }

    /// <summary>
    /// Wraps a value in FSharpOption.Some, the same as ToOption but over A.
    /// </summary>
    internal sealed class ToOptionSome<A> : FSharpFunc<A, FSharpOption<A>> {
      internal static readonly ToOptionSome<A> Instance = new ToOptionSome<A>();

      internal ToOptionSome() {
      }

      public override FSharpOption<A> Invoke(A value) {
        return FSharpOption<A>.Some(value);
      }
    }

    /// <summary>
    /// Wraps a value in ValueSome. TraverseVOption maps with it.
    /// </summary>
    internal sealed class ToValueOption<B> : FSharpFunc<B, FSharpValueOption<B>> {
      internal static readonly ToValueOption<B> Instance = new ToValueOption<B>();

      internal ToValueOption() {
      }

      public override FSharpValueOption<B> Invoke(B item) {
        return FSharpValueOption<B>.NewValueSome(item);
      }
    }

    /// <summary>
    /// Wraps a value in ValueSome. SequenceVOption maps with it.
    /// </summary>
    internal sealed class ToValueOptionSome<A> : FSharpFunc<A, FSharpValueOption<A>> {
      internal static readonly ToValueOptionSome<A> Instance = new ToValueOptionSome<A>();

      internal ToValueOptionSome() {
      }

      public override FSharpValueOption<A> Invoke(A item) {
        return FSharpValueOption<A>.NewValueSome(item);
      }
    }

    /// <summary>
    /// Member names follow F# computation-expression builder methods. Each one delegates to Lift2,
    /// so its result changes at every change time of either input.
    /// </summary>
    public class Builder {
      public History<L> Bind2Return<J, K, L>(
          History<J> ma,
          History<K> mb,
          [InlineIfLambda] FSharpFunc<Tuple<J, K>, L> fn) {
        // The tupled fn is adapted to the curried two-argument form that Lift2 expects.
        return Lift2<J, K, L>(new TupleFunction<J, K, L>(fn), ma, mb);
      }

      public History<(G, H)> MergeSources<G, H>(History<G> ma, History<H> mb) {
        return Lift2<G, H, (G, H)>(TupleMaker<G, H>.Instance, ma, mb);
      }

      /// <summary>
      /// Keeps mb's values, but Lift2 still creates nodes at ma's change times, so consecutive
      /// equal values can appear. DistinctUntilChanged collapses them.
      /// </summary>
      public History<C> Combine<B, C>(History<B> ma, History<C> mb) {
        return Lift2<B, C, C>(CombineSecond<B, C>.Instance, ma, mb);
      }
    }

    /// <summary>
    /// Packs the two curried arguments into a System.Tuple, allocating one per call, and passes it
    /// to Function.
    /// </summary>
    internal sealed class TupleFunction<J, K, L> : OptimizedClosures.FSharpFunc<J, K, L> {
      public FSharpFunc<Tuple<J, K>, L> Function;

      internal TupleFunction(FSharpFunc<Tuple<J, K>, L> function) {
        Function = function;
      }

      public override L Invoke(J a, K b) {
        return Function.Invoke(new Tuple<J, K>(a, b));
      }
    }

    /// <summary>
    /// Pairs two values into a struct tuple for MergeSources.
    /// </summary>
    internal sealed class TupleMaker<G, H> : OptimizedClosures.FSharpFunc<G, H, (G, H)> {
      internal static readonly TupleMaker<G, H> Instance = new TupleMaker<G, H>();

      internal TupleMaker() {
      }

      public override (G, H) Invoke(G a, H b) {
        return (a, b);
      }
    }

    /// <summary>
    /// Discards the first argument and returns the second, for Combine.
    /// </summary>
    internal sealed class CombineSecond<B, C> : OptimizedClosures.FSharpFunc<B, C, C> {
      internal static readonly CombineSecond<B, C> Instance = new CombineSecond<B, C>();

      internal CombineSecond() {
      }

      public override C Invoke(B _, C a) {
        return a;
      }
    }

    /// <summary>
    /// Method names compile to the F# symbolic operators &lt;%, %&gt;, &lt;*&gt;, &lt;**&gt;, &lt;*
    /// and *&gt;. Each one delegates to Map or Lift2.
    /// </summary>
    [AutoOpen]
    public static class Operators {
      /// <summary>
      /// Replaces every value of ma with c, as MapTo does, and keeps the change times.
      /// </summary>
      public static History<A> op_LessPercent<A, B>(A c, History<B> ma) {
        return Map<B, A>(new ReplaceWithValue<A, B>(c), ma);
      }

      /// <summary>
      /// Replaces every value of ma with b and keeps the change times.
      /// </summary>
      public static History<B> op_PercentGreater<A, B>(History<A> ma, B b) {
        return Map<A, B>(new ConstantResult<A, B>(b), ma);
      }

      /// <summary>
      /// Same merge as Apply, using a separate invoking closure.
      /// </summary>
      public static History<B> op_LessMultiplyGreater<A, B>(
          History<FSharpFunc<A, B>> mfab,
          History<A> ma) {
        return Lift2<FSharpFunc<A, B>, A, B>(InvokeFunction<A, B>.Instance, mfab, ma);
      }

      /// <summary>
      /// Pairs the values of both histories in effect at each change time of either one.
      /// </summary>
      public static History<(A, B)> op_LessMultiplyMultiplyGreater<A, B>(History<A> ma, History<B> mb) {
        return Lift2<A, B, (A, B)>(PairMaker<A, B>.Instance, ma, mb);
      }

      /// <summary>
      /// Keeps ma's values, but nodes also appear at mb's change times, possibly repeating a value.
      /// </summary>
      public static History<A> op_LessMultiply<A, B>(History<A> ma, History<B> mb) {
        return Lift2<A, B, A>(FirstSelector<A, B>.Instance, ma, mb);
      }

      /// <summary>
      /// Keeps mb's values, but nodes also appear at ma's change times, possibly repeating a value.
      /// </summary>
      public static History<B> op_MultiplyGreater<A, B>(History<A> ma, History<B> mb) {
        return Lift2<A, B, B>(SecondSelector<A, B>.Instance, ma, mb);
      }

      /// <summary>
      /// Constant function for &lt;%; the argument is ignored.
      /// </summary>
      internal sealed class ReplaceWithValue<A, B> : FSharpFunc<B, A> {
        public A Value;

        internal ReplaceWithValue(A value) {
          Value = value;
        }

        public override A Invoke(B _) {
          return Value;
        }
      }

      /// <summary>
      /// Constant function for %&gt;; the argument is ignored.
      /// </summary>
      internal sealed class ConstantResult<A, B> : FSharpFunc<A, B> {
        public B Value;

        internal ConstantResult(B value) {
          Value = value;
        }

        public override B Invoke(A _) {
          return Value;
        }
      }

      /// <summary>
      /// Calls fab with value, for &lt;*&gt;.
      /// </summary>
      internal sealed class InvokeFunction<A, B> : OptimizedClosures.FSharpFunc<FSharpFunc<A, B>, A, B> {
        internal static readonly InvokeFunction<A, B> Instance = new InvokeFunction<A, B>();

        internal InvokeFunction() {
        }

        public override B Invoke(FSharpFunc<A, B> fab, A value) {
          return fab.Invoke(value);
        }
      }

      /// <summary>
      /// Builds the struct tuple for &lt;**&gt;.
      /// </summary>
      internal sealed class PairMaker<A, B> : OptimizedClosures.FSharpFunc<A, B, (A, B)> {
        internal static readonly PairMaker<A, B> Instance = new PairMaker<A, B>();

        internal PairMaker() {
        }

        public override (A, B) Invoke(A first, B second) {
          return (first, second);
        }
      }

      /// <summary>
      /// Returns the first argument, for &lt;*.
      /// </summary>
      internal sealed class FirstSelector<A, B> : OptimizedClosures.FSharpFunc<A, B, A> {
        internal static readonly FirstSelector<A, B> Instance = new FirstSelector<A, B>();

        internal FirstSelector() {
        }

        public override A Invoke(A first, B _) {
          return first;
        }
      }

      /// <summary>
      /// Returns the second argument, for *&gt;.
      /// </summary>
      internal sealed class SecondSelector<A, B> : OptimizedClosures.FSharpFunc<A, B, B> {
        internal static readonly SecondSelector<A, B> Instance = new SecondSelector<A, B>();

        internal SecondSelector() {
        }

        public override B Invoke(A _, B second) {
          return second;
        }
      }
    }
  }
}
