/*
 * The target system a level's table is attached to; TargetController only holds a reference to it.
 */
public class TargetSystem
{
}
