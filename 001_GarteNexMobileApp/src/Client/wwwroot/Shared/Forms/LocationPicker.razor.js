// No map library is served, so the map element holds the centre as two number fields; editing
// either one reports the new centre to the component.
export function createMap(element, dotNetObjectReference) {
    const latitude = coordinateInput(element, 'Latitude');
    const longitude = coordinateInput(element, 'Longitude');
    const centerChanged = () => {
        // An emptied field is not a centre.
        if (!Number.isNaN(latitude.valueAsNumber) && !Number.isNaN(longitude.valueAsNumber)) {
            dotNetObjectReference.invokeMethodAsync('JsCenterChanged', latitude.valueAsNumber, longitude.valueAsNumber);
        }
    };
    latitude.addEventListener('change', centerChanged);
    longitude.addEventListener('change', centerChanged);
    return { latitude, longitude };
}

export function change(map, latitude, longitude) {
    map.latitude.value = latitude;
    map.longitude.value = longitude;
}

function coordinateInput(element, label) {
    const input = document.createElement('input');
    input.type = 'number';
    input.step = 'any';
    input.setAttribute('aria-label', label);
    element.appendChild(input);
    return input;
}
