// Stands in for the fighting engine (the game's fork of a fighting-game engine, namespace Custom.UFE):
// its main component, which the arena adds to the camera. On Start it takes the config the arena gave
// it, makes the round's "(Game)" object and both fighters from the characters the fight's asset makers
// put in the config, and hands them to the game as the engine does: LevelController.IsDoneUfeInit, then
// each fighter's MyInitializationDone. Rendering, animation and physics are not run.
using UnityEngine;

namespace Custom.UFE
{
    public class UFE : MonoBehaviour
    {
        /// <summary>The config of the running fight.</summary>
        public static GlobalInfo config;

        /// <summary>The config this engine runs, set by the arena before Start.</summary>
        public GlobalInfo UFE_Config;

        void Start()
        {
            config = UFE_Config;
            GameObject l_game = new GameObject("(Game)");
            l_game.AddComponent<CameraScript>();

            LevelController l_level = GameObject.Find("(Level Controller)").GetComponent<LevelController>();
            ControlsScript l_p1 = ControlsScript.Spawn(l_level.P1Controller, config.player1Character, config.roundOptions.p1XPosition, -1, "RalletecInputControllerPlayer1");
            ControlsScript l_p2 = ControlsScript.Spawn(l_level.P2Controller, config.player2Character, config.roundOptions.p2XPosition, 1, "RalletecInputControllerPlayer2");
            l_p1.opControlsScript = l_p2;
            l_p2.opControlsScript = l_p1;
            // The opponent waits, hidden, until player 1's intro is over.
            l_p2.enabled = false;
            l_p2.character.SetActive(false);

            l_level.IsDoneUfeInit();
            l_p1.MyCharacterController.MyInitializationDone();
            l_p2.MyCharacterController.MyInitializationDone();
        }

        void OnDestroy()
        {
            if (config == UFE_Config)
            {
                config = null;
            }
        }
    }
}
