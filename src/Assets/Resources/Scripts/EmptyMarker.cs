/// <summary>
/// An empty internal class with no fields, methods or behaviour of its own.
/// </summary>
internal class EmptyMarker {
}
