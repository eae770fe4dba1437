/*
 * Game-level state machine. GameState binds states to GameMachine, and Initialize registers
 * GamingState, the state GameEntry names as the one to enter after the play scene loads.
 */
using UnityEngine;
using Draco.WFramework;

namespace FenvaNix
{
    public class GameState : WGameState
    {
        public GameState(GameMachine machine) : base(machine)
        {
        }
    }
    public class GameMachine : WGameMachine
    {
        public GameMachine()
        {
        }

        public override void Initialize()
        {
            base.Initialize();
            RegistState(new GamingState(this));
        }
    }


    public class GamingState : GameState
    {
        public GamingState(GameMachine machine) : base(machine)
        {
        }
    }
}
