/*
 * An immutable value that holds a LocationAcquisitionError and the DateTimeOffset it belongs to.
 * The constructor sets both fields once. Equality, hashing and ordering then work field by field,
 * error before time, so two instances match only when both fields match. Members that take an
 * IEqualityComparer or IComparer pass that comparer to each field; the other members use the F#
 * generic comparer or equality.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App.Shared.MainPage.VideoCallCommand
{
/// <summary>
/// This is an F# record struct, so default(LocationAcquisitionFailedEvent) can exist without the
/// constructor. That value holds the error type's default and DateTimeOffset.MinValue as its time.
/// </summary>
[Serializable]
		[Struct]
		[CompilationMapping(SourceConstructFlags.RecordType)]
		public readonly struct LocationAcquisitionFailedEvent : IEquatable<LocationAcquisitionFailedEvent>, IStructuralEquatable, IComparable<LocationAcquisitionFailedEvent>, IComparable, IStructuralComparable
		{
			/// <summary>
			/// Backing storage for Error; the debugger hides it and shows the property instead.
			/// </summary>
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal readonly LocationAcquisitionError error;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal readonly DateTimeOffset time;

			[CompilationMapping(SourceConstructFlags.Field, 0)]
			public LocationAcquisitionError Error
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
			/// Keeps this type's fields and properties when trimming removes unreferenced members.
			/// Code that reaches them by reflection, such as the %+A printer in ToString, still
			/// finds them.
			/// </summary>
			[DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(VideoCallCommand.LocationAcquisitionFailedEvent))]
			public LocationAcquisitionFailedEvent(LocationAcquisitionError error, DateTimeOffset time)
			{
				// Both values are stored as given with no checks, so any error and any time with
				// any offset is accepted.
				this.error = error;
				this.time = time;
			}

			public override string ToString()
			{
				// Builds text with F#'s structured %+A format, which lists the record's fields.
				return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<VideoCallCommand.LocationAcquisitionFailedEvent, string>>(new PrintfFormat<FSharpFunc<VideoCallCommand.LocationAcquisitionFailedEvent, string>, Unit, string, string, VideoCallCommand.LocationAcquisitionFailedEvent>("%+A")).Invoke(this);
			}

			/// <summary>
			/// Orders by error first and looks at time only when the errors tie. For example, two
			/// events with the same error sort earlier time first. DateTimeOffset compares
			/// instants, so 12:00+02:00 and 10:00+00:00 tie.
			/// </summary>
			public int CompareTo(VideoCallCommand.LocationAcquisitionFailedEvent obj)
			{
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
						// Reached only on an error tie, so the time comparison decides the sign of
						// the result.
						result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<DateTimeOffset>(LanguagePrimitives.GenericComparer, this.time, obj.time);
					}
				}
				return result;
			}

			public int CompareTo(object obj)
			{
				// Unboxes obj, so null throws NullReferenceException and any other type throws
				// InvalidCastException instead of returning a value.
				return this.CompareTo((VideoCallCommand.LocationAcquisitionFailedEvent)obj);
			}

			public int CompareTo(object obj, IComparer comp)
			{
				VideoCallCommand.LocationAcquisitionFailedEvent locationAcquisitionFailedEvent = (VideoCallCommand.LocationAcquisitionFailedEvent)obj;
				// Same error-then-time order as the typed CompareTo, but every field comparison
				// goes through the supplied comparer.
				int num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, this.error, locationAcquisitionFailedEvent.error);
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
						result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<DateTimeOffset>(comp, this.time, locationAcquisitionFailedEvent.time);
					}
				}
				return result;
			}

			/// <summary>
			/// Folds the fields into one hash, time first, then error. Each step adds the field
			/// hash and the shifted previous value to a fixed constant. Starting from 0, the shift
			/// terms vanish, so the first step gives the constant plus the time hash. The second
			/// step mixes that result with the error hash. Both fields also take part in Equals, so
			/// equal instances hash alike.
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

			public bool Equals(VideoCallCommand.LocationAcquisitionFailedEvent obj, IEqualityComparer comp)
			{
				// Error is checked first, and the && skips the time check when the errors already
				// differ.
				bool flag = LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, this.error, obj.error);
				return flag && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<DateTimeOffset>(comp, this.time, obj.time);
			}

			public bool Equals(object obj, IEqualityComparer comp)
			{
				// Anything that is not this struct, null included, is unequal rather than an
				// error.
				bool flag = obj is VideoCallCommand.LocationAcquisitionFailedEvent;
				bool result;
				if (flag)
				{
					result = this.Equals((VideoCallCommand.LocationAcquisitionFailedEvent)obj, comp);
				}
				else
				{
					result = false;
				}
				return result;
			}

			public bool Equals(VideoCallCommand.LocationAcquisitionFailedEvent obj)
			{
				// Used by IEquatable callers such as Dictionary keys. Time uses DateTimeOffset
				// equality, which matches the same instant whatever the offset.
				bool flag = this.error.Equals(obj.error);
				return flag && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<DateTimeOffset>(this.time, obj.time);
			}

			public override bool Equals(object obj)
			{
				// The boxed path routes matching values through the IEquatable overload, so both
				// equality paths give the same answer.
				bool flag = obj is VideoCallCommand.LocationAcquisitionFailedEvent;
				bool flag2 = flag;
				bool result;
				if (flag2)
				{
					result = ((IEquatable<VideoCallCommand.LocationAcquisitionFailedEvent>)this).Equals((VideoCallCommand.LocationAcquisitionFailedEvent)obj);
				}
				else
				{
					result = false;
				}
				return result;
			}
		}
}
