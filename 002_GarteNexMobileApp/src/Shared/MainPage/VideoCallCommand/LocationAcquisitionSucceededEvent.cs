/*
 * An immutable value that pairs an AcquiredGeolocation with a DateTimeOffset. Location always
 * comes first and time second in ordering, equality and the hash. For the location, the struct
 * calls AcquiredGeolocation's own structural CompareTo, Equals and GetHashCode and passes down the
 * comparer it was given. How two locations are judged equal or ordered therefore depends on that
 * type.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Core;
using GarteNex.Shared;

namespace GarteNex.Mobile.App.Shared.MainPage.VideoCallCommand
{
/// <summary>
/// As an F# record struct, its default value skips the constructor; that value holds the location
/// type's default and DateTimeOffset.MinValue as time.
/// </summary>
[Serializable]
		[Struct]
		[CompilationMapping(SourceConstructFlags.RecordType)]
		public readonly struct LocationAcquisitionSucceededEvent : IEquatable<VideoCallCommand.LocationAcquisitionSucceededEvent>, IStructuralEquatable, IComparable<VideoCallCommand.LocationAcquisitionSucceededEvent>, IComparable, IStructuralComparable
		{
			/// <summary>
			/// Hidden backing field for Location.
			/// </summary>
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal readonly AcquiredGeolocation location;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal readonly DateTimeOffset time;

			[CompilationMapping(SourceConstructFlags.Field, 0)]
			public AcquiredGeolocation Location
			{
				[DebuggerNonUserCode]
				get
				{
					return this.location;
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
			/// The DynamicDependency keeps fields and properties through trimming, so
			/// reflection-based printing in ToString can still read them.
			/// </summary>
			[DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(VideoCallCommand.LocationAcquisitionSucceededEvent))]
			public LocationAcquisitionSucceededEvent(AcquiredGeolocation location, DateTimeOffset time)
			{
				// Stored without checks; the struct does not validate the location or the time.
				this.location = location;
				this.time = time;
			}

			public override string ToString()
			{
				// Formats every field with F#'s %+A structured printer.
				return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<VideoCallCommand.LocationAcquisitionSucceededEvent, string>>(new PrintfFormat<FSharpFunc<VideoCallCommand.LocationAcquisitionSucceededEvent, string>, Unit, string, string, VideoCallCommand.LocationAcquisitionSucceededEvent>("%+A")).Invoke(this);
			}

			public int CompareTo(VideoCallCommand.LocationAcquisitionSucceededEvent obj)
			{
				// Location order comes from AcquiredGeolocation's IStructuralComparable CompareTo,
				// given the F# generic comparer. Time breaks ties only when that returns 0.
				int num = this.location.CompareTo((object)obj.location, LanguagePrimitives.GenericComparer);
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
						// Tie on location: the order of the two instants decides, whatever their
						// offsets.
						result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<DateTimeOffset>(LanguagePrimitives.GenericComparer, this.time, obj.time);
					}
				}
				return result;
			}

			public int CompareTo(object obj)
			{
				// Casting obj to this struct throws for null or for another type; it never returns
				// a sentinel.
				return this.CompareTo((VideoCallCommand.LocationAcquisitionSucceededEvent)obj);
			}

			public int CompareTo(object obj, IComparer comp)
			{
				VideoCallCommand.LocationAcquisitionSucceededEvent locationAcquisitionSucceededEvent = (VideoCallCommand.LocationAcquisitionSucceededEvent)obj;
				// The caller's comparer reaches both the location and the time comparison.
				int num = this.location.CompareTo((object)locationAcquisitionSucceededEvent.location, comp);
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
						result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<DateTimeOffset>(comp, this.time, locationAcquisitionSucceededEvent.time);
					}
				}
				return result;
			}

			/// <summary>
			/// Time is hashed first, then location through its own GetHashCode(comp). From an
			/// initial 0, step one gives the constant plus the time hash. Step two adds the
			/// location hash and the shifted step-one value. Changing this order changes every
			/// resulting hash.
			/// </summary>
			public int GetHashCode(IEqualityComparer comp)
			{
				int num = 0;
				num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<DateTimeOffset>(comp, this.time) + ((num << 6) + (num >> 2)));
				num = -1640531527 + (this.location.GetHashCode(comp) + ((num << 6) + (num >> 2)));
				return num;
			}

			public override int GetHashCode()
			{
				// Uses the F# generic equality comparer as the default.
				return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
			}

			public bool Equals(VideoCallCommand.LocationAcquisitionSucceededEvent obj, IEqualityComparer comp)
			{
				// Location equality uses AcquiredGeolocation's comparer-aware Equals. Time is
				// compared only if the locations matched.
				bool flag = this.location.Equals((object)obj.location, comp);
				return flag && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<DateTimeOffset>(comp, this.time, obj.time);
			}

			public bool Equals(object obj, IEqualityComparer comp)
			{
				// Non-matching types and null give false.
				bool flag = obj is VideoCallCommand.LocationAcquisitionSucceededEvent;
				bool result;
				if (flag)
				{
					result = this.Equals((VideoCallCommand.LocationAcquisitionSucceededEvent)obj, comp);
				}
				else
				{
					result = false;
				}
				return result;
			}

			public bool Equals(VideoCallCommand.LocationAcquisitionSucceededEvent obj)
			{
				// Location goes through its own Equals. Time equality treats the same instant with
				// different offsets as equal.
				bool flag = this.location.Equals(obj.location);
				return flag && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<DateTimeOffset>(this.time, obj.time);
			}

			public override bool Equals(object obj)
			{
				// Unboxes a matching value and defers to the IEquatable overload, keeping the two
				// Equals paths consistent.
				bool flag = obj is VideoCallCommand.LocationAcquisitionSucceededEvent;
				bool flag2 = flag;
				bool result;
				if (flag2)
				{
					result = ((IEquatable<VideoCallCommand.LocationAcquisitionSucceededEvent>)this).Equals((VideoCallCommand.LocationAcquisitionSucceededEvent)obj);
				}
				else
				{
					result = false;
				}
				return result;
			}
		}
}
