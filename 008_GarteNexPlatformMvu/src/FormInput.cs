using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;

namespace GarteNex.Platform.Mvu;

/// <summary>
/// Builds the inputs that form components report. Transience tells a keystroke (transient) from a
/// final edit (not transient); an input without it leaves the transience of the field unchanged
/// when appended.
/// </summary>
[CompilationMapping(SourceConstructFlags.Module)]
public static class FormInput
{
    public static FormInput<T> ofInput<T>(T input) where T : IMonoid<T> =>
        new FormInput<T>(Monoid.Empty<MVOption<bool>>(), input);

    public static FormInput<T> ofValues<T>(MVOption<bool> transience, T input) where T : IMonoid<T> =>
        new FormInput<T>(transience, input);

    public static FormInput<T> ofTransientInput<T>(T input) where T : IMonoid<T> =>
        new FormInput<T>(MVOption<bool>.NewMVOption(FSharpValueOption<bool>.NewValueSome(true)), input);

    public static FormInput<T> ofNonTransientInput<T>(T input) where T : IMonoid<T> =>
        new FormInput<T>(MVOption<bool>.NewMVOption(FSharpValueOption<bool>.NewValueSome(false)), input);

    /// <summary>
    /// Only the transience, with nothing entered.
    /// </summary>
    public static FormInput<T> ofTransient<T>() where T : IMonoid<T> =>
        ofTransientInput(Monoid.Empty<T>());

    public static FormInput<T> ofNonTransient<T>() where T : IMonoid<T> =>
        ofNonTransientInput(Monoid.Empty<T>());

    /// <summary>
    /// Nothing entered and no transience, as if the field was never touched.
    /// </summary>
    public static FormInput<T> empty<T>() where T : IMonoid<T> =>
        FormInput<T>.Empty;

    [CompilationMapping(SourceConstructFlags.Module)]
    public static class State
    {
        public static State<T> ofInput<T>(T input) => new State<T>(input);
    }

    /// <summary>
    /// The whole input of a form while its entries are built from it; entries that match their
    /// initial value clear their own input in it. The module code reads the field as lg.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class State<T> : IEquatable<State<T>>, IStructuralEquatable, IComparable<State<T>>, IComparable, IStructuralComparable
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly T lg;

        public State(T input)
        {
            this.lg = input;
        }

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public T Input => lg;

        public int CompareTo(State<T> obj) => this.CompareTo(obj, LanguagePrimitives.GenericComparer);

        public int CompareTo(object obj) => this.CompareTo((State<T>)obj);

        public int CompareTo(object obj, IComparer comp) => this.CompareTo((State<T>)obj, comp);

        /// <summary>
        /// Fields are compared in declaration order; a later field decides only when all earlier ones
        /// tie.
        /// </summary>
        private int CompareTo(State<T> obj, IComparer comp)
        {
            if (obj is null)
            {
                return 1;
            }
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, lg, obj.lg);
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            int hash = 0;
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, lg) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        public override int GetHashCode() => this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);

        public bool Equals(State<T> obj, IEqualityComparer comp) =>
            obj is not null
            && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, lg, obj.lg);

        public bool Equals(object obj, IEqualityComparer comp) => obj is State<T> other && this.Equals(other, comp);

        public bool Equals(State<T> obj) =>
            obj is not null
            && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(lg, obj.lg);

        public override bool Equals(object obj) => obj is State<T> other && this.Equals(other);
    }
}
