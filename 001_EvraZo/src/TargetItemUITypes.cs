/// <summary>
/// Display states for target items; the enum is byte-backed, with None as the default zero.
/// </summary>
public enum TargetItemUITypes : byte
{
    None,
    CompletedTarget,
    CurrentTarget,
    NextTarget,
    LastTarget,
    SingleTarget,
}
