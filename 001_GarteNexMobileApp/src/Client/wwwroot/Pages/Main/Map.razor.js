// No map library is served, so the map element shows the current location as plain text.
export function createMap(element) {
    return { element };
}

export function setCurrentLocation(map, latitude, longitude, accuracy) {
    map.element.textContent = accuracy == null
        ? `${latitude}, ${longitude}`
        : `${latitude}, ${longitude} (±${accuracy} m)`;
}
