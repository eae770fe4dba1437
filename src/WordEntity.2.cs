/*
 * State machine for a WordEntity: Initialize runs the base setup and then registers
 * WordSelectState, which adds nothing to WState.
 */
using Draco.WFramework;
using FenvaNix;

public class WordMachine : WEntityMachine
{
    public WordMachine(WordEntity word):base(word)
    {
        
    }

    public override void Initialize()
    {
        base.Initialize();
        
        RegistState(new WordSelectState(this));
    }
}

public class WordSelectState : WState
{
    public WordSelectState(WordMachine machine) : base(machine)
    {
    }
}
