/// <summary>
/// Byte-backed test groups: a control group, variants A to C, and NONE.
/// </summary>
public enum ABTestTypes : byte
{
    CONTROL = 0,
    A = 1,
    B = 2,
    C = 3,
    NONE = 4,
}
