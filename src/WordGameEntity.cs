/*
 * Every subclass registers with the entity pool taken from WEntry.
 */
using UnityEngine;

public abstract class WordGameEntity : WEntity
{
    public WordGameEntity() : base(WEntry.instance.GetLogic<WEntityPool>())
    {
        
    }
}
