using GarteNex.Platform.Domain;
using static GarteNex.Shared.MobileUserSession;
using GarteNex.T.MobileUserSession;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App.Shared.T.MobileUserSession;

/// <summary>
/// The versioned states of a mobile user session, by its key.
/// </summary>
public interface IVersionedUpdates : GarteNex.Platform.Mvu.IVersionedUpdates<Key, Int64Version, State<Unit, Token>>;
