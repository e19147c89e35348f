/*
 * One target of a level's table: the coin the player must make.
 */
using System;

[Serializable]
public class Target
{
    public int TargetCoinIndex;
}
