/*
 * State machine for a PanEntity: Initialize runs the base setup and then registers
 * PanSelectedState, which adds nothing to WState.
 */
using Draco.WFramework;
using FenvaNix;

public class PanMachine : WEntityMachine
{
    public PanMachine(PanEntity pan) : base(pan)
    {
    }

    public override void Initialize()
    {
        base.Initialize();

        RegistState(new PanSelectedState(this));
    }
}

public class PanSelectedState : WState
{
    public PanSelectedState(PanMachine machine) : base(machine)
    {
    }
}
