/*
 * Holds the state a recommendations page works from: an optional recommendations value and a flag
 * for whether the human rights protection department is shown. The struct is immutable: the
 * constructor sets both fields once and the properties only read them. Equality and ordering look
 * at the option first and the flag second. Two values are equal only when both fields match, and
 * ordering falls back to the flag only when the options tie.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;

namespace GarteNex.Mobile.App.Pages.Recommendations
{
    [Serializable]
    [Microsoft.FSharp.Core.Struct]
    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
    public readonly struct View : IEquatable<View>, IStructuralEquatable, IComparable<View>, IComparable, IStructuralComparable
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly Microsoft.FSharp.Core.FSharpValueOption<Recommendations> recommendationsOption;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly bool showHumanRightsProtectionDepartment;
        
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
        public Microsoft.FSharp.Core.FSharpValueOption<Recommendations> RecommendationsOption
        {
            [DebuggerNonUserCode]
            get
            {
                return this.recommendationsOption;
            }
        }
        
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
        public bool ShowHumanRightsProtectionDepartment
        {
            [DebuggerNonUserCode]
            get
            {
                return this.showHumanRightsProtectionDepartment;
            }
        }
        
        /// <summary>
        /// Tells the trimmer to keep this struct's public and non-public fields and properties,
        /// because reflection-based code such as the structured printer in ToString reads them by
        /// reflection.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(GarteNex.Mobile.App.Pages.Recommendations.View))]
        public View(Microsoft.FSharp.Core.FSharpValueOption<Recommendations> recommendationsOption, bool showHumanRightsProtectionDepartment)
        {
            this.recommendationsOption = recommendationsOption;
            this.showHumanRightsProtectionDepartment = showHumanRightsProtectionDepartment;
        }
        
        public override string ToString()
        {
            // Builds an F# formatter for the "%+A" structured format and applies it to this value,
            // so the text is F#'s structured rendering of the record rather than a hand-written
            // layout.
            var arg10 = Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<Microsoft.FSharp.Core.FSharpFunc<View, string>>(new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<View, string>, Microsoft.FSharp.Core.Unit, string, string, View>("%+A"));
            return arg10.Invoke(this);
        }

        public bool Equals(View obj)
        {
            // The option is compared with F#'s generic equality, and the flags are compared only
            // when the options already match.
            if (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Microsoft.FSharp.Core.FSharpValueOption<Recommendations>>(this.recommendationsOption, obj.recommendationsOption))
            {
                return this.showHumanRightsProtectionDepartment == obj.showHumanRightsProtectionDepartment;
            }
            else
            {
                return false;
            }
        }

        public override bool Equals(object obj)
        {
            object obj2 = obj;
            View obj3;
            // Any object that is not a View, null included, yields false rather than throwing.
            if ((obj2 is View))
            {
                obj3 = ((View)obj);
                return this.Equals(obj3);
            }
            else
            {
                return false;
            }
        }
        
        public bool Equals(View obj, IEqualityComparer comp)
        {
            Microsoft.FSharp.Core.FSharpValueOption<Recommendations> recommendationsOption;
            IEqualityComparer comp2 = comp;
            recommendationsOption = this.recommendationsOption;
            // The caller's comparer is passed down, so any values inside the option are compared
            // with it rather than with the default.
            if (recommendationsOption.Equals(obj.recommendationsOption, comp2))
            {
                bool showHumanRightsProtectionDepartment;
                showHumanRightsProtectionDepartment = this.showHumanRightsProtectionDepartment;
                return showHumanRightsProtectionDepartment == obj.showHumanRightsProtectionDepartment;
            }
            else
            {
                return false;
            }
        }
        
        public bool Equals(object obj, IEqualityComparer comp)
        {
            object obj2 = obj;
            View obj3;
            if ((obj2 is View))
            {
                obj3 = ((View)obj);
                return this.Equals(obj3, comp);
            }
            else
            {
                return false;
            }
        }
        
        public override int GetHashCode()
        {
            // Delegates to the comparer overload, using F#'s generic equality comparer.
            return this.GetHashCode(Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
        }
        
        public int GetHashCode(IEqualityComparer comp)
        {
            int hashes = 0;
            bool showHumanRightsProtectionDepartment;
            showHumanRightsProtectionDepartment = this.showHumanRightsProtectionDepartment;
            // Each step shifts the running hash left by 6 and right by 2, then adds the field's
            // hash and the fixed constant. The flag is mixed first, so starting from 0 a true flag
            // gives 0 + 1 + -1640531527 = -1640531526. Overflow wraps, because the arithmetic is
            // unchecked.
            hashes = -1640531527 + ((showHumanRightsProtectionDepartment ? 1 : 0) + ((hashes << 6) + (hashes >> 2)));
            Microsoft.FSharp.Core.FSharpValueOption<Recommendations> recommendationsOption;
            IEqualityComparer comp2 = comp;
            recommendationsOption = this.recommendationsOption;
            // The option is mixed second, so swapping the field values changes the hash.
            hashes = -1640531527 + (recommendationsOption.GetHashCode(comp2) + ((hashes << 6) + (hashes >> 2)));
            return hashes;
        }
        
        public int CompareTo(View obj)
        {
            int num; Microsoft.FSharp.Core.FSharpValueOption<Recommendations> recommendationsOption;
            IComparer comp = Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
            recommendationsOption = this.recommendationsOption;
            bool showHumanRightsProtectionDepartment;
            // The option decides the order. A nonzero result is returned as is, so the flag only
            // breaks ties.
            num = recommendationsOption.CompareTo(obj.recommendationsOption, comp);
            if (num < 0)
            {
                return num;
            }
            else if (num > 0)
            {
                return num;
            }
            else
            {
                showHumanRightsProtectionDepartment = this.showHumanRightsProtectionDepartment;
                // A tie is broken by the flag, with false ordered before true: true against false
                // gives 1, false against true gives -1, and equal flags give 0.
                return (showHumanRightsProtectionDepartment ? 1 : 0) - (obj.showHumanRightsProtectionDepartment ? 1 : 0);
            }
        }
        
        public int CompareTo(object obj)
        {
            // The cast has no type check. A non-View argument throws InvalidCastException, and
            // null throws NullReferenceException while unboxing.
            View obj2 = ((View)obj);
            return this.CompareTo(obj2);
        }
        
        public int CompareTo(object obj, IComparer comp)
        {
            View obj2 = ((View)obj);
            int num; Microsoft.FSharp.Core.FSharpValueOption<Recommendations> recommendationsOption;
            IComparer comp2 = comp;
            recommendationsOption = this.recommendationsOption;
            // Uses the same order as CompareTo(View), but the supplied comparer replaces F#'s
            // generic comparer for the option.
            num = recommendationsOption.CompareTo(obj2.recommendationsOption, comp2);
            if (num < 0)
            {
                return num;
            }
            else if (num > 0)
            {
                return num;
            }
            else
            {
                bool showHumanRightsProtectionDepartment;
                showHumanRightsProtectionDepartment = this.showHumanRightsProtectionDepartment;
                return (showHumanRightsProtectionDepartment ? 1 : 0) - (obj2.showHumanRightsProtectionDepartment ? 1 : 0);
            }
        }
    }
}
