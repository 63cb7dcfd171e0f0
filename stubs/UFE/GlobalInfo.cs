// Stands in for the fighting engine: its config asset (global_config/UFE_Config), with the stages, the
// round's start positions and the two characters of the fight.
using UnityEngine;

namespace Custom.UFE
{
    public class GlobalInfo : ScriptableObject
    {
        public StageOptions[] stages;
        public StageOptions selectedStage;
        public RoundOptions roundOptions;
        /// <summary>The fight's characters, put here by the game's asset makers.</summary>
        public CharacterInfo player1Character;
        public CharacterInfo player2Character;
    }
}
