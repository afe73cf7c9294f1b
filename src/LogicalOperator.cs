/// <summary>
/// Three boolean combination operators, with And as the default zero value.
/// </summary>
public enum LogicalOperator {
    And,
    Or,
    Xor,
}
