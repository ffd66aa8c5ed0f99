/*
 * Defines closure classes that each act as an F# function from a state to an optional pair of
 * result and next state, which is how parsers run here: ValueNone means failure, ValueSome carries
 * the value and the state to continue from. Each class keeps its parsers or constant value in
 * public fields set by its constructor. Its Invoke calls those parsers through their wj member
 * and, where steps follow one another, feeds the state returned by one step into the next. The
 * combinators cover choice, building lists by prepending and then reversing, wrapping results in
 * F# option or value option, constant results, a parser that always fails, and repetition handed
 * to manyTailRecCore.
 */
using System;
using System.Diagnostics;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace GarteNex.Platform.Domain
{
    public static partial class Parser
    {
        /// <summary>
        /// Choice combinator whose second alternative is built only when it is needed. The factory
        /// runs only after the first parser fails, and it runs again on every such failure, because
        /// the parser it builds is not stored.
        /// </summary>
        [Serializable]
        internal sealed class OrElseLazy<TState, TResult> : FSharpFunc<TState, FSharpValueOption<ValueTuple<TResult, TState>>>
        {
            /// <summary>
            /// Tried first on every call; if it succeeds, its result and state are returned
            /// unchanged.
            /// </summary>
            public Parser<TState, TResult> First;
            /// <summary>
            /// Function from unit to the fallback parser, so the fallback does not have to exist
            /// when this object is constructed.
            /// </summary>
            public FSharpFunc<Unit, Parser<TState, TResult>> SecondFactory;
            [DebuggerNonUserCode]
            internal OrElseLazy(Parser<TState, TResult> First, FSharpFunc<Unit, Parser<TState, TResult>> SecondFactory)
            {
                this.First = First;
                this.SecondFactory = SecondFactory;
            }
            /// <summary>
            /// Returns the first parser's result if it succeeded, otherwise whatever the fallback
            /// returns, failure included.
            /// </summary>
            public override FSharpValueOption<ValueTuple<TResult, TState>> Invoke(TState state)
            {
                FSharpValueOption<ValueTuple<TResult, TState>> fSharpValueOption = this.First.wj.Invoke(state);
                // Tag 0 is ValueNone, meaning the first parser failed. Both branches receive the
                // same input state, so the fallback starts where the first parser started, not
                // where it stopped.
                if (fSharpValueOption.Tag == 0)
                {
                    // Passing null stands for the F# unit value () expected by the factory.
                    Parser<TState, TResult> parser = this.SecondFactory.Invoke(null);
                    return parser.wj.Invoke(state);
                }
                return fSharpValueOption;
            }
        }

        /// <summary>
        /// Eager choice: the same control flow as OrElseLazy, but both parsers are supplied up
        /// front. Example: if First fails on state s, Second runs on s, and its result, success or
        /// failure, becomes the result.
        /// </summary>
        [Serializable]
        internal sealed class OrElse<TState, TResult> : FSharpFunc<TState, FSharpValueOption<ValueTuple<TResult, TState>>>
        {
            public Parser<TState, TResult> First;
            public Parser<TState, TResult> Second;
            [DebuggerNonUserCode]
            internal OrElse(Parser<TState, TResult> First, Parser<TState, TResult> Second)
            {
                this.First = First;
                this.Second = Second;
            }
            /// <summary>
            /// First's success short-circuits, so Second is never run when First matches.
            /// </summary>
            public override FSharpValueOption<ValueTuple<TResult, TState>> Invoke(TState state)
            {
                FSharpValueOption<ValueTuple<TResult, TState>> fSharpValueOption = this.First.wj.Invoke(state);
                if (fSharpValueOption.Tag == 0)
                {
                    return this.Second.wj.Invoke(state);
                }
                return fSharpValueOption;
            }
        }

        /// <summary>
        /// Constant parser: it always succeeds with the stored list and consumes nothing, returning
        /// the input state unchanged.
        /// </summary>
        [Serializable]
        internal sealed class ReturnList<TState, TItem> : FSharpFunc<TState, FSharpValueOption<ValueTuple<FSharpList<TItem>, TState>>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpList<TItem> Items;
            [DebuggerNonUserCode]
            internal ReturnList(FSharpList<TItem> Items)
            {
                this.Items = Items;
            }
            public override FSharpValueOption<ValueTuple<FSharpList<TItem>, TState>> Invoke(TState state)
            {
                return FSharpValueOption<ValueTuple<FSharpList<TItem>, TState>>.NewValueSome(new ValueTuple<FSharpList<TItem>, TState>(this.Items, state));
            }
        }

        /// <summary>
        /// Sequences a list parser and then an element parser, and puts the element at the head of
        /// the list. ItemsParser runs on the input state and ElementParser on the state it leaves,
        /// so the element parsed last ends up first. Example: ItemsParser yields [a], then
        /// ElementParser yields b, giving [b; a]. Reversing with ReverseList turns this into [a;
        /// b].
        /// </summary>
        [Serializable]
        internal sealed class ConsElement<TState, TItem> : FSharpFunc<TState, FSharpValueOption<ValueTuple<FSharpList<TItem>, TState>>>
        {
            public Parser<TState, FSharpList<TItem>> ItemsParser;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Parser<TState, TItem> ElementParser;
            [DebuggerNonUserCode]
            internal ConsElement(Parser<TState, FSharpList<TItem>> ItemsParser, Parser<TState, TItem> ElementParser)
            {
                this.ItemsParser = ItemsParser;
                this.ElementParser = ElementParser;
            }
            /// <summary>
            /// Fails as a whole if either step fails; no partial list is ever returned.
            /// </summary>
            public override FSharpValueOption<ValueTuple<FSharpList<TItem>, TState>> Invoke(TState state)
            {
                FSharpValueOption<ValueTuple<FSharpList<TItem>, TState>> fSharpValueOption = this.ItemsParser.wj.Invoke(state);
                // If the list parser fails, the element parser is never run.
                if (fSharpValueOption.Tag == 0)
                {
                    return FSharpValueOption<ValueTuple<FSharpList<TItem>, TState>>.ValueNone;
                }
                ValueTuple<FSharpList<TItem>, TState> item = fSharpValueOption.Item;
                TState item2 = item.Item2;
                FSharpList<TItem> item3 = item.Item1;
                // The element parser runs on item2, the state left by the list parser, not on the
                // original input.
                FSharpValueOption<ValueTuple<TItem, TState>> fSharpValueOption2 = this.ElementParser.wj.Invoke(item2);
                if (fSharpValueOption2.Tag == 0)
                {
                    return FSharpValueOption<ValueTuple<FSharpList<TItem>, TState>>.ValueNone;
                }
                ValueTuple<TItem, TState> item4 = fSharpValueOption2.Item;
                TState item5 = item4.Item2;
                TItem item6 = item4.Item1;
                // Cons prepends in constant time without changing item3. The returned state item5
                // is the one after the element, so both parsers' input is consumed in order.
                return FSharpValueOption<ValueTuple<FSharpList<TItem>, TState>>.NewValueSome(new ValueTuple<FSharpList<TItem>, TState>(FSharpList<TItem>.Cons(item6, item3), item5));
            }
        }

        /// <summary>
        /// Wraps a list parser and reverses its list on success, keeping the state the inner parser
        /// returned; failure passes through as ValueNone. This suits lists built by prepending,
        /// such as those from ConsElement, where items come out newest first.
        /// </summary>
        [Serializable]
        internal sealed class ReverseList<TState, TItem> : FSharpFunc<TState, FSharpValueOption<ValueTuple<FSharpList<TItem>, TState>>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Parser<TState, FSharpList<TItem>> InnerParser;
            [DebuggerNonUserCode]
            internal ReverseList(Parser<TState, FSharpList<TItem>> InnerParser)
            {
                this.InnerParser = InnerParser;
            }
            public override FSharpValueOption<ValueTuple<FSharpList<TItem>, TState>> Invoke(TState state)
            {
                FSharpValueOption<ValueTuple<FSharpList<TItem>, TState>> fSharpValueOption = this.InnerParser.wj.Invoke(state);
                if (fSharpValueOption.Tag == 0)
                {
                    return FSharpValueOption<ValueTuple<FSharpList<TItem>, TState>>.ValueNone;
                }
                ValueTuple<FSharpList<TItem>, TState> item = fSharpValueOption.Item;
                TState item2 = item.Item2;
                FSharpList<TItem> item3 = item.Item1;
                // ListModule.Reverse builds a new list in linear time; for example, [c; b; a]
                // becomes [a; b; c], and an empty list stays empty.
                return FSharpValueOption<ValueTuple<FSharpList<TItem>, TState>>.NewValueSome(new ValueTuple<FSharpList<TItem>, TState>(ListModule.Reverse<TItem>(item3), item2));
            }
        }

        /// <summary>
        /// Constant parser with the same behaviour as ReturnList: it succeeds with Items and the
        /// untouched state and never fails.
        /// </summary>
        [Serializable]
        internal sealed class ReturnListOf<TState, TItem> : FSharpFunc<TState, FSharpValueOption<ValueTuple<FSharpList<TItem>, TState>>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpList<TItem> Items;
            [DebuggerNonUserCode]
            internal ReturnListOf(FSharpList<TItem> Items)
            {
                this.Items = Items;
            }
            public override FSharpValueOption<ValueTuple<FSharpList<TItem>, TState>> Invoke(TState state)
            {
                return FSharpValueOption<ValueTuple<FSharpList<TItem>, TState>>.NewValueSome(new ValueTuple<FSharpList<TItem>, TState>(this.Items, state));
            }
        }

        /// <summary>
        /// Follows the same steps as ConsElement with the constructor arguments in the other order.
        /// ListParser runs first, then ElementParser on the state it returns, and the element is
        /// prepended. Example: the list [x; y] followed by the element z gives [z; x; y].
        /// </summary>
        [Serializable]
        internal sealed class PrependElement<TState, TItem> : FSharpFunc<TState, FSharpValueOption<ValueTuple<FSharpList<TItem>, TState>>>
        {
            public Parser<TState, TItem> ElementParser;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Parser<TState, FSharpList<TItem>> ListParser;
            [DebuggerNonUserCode]
            internal PrependElement(Parser<TState, TItem> ElementParser, Parser<TState, FSharpList<TItem>> ListParser)
            {
                this.ElementParser = ElementParser;
                this.ListParser = ListParser;
            }
            /// <summary>
            /// Either step failing makes the whole call return ValueNone.
            /// </summary>
            public override FSharpValueOption<ValueTuple<FSharpList<TItem>, TState>> Invoke(TState state)
            {
                FSharpValueOption<ValueTuple<FSharpList<TItem>, TState>> fSharpValueOption = this.ListParser.wj.Invoke(state);
                if (fSharpValueOption.Tag == 0)
                {
                    return FSharpValueOption<ValueTuple<FSharpList<TItem>, TState>>.ValueNone;
                }
                ValueTuple<FSharpList<TItem>, TState> item = fSharpValueOption.Item;
                TState item2 = item.Item2;
                FSharpList<TItem> item3 = item.Item1;
                // Parsing continues from item2, the state after the list.
                FSharpValueOption<ValueTuple<TItem, TState>> fSharpValueOption2 = this.ElementParser.wj.Invoke(item2);
                if (fSharpValueOption2.Tag == 0)
                {
                    return FSharpValueOption<ValueTuple<FSharpList<TItem>, TState>>.ValueNone;
                }
                ValueTuple<TItem, TState> item4 = fSharpValueOption2.Item;
                // The state returned is the element parser's state, which follows the list.
                return FSharpValueOption<ValueTuple<FSharpList<TItem>, TState>>.NewValueSome(new ValueTuple<FSharpList<TItem>, TState>(FSharpList<TItem>.Cons(item4.Item1, item3), item4.Item2));
            }
        }

        /// <summary>
        /// Reverses the wrapped parser's list on success, behaving the same as ReverseList. Failure
        /// stays ValueNone, and the reversal does not touch the state.
        /// </summary>
        [Serializable]
        internal sealed class ReverseListAlt<TState, TItem> : FSharpFunc<TState, FSharpValueOption<ValueTuple<FSharpList<TItem>, TState>>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Parser<TState, FSharpList<TItem>> InnerParser;
            [DebuggerNonUserCode]
            internal ReverseListAlt(Parser<TState, FSharpList<TItem>> InnerParser)
            {
                this.InnerParser = InnerParser;
            }
            public override FSharpValueOption<ValueTuple<FSharpList<TItem>, TState>> Invoke(TState state)
            {
                FSharpValueOption<ValueTuple<FSharpList<TItem>, TState>> fSharpValueOption = this.InnerParser.wj.Invoke(state);
                if (fSharpValueOption.Tag == 0)
                {
                    return FSharpValueOption<ValueTuple<FSharpList<TItem>, TState>>.ValueNone;
                }
                ValueTuple<FSharpList<TItem>, TState> item = fSharpValueOption.Item;
                TState item2 = item.Item2;
                FSharpList<TItem> item3 = item.Item1;
                return FSharpValueOption<ValueTuple<FSharpList<TItem>, TState>>.NewValueSome(new ValueTuple<FSharpList<TItem>, TState>(ListModule.Reverse<TItem>(item3), item2));
            }
        }

        /// <summary>
        /// Lifts a parser's result into an F# option: success with x becomes Some x with the inner
        /// state, and failure stays failure. It never produces None itself; None can only come from
        /// a separate constant such as ReturnOption.
        /// </summary>
        [Serializable]
        internal sealed class ToOption<TState, TItem> : FSharpFunc<TState, FSharpValueOption<ValueTuple<FSharpOption<TItem>, TState>>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Parser<TState, TItem> InnerParser;
            [DebuggerNonUserCode]
            internal ToOption(Parser<TState, TItem> InnerParser)
            {
                this.InnerParser = InnerParser;
            }
            public override FSharpValueOption<ValueTuple<FSharpOption<TItem>, TState>> Invoke(TState state)
            {
                FSharpValueOption<ValueTuple<TItem, TState>> fSharpValueOption = this.InnerParser.wj.Invoke(state);
                // Failure is not turned into None here. It propagates as ValueNone, so an
                // enclosing choice can still try another alternative.
                if (fSharpValueOption.Tag == 0)
                {
                    return FSharpValueOption<ValueTuple<FSharpOption<TItem>, TState>>.ValueNone;
                }
                ValueTuple<TItem, TState> item = fSharpValueOption.Item;
                TState item2 = item.Item2;
                TItem item3 = item.Item1;
                return FSharpValueOption<ValueTuple<FSharpOption<TItem>, TState>>.NewValueSome(new ValueTuple<FSharpOption<TItem>, TState>(FSharpOption<TItem>.Some(item3), item2));
            }
        }

        /// <summary>
        /// Constant parser that yields a fixed F# option, Some or None, with the input state
        /// unchanged; it cannot fail.
        /// </summary>
        [Serializable]
        internal sealed class ReturnOption<TState, TItem> : FSharpFunc<TState, FSharpValueOption<ValueTuple<FSharpOption<TItem>, TState>>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpOption<TItem> Value;
            [DebuggerNonUserCode]
            internal ReturnOption(FSharpOption<TItem> Value)
            {
                this.Value = Value;
            }
            public override FSharpValueOption<ValueTuple<FSharpOption<TItem>, TState>> Invoke(TState state)
            {
                return FSharpValueOption<ValueTuple<FSharpOption<TItem>, TState>>.NewValueSome(new ValueTuple<FSharpOption<TItem>, TState>(this.Value, state));
            }
        }

        /// <summary>
        /// Performs the same mapping as ToOption: it wraps a successful result in Some and keeps
        /// the inner parser's state, and returns ValueNone on failure.
        /// </summary>
        [Serializable]
        internal sealed class ToOptionOf<TState, TItem> : FSharpFunc<TState, FSharpValueOption<ValueTuple<FSharpOption<TItem>, TState>>>
        {
            public Parser<TState, TItem> InnerParser;
            [DebuggerNonUserCode]
            internal ToOptionOf(Parser<TState, TItem> InnerParser)
            {
                this.InnerParser = InnerParser;
            }
            public override FSharpValueOption<ValueTuple<FSharpOption<TItem>, TState>> Invoke(TState state)
            {
                FSharpValueOption<ValueTuple<TItem, TState>> fSharpValueOption = this.InnerParser.wj.Invoke(state);
                if (fSharpValueOption.Tag == 0)
                {
                    return FSharpValueOption<ValueTuple<FSharpOption<TItem>, TState>>.ValueNone;
                }
                ValueTuple<TItem, TState> item = fSharpValueOption.Item;
                TState item2 = item.Item2;
                TItem item3 = item.Item1;
                return FSharpValueOption<ValueTuple<FSharpOption<TItem>, TState>>.NewValueSome(new ValueTuple<FSharpOption<TItem>, TState>(FSharpOption<TItem>.Some(item3), item2));
            }
        }

        /// <summary>
        /// Behaves the same as ReturnOption: it always succeeds with Value and the state it was
        /// given.
        /// </summary>
        [Serializable]
        internal sealed class ReturnOptionOf<TState, TItem> : FSharpFunc<TState, FSharpValueOption<ValueTuple<FSharpOption<TItem>, TState>>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpOption<TItem> Value;
            [DebuggerNonUserCode]
            internal ReturnOptionOf(FSharpOption<TItem> Value)
            {
                this.Value = Value;
            }
            public override FSharpValueOption<ValueTuple<FSharpOption<TItem>, TState>> Invoke(TState state)
            {
                return FSharpValueOption<ValueTuple<FSharpOption<TItem>, TState>>.NewValueSome(new ValueTuple<FSharpOption<TItem>, TState>(this.Value, state));
            }
        }

        /// <summary>
        /// Works like ToOption but wraps the value in the struct FSharpValueOption, so success x
        /// becomes ValueSome x. There are two levels: the outer value option says whether parsing
        /// succeeded, and the inner one carries the value. An outer ValueSome holding an inner
        /// ValueNone is therefore a success with no value.
        /// </summary>
        [Serializable]
        internal sealed class ToValueOption<TState, TItem> : FSharpFunc<TState, FSharpValueOption<ValueTuple<FSharpValueOption<TItem>, TState>>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Parser<TState, TItem> InnerParser;
            [DebuggerNonUserCode]
            internal ToValueOption(Parser<TState, TItem> InnerParser)
            {
                this.InnerParser = InnerParser;
            }
            public override FSharpValueOption<ValueTuple<FSharpValueOption<TItem>, TState>> Invoke(TState state)
            {
                FSharpValueOption<ValueTuple<TItem, TState>> fSharpValueOption = this.InnerParser.wj.Invoke(state);
                if (fSharpValueOption.Tag == 0)
                {
                    return FSharpValueOption<ValueTuple<FSharpValueOption<TItem>, TState>>.ValueNone;
                }
                ValueTuple<TItem, TState> item = fSharpValueOption.Item;
                TState item2 = item.Item2;
                TItem item3 = item.Item1;
                return FSharpValueOption<ValueTuple<FSharpValueOption<TItem>, TState>>.NewValueSome(new ValueTuple<FSharpValueOption<TItem>, TState>(FSharpValueOption<TItem>.NewValueSome(item3), item2));
            }
        }

        /// <summary>
        /// Constant parser that succeeds with the stored value option and the untouched state.
        /// Storing ValueNone gives a parser that succeeds with no value, unlike AlwaysFail, which
        /// returns the outer ValueNone.
        /// </summary>
        [Serializable]
        internal sealed class ReturnValueOption<TState, TItem> : FSharpFunc<TState, FSharpValueOption<ValueTuple<FSharpValueOption<TItem>, TState>>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpValueOption<TItem> Value;
            [DebuggerNonUserCode]
            internal ReturnValueOption(FSharpValueOption<TItem> Value)
            {
                this.Value = Value;
            }
            public override FSharpValueOption<ValueTuple<FSharpValueOption<TItem>, TState>> Invoke(TState state)
            {
                return FSharpValueOption<ValueTuple<FSharpValueOption<TItem>, TState>>.NewValueSome(new ValueTuple<FSharpValueOption<TItem>, TState>(this.Value, state));
            }
        }

        /// <summary>
        /// Behaves the same as ToValueOption: success x becomes ValueSome x with the inner state,
        /// and failure stays ValueNone.
        /// </summary>
        [Serializable]
        internal sealed class ToValueOptionOf<TState, TItem> : FSharpFunc<TState, FSharpValueOption<ValueTuple<FSharpValueOption<TItem>, TState>>>
        {
            public Parser<TState, TItem> InnerParser;
            [DebuggerNonUserCode]
            internal ToValueOptionOf(Parser<TState, TItem> InnerParser)
            {
                this.InnerParser = InnerParser;
            }
            public override FSharpValueOption<ValueTuple<FSharpValueOption<TItem>, TState>> Invoke(TState state)
            {
                FSharpValueOption<ValueTuple<TItem, TState>> fSharpValueOption = this.InnerParser.wj.Invoke(state);
                if (fSharpValueOption.Tag == 0)
                {
                    return FSharpValueOption<ValueTuple<FSharpValueOption<TItem>, TState>>.ValueNone;
                }
                ValueTuple<TItem, TState> item = fSharpValueOption.Item;
                TState item2 = item.Item2;
                TItem item3 = item.Item1;
                return FSharpValueOption<ValueTuple<FSharpValueOption<TItem>, TState>>.NewValueSome(new ValueTuple<FSharpValueOption<TItem>, TState>(FSharpValueOption<TItem>.NewValueSome(item3), item2));
            }
        }

        /// <summary>
        /// Behaves the same as ReturnValueOption: it always succeeds with Value and leaves the
        /// state as given.
        /// </summary>
        [Serializable]
        internal sealed class ReturnValueOptionOf<TState, TItem> : FSharpFunc<TState, FSharpValueOption<ValueTuple<FSharpValueOption<TItem>, TState>>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpValueOption<TItem> Value;
            [DebuggerNonUserCode]
            internal ReturnValueOptionOf(FSharpValueOption<TItem> Value)
            {
                this.Value = Value;
            }
            public override FSharpValueOption<ValueTuple<FSharpValueOption<TItem>, TState>> Invoke(TState state)
            {
                return FSharpValueOption<ValueTuple<FSharpValueOption<TItem>, TState>>.NewValueSome(new ValueTuple<FSharpValueOption<TItem>, TState>(this.Value, state));
            }
        }

        /// <summary>
        /// Parser that fails on any state without reading it. Placed as First in OrElse, it simply
        /// lets Second decide the result.
        /// </summary>
        [Serializable]
        internal sealed class AlwaysFail<TState, TResult> : FSharpFunc<TState, FSharpValueOption<ValueTuple<TResult, TState>>>
        {
            /// <summary>
            /// The class has no fields, so one shared instance per pair of type arguments serves
            /// every use, and a failing parser needs no new allocation.
            /// </summary>
            internal static readonly AlwaysFail<TState, TResult> Instance = new AlwaysFail<TState, TResult>();
            [DebuggerNonUserCode]
            internal AlwaysFail()
            {
            }
            public override FSharpValueOption<ValueTuple<TResult, TState>> Invoke(TState state)
            {
                return FSharpValueOption<ValueTuple<TResult, TState>>.ValueNone;
            }
        }

        /// <summary>
        /// Another choice combinator: it tries First and runs element only if First fails, using
        /// the same input state. The constructor takes element first, yet element is tried second.
        /// </summary>
        [Serializable]
        internal sealed class Alternative2<TState, TResult> : FSharpFunc<TState, FSharpValueOption<ValueTuple<TResult, TState>>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Parser<TState, TResult> element;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Parser<TState, TResult> First;
            [DebuggerNonUserCode]
            internal Alternative2(Parser<TState, TResult> element, Parser<TState, TResult> First)
            {
                this.element = element;
                this.First = First;
            }
            /// <summary>
            /// A success from First is returned as is, and element is skipped.
            /// </summary>
            public override FSharpValueOption<ValueTuple<TResult, TState>> Invoke(TState state)
            {
                FSharpValueOption<ValueTuple<TResult, TState>> fSharpValueOption = this.First.wj.Invoke(state);
                if (fSharpValueOption.Tag == 0)
                {
                    // The fallback receives the original state, so anything First consumed before
                    // failing is not carried over.
                    return this.element.wj.Invoke(state);
                }
                return fSharpValueOption;
            }
        }

        /// <summary>
        /// One-or-more repetition: the inner parser must succeed once, or the whole parser fails.
        /// The remaining repetition is handed to manyTailRecCore.
        /// </summary>
        [Serializable]
        internal sealed class ManyOneOrMore<TState, TItem> : FSharpFunc<TState, FSharpValueOption<ValueTuple<FSharpList<TItem>, TState>>>
        {
            public Parser<TState, TItem> InnerParser;
            [DebuggerNonUserCode]
            internal ManyOneOrMore(Parser<TState, TItem> InnerParser)
            {
                this.InnerParser = InnerParser;
            }
            /// <summary>
            /// The inner parser runs once here, directly, so that a miss on the first item fails
            /// the whole parser instead of yielding an empty list.
            /// </summary>
            public override FSharpValueOption<ValueTuple<FSharpList<TItem>, TState>> Invoke(TState state)
            {
                FSharpValueOption<ValueTuple<TItem, TState>> fSharpValueOption = this.InnerParser.wj.Invoke(state);
                if (fSharpValueOption.Tag == 0)
                {
                    return FSharpValueOption<ValueTuple<FSharpList<TItem>, TState>>.ValueNone;
                }
                ValueTuple<TItem, TState> item = fSharpValueOption.Item;
                TState item2 = item.Item2;
                TItem item3 = item.Item1;
                // Calls manyTailRecCore with the one-item list [item3] and the state after that
                // first match, and wraps the pair it returns in ValueSome. Once the first match
                // succeeds, this parser reports success. Example: a first match a that leaves
                // state s1 gives the call ([a], s1).
                return FSharpValueOption<ValueTuple<FSharpList<TItem>, TState>>.NewValueSome(manyTailRecCore<TState, TItem>(this.InnerParser, FSharpList<TItem>.Cons(item3, FSharpList<TItem>.Empty), item2));
            }
        }

        /// <summary>
        /// Zero-or-more counterpart of ManyOneOrMore: there is no required first match, and
        /// manyTailRecCore starts from an empty list and the untouched input state.
        /// </summary>
        [Serializable]
        internal sealed class ManyZeroOrMore<TState, TItem> : FSharpFunc<TState, FSharpValueOption<ValueTuple<FSharpList<TItem>, TState>>>
        {
            public Parser<TState, TItem> InnerParser;
            [DebuggerNonUserCode]
            internal ManyZeroOrMore(Parser<TState, TItem> InnerParser)
            {
                this.InnerParser = InnerParser;
            }

            /// <summary>
            /// Always succeeds: no match gives an empty list and the state as it was.
            /// </summary>
            public override FSharpValueOption<ValueTuple<FSharpList<TItem>, TState>> Invoke(TState state)
            {
                // Unlike ManyOneOrMore, the inner parser is not called directly here; all
                // repetition happens inside manyTailRecCore.
                return FSharpValueOption<ValueTuple<FSharpList<TItem>, TState>>.NewValueSome(manyTailRecCore<TState, TItem>(this.InnerParser, FSharpList<TItem>.Empty, state));
            }
        }

        /// <summary>
        /// Behaves the same as ToValueOption: success x becomes ValueSome x with the inner state,
        /// and failure stays ValueNone.
        /// </summary>
        [Serializable]
        internal sealed class ToValueOptionAlt<TState, TItem> : FSharpFunc<TState, FSharpValueOption<ValueTuple<FSharpValueOption<TItem>, TState>>>
        {
            public Parser<TState, TItem> InnerParser;
            [DebuggerNonUserCode]
            internal ToValueOptionAlt(Parser<TState, TItem> InnerParser)
            {
                this.InnerParser = InnerParser;
            }
            public override FSharpValueOption<ValueTuple<FSharpValueOption<TItem>, TState>> Invoke(TState state)
            {
                FSharpValueOption<ValueTuple<TItem, TState>> fSharpValueOption = this.InnerParser.wj.Invoke(state);
                if (fSharpValueOption.Tag == 0)
                {
                    return FSharpValueOption<ValueTuple<FSharpValueOption<TItem>, TState>>.ValueNone;
                }
                ValueTuple<TItem, TState> item = fSharpValueOption.Item;
                TState item2 = item.Item2;
                TItem item3 = item.Item1;
                return FSharpValueOption<ValueTuple<FSharpValueOption<TItem>, TState>>.NewValueSome(new ValueTuple<FSharpValueOption<TItem>, TState>(FSharpValueOption<TItem>.NewValueSome(item3), item2));
            }
        }

        [Serializable]
        internal sealed partial class OptionalResultParser<TState, TItem> : FSharpFunc<TState, FSharpValueOption<ValueTuple<FSharpValueOption<TItem>, TState>>>
        {
            /// <summary>
            /// Value option given to the constructor, stored as is, ValueNone included.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpValueOption<TItem> Result2;
            [DebuggerNonUserCode]
            internal OptionalResultParser(FSharpValueOption<TItem> Result2)
            {
                this.Result2 = Result2;
            }
        }
    }
}
