/*
 * Exposes a read-only Guid as the object's unique identifier.
 */
using System;

public interface IUniqueIdentifier {

    Guid uniqueIdentifier { get; }
}
