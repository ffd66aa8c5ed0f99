using System;

namespace GarteNex.Platform.Serialization;

/// <summary>
/// Информация для корреляции сообщений в распределённых системах.
/// Отслеживает связь сообщений для трейсинга и отладки.
/// </summary>
/// <param name="CorrelationId">Уникальный идентификатор корреляции для связи связанных сообщений</param>
/// <param name="CausationId">Идентификатор причины или вызвавшего сообщения (может быть null для корневых сообщений)</param>
public readonly record struct CorrelationInfo(Guid CorrelationId, Guid? CausationId);
