/*
 * Wraps one DateTimeOffset as a distinct event type. Ordering, equality and hashing depend only on
 * that instant. The comparer-taking members hand their comparer to the time; the others use F#
 * generic comparison or equality.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App.Shared.MainPage.VideoCallCommand
{
/// <summary>
/// Record struct; default(StartedEvent) holds DateTimeOffset.MinValue without calling the
/// constructor.
/// </summary>
[Serializable]
		[Struct]
		[CompilationMapping(SourceConstructFlags.RecordType)]
		public readonly struct StartedEvent : IEquatable<StartedEvent>, IStructuralEquatable, IComparable<StartedEvent>, IComparable, IStructuralComparable
		{
			/// <summary>
			/// Hidden backing field for Time.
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
			/// Keeps the field and property reachable for reflection after trimming, which
			/// ToString's printer uses.
			/// </summary>
			[DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(VideoCallCommand.StartedEvent))]
			public StartedEvent(DateTimeOffset time)
			{
				this.time = time;
			}

			public override string ToString()
			{
				return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<VideoCallCommand.StartedEvent, string>>(new PrintfFormat<FSharpFunc<VideoCallCommand.StartedEvent, string>, Unit, string, string, VideoCallCommand.StartedEvent>("%+A")).Invoke(this);
			}

			/// <summary>
			/// Sorts by instant, so 14:00+02:00 and 12:00+00:00 return 0.
			/// </summary>
			public int CompareTo(VideoCallCommand.StartedEvent obj)
			{
				return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<DateTimeOffset>(LanguagePrimitives.GenericComparer, this.time, obj.time);
			}

			public int CompareTo(object obj)
			{
				// Unboxing means null or another type throws instead of comparing.
				return this.CompareTo((VideoCallCommand.StartedEvent)obj);
			}

			public int CompareTo(object obj, IComparer comp)
			{
				VideoCallCommand.StartedEvent startedEvent = (VideoCallCommand.StartedEvent)obj;
				return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<DateTimeOffset>(comp, this.time, startedEvent.time);
			}

			/// <summary>
			/// Starting from 0, the shifted terms vanish, leaving the constant plus the time hash.
			/// Equal instants give equal hashes.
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

			public bool Equals(VideoCallCommand.StartedEvent obj, IEqualityComparer comp)
			{
				return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<DateTimeOffset>(comp, this.time, obj.time);
			}

			/// <summary>
			/// Anything that is not a StartedEvent, null included, is unequal.
			/// </summary>
			public bool Equals(object obj, IEqualityComparer comp)
			{
				bool flag = obj is VideoCallCommand.StartedEvent;
				bool result;
				if (flag)
				{
					result = this.Equals((VideoCallCommand.StartedEvent)obj, comp);
				}
				else
				{
					result = false;
				}
				return result;
			}

			/// <summary>
			/// Compares instants, so offsets alone never make two values differ.
			/// </summary>
			public bool Equals(VideoCallCommand.StartedEvent obj)
			{
				return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<DateTimeOffset>(this.time, obj.time);
			}

			/// <summary>
			/// Boxed equality defers to the IEquatable overload for matching types.
			/// </summary>
			public override bool Equals(object obj)
			{
				bool flag = obj is VideoCallCommand.StartedEvent;
				bool flag2 = flag;
				bool result;
				if (flag2)
				{
					result = ((IEquatable<VideoCallCommand.StartedEvent>)this).Equals((VideoCallCommand.StartedEvent)obj);
				}
				else
				{
					result = false;
				}
				return result;
			}
		}
}
