/*
 * An immutable value that holds a LocationSendError and the DateTimeOffset attached to it. Two
 * instances are equal only when both the error and the time match. Ordering is lexicographic:
 * error first, then time. Every member that takes a comparer hands it to both fields, and the rest
 * use the F# generic comparer or equality.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App.Shared.MainPage.VideoCallCommand
{
/// <summary>
/// A record struct, so default(LocationSendFailedEvent) is valid, with a default error and
/// DateTimeOffset.MinValue as time.
/// </summary>
[Serializable]
		[Struct]
		[CompilationMapping(SourceConstructFlags.RecordType)]
		public readonly struct LocationSendFailedEvent : IEquatable<LocationSendFailedEvent>, IStructuralEquatable, IComparable<LocationSendFailedEvent>, IComparable, IStructuralComparable
		{
			/// <summary>
			/// Backing field for Error, hidden in debugger views.
			/// </summary>
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal readonly LocationSendError error;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal readonly DateTimeOffset time;

			[CompilationMapping(SourceConstructFlags.Field, 0)]
			public LocationSendError Error
			{
				[DebuggerNonUserCode]
				get
				{
					return this.error;
				}
			}

			[CompilationMapping(SourceConstructFlags.Field, 1)]
			public DateTimeOffset Time
			{
				[DebuggerNonUserCode]
				get
				{
					return this.time;
				}
			}

			/// <summary>
			/// Keeps members reachable by reflection after trimming, which the %+A printing in
			/// ToString relies on.
			/// </summary>
			[DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(VideoCallCommand.LocationSendFailedEvent))]
			public LocationSendFailedEvent(LocationSendError error, DateTimeOffset time)
			{
				// Assigns both fields once; the readonly struct cannot change them later.
				this.error = error;
				this.time = time;
			}

			public override string ToString()
			{
				// Returns F#'s %+A structured text, listing each field.
				return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<VideoCallCommand.LocationSendFailedEvent, string>>(new PrintfFormat<FSharpFunc<VideoCallCommand.LocationSendFailedEvent, string>, Unit, string, string, VideoCallCommand.LocationSendFailedEvent>("%+A")).Invoke(this);
			}

			public int CompareTo(VideoCallCommand.LocationSendFailedEvent obj)
			{
				// The error comparison runs first; a negative or positive result is returned as
				// is.
				int num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, this.error, obj.error);
				bool flag = num < 0;
				int result;
				if (flag)
				{
					result = num;
				}
				else
				{
					bool flag2 = num > 0;
					if (flag2)
					{
						result = num;
					}
					else
					{
						// Only an error tie reaches this point. Times are compared as instants, so
						// 09:00+01:00 and 08:00+00:00 compare equal.
						result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<DateTimeOffset>(LanguagePrimitives.GenericComparer, this.time, obj.time);
					}
				}
				return result;
			}

			public int CompareTo(object obj)
			{
				// A null or wrongly typed obj throws during the unbox.
				return this.CompareTo((VideoCallCommand.LocationSendFailedEvent)obj);
			}

			public int CompareTo(object obj, IComparer comp)
			{
				VideoCallCommand.LocationSendFailedEvent locationSendFailedEvent = (VideoCallCommand.LocationSendFailedEvent)obj;
				// Same lexicographic order, but every field comparison uses the caller's comparer.
				int num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, this.error, locationSendFailedEvent.error);
				bool flag = num < 0;
				int result;
				if (flag)
				{
					result = num;
				}
				else
				{
					bool flag2 = num > 0;
					if (flag2)
					{
						result = num;
					}
					else
					{
						result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<DateTimeOffset>(comp, this.time, locationSendFailedEvent.time);
					}
				}
				return result;
			}

			/// <summary>
			/// Combines time, then error, into one value. Starting at 0, step one leaves the
			/// constant plus the time hash. Step two adds the error hash and that value shifted
			/// left 6 and right 2. Equal instances share both field hashes, so their results match.
			/// </summary>
			public int GetHashCode(IEqualityComparer comp)
			{
				int num = 0;
				num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<DateTimeOffset>(comp, this.time) + ((num << 6) + (num >> 2)));
				num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, this.error) + ((num << 6) + (num >> 2)));
				return num;
			}

			public override int GetHashCode()
			{
				// Delegates to the comparer overload with the F# generic equality comparer.
				return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
			}

			public bool Equals(VideoCallCommand.LocationSendFailedEvent obj, IEqualityComparer comp)
			{
				// Short-circuits: time is compared only when the errors are equal under comp.
				bool flag = LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, this.error, obj.error);
				return flag && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<DateTimeOffset>(comp, this.time, obj.time);
			}

			public bool Equals(object obj, IEqualityComparer comp)
			{
				// Returns false, not an exception, for null or other types.
				bool flag = obj is VideoCallCommand.LocationSendFailedEvent;
				bool result;
				if (flag)
				{
					result = this.Equals((VideoCallCommand.LocationSendFailedEvent)obj, comp);
				}
				else
				{
					result = false;
				}
				return result;
			}

			public bool Equals(VideoCallCommand.LocationSendFailedEvent obj)
			{
				// Error via its own Equals; time via DateTimeOffset equality, which compares
				// instants.
				bool flag = this.error.Equals(obj.error);
				return flag && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<DateTimeOffset>(this.time, obj.time);
			}

			public override bool Equals(object obj)
			{
				// Matching values go through the IEquatable overload, so boxed and unboxed
				// equality agree.
				bool flag = obj is VideoCallCommand.LocationSendFailedEvent;
				bool flag2 = flag;
				bool result;
				if (flag2)
				{
					result = ((IEquatable<VideoCallCommand.LocationSendFailedEvent>)this).Equals((VideoCallCommand.LocationSendFailedEvent)obj);
				}
				else
				{
					result = false;
				}
				return result;
			}
		}
}
