namespace Pairs {

/// <summary>
/// Immutable pair of two strings; both are set only by the constructor and may be null.
/// </summary>
internal class StringPair {

private string first;
private string second;

internal string GetFirst() => first;
internal string GetSecond() => second;
internal StringPair(string first, string second) {
this.first = first;
this.second = second;
}
}
}
