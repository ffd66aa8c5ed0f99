/*
 * Immutable value bundling session and initiator keys with an episode Guid, compared by value.
 */
using System;
using GarteNex.Shared;

namespace GarteNex.Mobile.App.Shared.MainPage;

public readonly record struct ConnectionContext(
    MobileUserSession.Key Session,
    Initiator.Key Initiator,
    Guid Episode);
