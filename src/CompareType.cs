/// <summary>
/// Six comparison kinds: strict Less, Greater and Equal take values 0–2, and LessEqual,
/// GreaterEqual and NotEqual take values 3–5.
/// </summary>
public enum CompareType {

    Less,
    Greater,
    Equal,

    LessEqual,
    GreaterEqual,
    NotEqual,
}
