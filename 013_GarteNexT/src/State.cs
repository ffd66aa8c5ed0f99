/*
 * Reduces one employee-access event into a new State: added and removed events insert or drop an
 * item in the F# set held in aop, while updated events fold a list of access events into the
 * access state aoq. Each branch builds a fresh State and carries the untouched field over from the
 * old one.
 */
#pragma warning disable 1591
using System . Collections . Generic ;
using System . Linq ;
using System . Threading . Tasks ;
using Microsoft . FSharp . Core ;
namespace GarteNex . T . EmployeeAccess {
	public static class State {
		public static State < a > reducer < a > ( State < a > state , Event < a > @event ) {
			var Event1 = @event ;
			switch ( Event1 ) {
				case Event < a >. AccessRemoved removed :
					var item = removed . Item ;
					// Removing an item not in the set yields an equal set, so a repeated removal
					// is harmless.
					return new State < a >( Microsoft . FSharp . Collections . SetModule . Remove < a >( item . aot , state . aop )
					, state . aoq ) ;
				case Event < a >. AccessUpdated updated :
					var item1 = updated . Item ;
					// Applies the events in item1.aov in list order, starting from state.aoq; an
					// empty list returns aoq unchanged.
					return new State < a >( state . aop , Microsoft . FSharp . Collections . ListModule . Fold < GarteNex . T . Access . Event , GarteNex . T . Access . State >( AccessReducer . Instance , state . aoq , item1 . aov ) ) ;
				default :
					// This branch treats every other event as AccessAdded; adding an item already
					// present leaves the set unchanged.
					AccessAddedEvent < a > item2 = ( @event as Event < a >. AccessAdded ) . Item ;
					return new State < a >( Microsoft . FSharp . Collections . SetModule . Add < a >( item2 . aor , state . aop ) , state . aoq ) ;
			}
		}
		/// <summary>
		/// Adapts Access.StateModule.reducer into a two-argument F# function so ListModule.Fold can
		/// call it; it holds no state, so the single Instance is reused.
		/// </summary>
		internal sealed class AccessReducer : OptimizedClosures . FSharpFunc < GarteNex . T . Access . State , GarteNex . T . Access . Event , GarteNex . T . Access . State > {
			internal static readonly AccessReducer Instance = new AccessReducer ( ) ;
			internal AccessReducer ( ) {
			}
			public override GarteNex . T . Access . State Invoke ( GarteNex . T . Access . State state , GarteNex . T . Access . Event @event ) {
				return GarteNex . T . Access . StateModule . reducer ( state , @event ) ;
			}
		}
	}
}
#pragma warning restore 1591
