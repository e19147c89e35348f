public enum SpawnDecoratorType : byte
{
    ScaleUpAndDown,
    TransitionFromPoint,
}
