 namespace ZALMERA.Model;

/// <summary>
/// Only the first member is pinned to zero; the rest follow in declaration order.
/// </summary>
public enum ErrorCategory
{
    cat1 = 0,
    cat2,
    cat3
}
