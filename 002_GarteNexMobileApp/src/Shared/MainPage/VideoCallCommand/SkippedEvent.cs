/*
 * Wraps a single DateTimeOffset as its own event type. Equality, hashing and ordering all depend
 * on that one instant and nothing else. Members that take a comparer pass it to the time, and the
 * rest use the F# generic comparer or equality.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App.Shared.MainPage.VideoCallCommand
{
/// <summary>
/// An F# record struct; its default value carries DateTimeOffset.MinValue as time.
/// </summary>
[Serializable]
		[Struct]
		[CompilationMapping(SourceConstructFlags.RecordType)]
		public readonly struct SkippedEvent : IEquatable<SkippedEvent>, IStructuralEquatable, IComparable<SkippedEvent>, IComparable, IStructuralComparable
		{
			/// <summary>
			/// Backing field for Time, hidden in the debugger.
			/// </summary>
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal readonly DateTimeOffset time;

			[CompilationMapping(SourceConstructFlags.Field, 0)]
			public DateTimeOffset Time
			{
				[DebuggerNonUserCode]
				get
				{
					return this.time;
				}
			}

			/// <summary>
			/// Keeps the field and property through trimming, so the reflection-based %+A output
			/// still sees them.
			/// </summary>
			[DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(VideoCallCommand.SkippedEvent))]
			public SkippedEvent(DateTimeOffset time)
			{
				this.time = time;
			}

			public override string ToString()
			{
				return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<VideoCallCommand.SkippedEvent, string>>(new PrintfFormat<FSharpFunc<VideoCallCommand.SkippedEvent, string>, Unit, string, string, VideoCallCommand.SkippedEvent>("%+A")).Invoke(this);
			}

			/// <summary>
			/// Earlier instants sort first; two times that name the same instant with different
			/// offsets return 0.
			/// </summary>
			public int CompareTo(VideoCallCommand.SkippedEvent obj)
			{
				return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<DateTimeOffset>(LanguagePrimitives.GenericComparer, this.time, obj.time);
			}

			public int CompareTo(object obj)
			{
				// The unbox throws for null or for any other type.
				return this.CompareTo((VideoCallCommand.SkippedEvent)obj);
			}

			public int CompareTo(object obj, IComparer comp)
			{
				VideoCallCommand.SkippedEvent skippedEvent = (VideoCallCommand.SkippedEvent)obj;
				return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<DateTimeOffset>(comp, this.time, skippedEvent.time);
			}

			/// <summary>
			/// With a single field and num starting at 0, the shift terms add nothing. The result
			/// is the constant plus the time hash.
			/// </summary>
			public int GetHashCode(IEqualityComparer comp)
			{
				int num = 0;
				num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<DateTimeOffset>(comp, this.time) + ((num << 6) + (num >> 2)));
				return num;
			}

			public override int GetHashCode()
			{
				return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
			}

			public bool Equals(VideoCallCommand.SkippedEvent obj, IEqualityComparer comp)
			{
				return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<DateTimeOffset>(comp, this.time, obj.time);
			}

			/// <summary>
			/// Null or other types give false.
			/// </summary>
			public bool Equals(object obj, IEqualityComparer comp)
			{
				bool flag = obj is VideoCallCommand.SkippedEvent;
				bool result;
				if (flag)
				{
					result = this.Equals((VideoCallCommand.SkippedEvent)obj, comp);
				}
				else
				{
					result = false;
				}
				return result;
			}

			/// <summary>
			/// True when both times name the same instant, even with different offsets.
			/// </summary>
			public bool Equals(VideoCallCommand.SkippedEvent obj)
			{
				return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<DateTimeOffset>(this.time, obj.time);
			}

			/// <summary>
			/// Routes matching boxed values through the IEquatable overload.
			/// </summary>
			public override bool Equals(object obj)
			{
				bool flag = obj is VideoCallCommand.SkippedEvent;
				bool flag2 = flag;
				bool result;
				if (flag2)
				{
					result = ((IEquatable<VideoCallCommand.SkippedEvent>)this).Equals((VideoCallCommand.SkippedEvent)obj);
				}
				else
				{
					result = false;
				}
				return result;
			}
		}
}
