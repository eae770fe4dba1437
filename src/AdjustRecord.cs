/*
 * A MagicSingleton subclass with no members beyond an empty constructor.
 */
using UnityEngine;

public class AdjustRecord : MagicSingleton<AdjustRecord>
{
    public AdjustRecord()
    {
    }
}
