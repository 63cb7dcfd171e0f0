// Stands in for the fighting engine: a character asset (01_Zombies/<class>/<zombie>/..._asset), its life
// points and walking physics; the game's asset maker copies it for the fight and adds the model and the
// moves the zombie has not unlocked yet.
using System.Collections.Generic;
using UnityEngine;

namespace Custom.UFE
{
    public class CharacterInfo : ScriptableObject
    {
        public string characterName;
        public float lifePoints = 100f;
        public float currentLifePoints;
        public PhysicsData physics = new PhysicsData();
        public GameObject characterPrefab;
        /// <summary>Whether the character holds a weapon, so that it plays the armed moves.</summary>
        public bool weaponMoves;
        public List<eAnimationMovesState> lockedMoves = new List<eAnimationMovesState>();
        /// <summary>The opponent whose cinematic reactions this character plays.</summary>
        public string opponentOverrideName;
    }
}
