/*
 * Maps each GameStates value to a GameState subclass and creates a new instance on request. The
 * map is built lazily on the first GetGameState call.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace EvraZo.GameStatesFactory
{
    public static class GameStateFactory
    {
        /// <summary>
        /// Stored as a byte, with values running 0 to 10.
        /// </summary>
        public enum GameStates : byte
        {
            MAIN_MENU = 0,
            PLAYING = 1,
            PAUSE = 2,
            SETTINGS = 3,
            LEVEL_COMPLETE = 4,
            LEVEL_FAIL = 5,
            FINAL_MOMENTUM = 6,
            TUTORIAL = 7,
            SCENE_INTRO = 8,
            SCENE_ENDING = 9,
            TABLE_CHANGING = 10,
        }

        static Dictionary<GameStates, System.Type> _gameStateDict;

        /// <summary>
        /// A non-null dictionary is treated as proof the map is built, so InitializeFactory runs
        /// only while it is null.
        /// </summary>
        static bool _isInitialized
        {
            get
            {
                return _gameStateDict != null;
            }
        }
        private static void InitializeFactory()
        {
           
                    //Run only one time. 
                    var gameStateDict = new Dictionary<GameStates, System.Type>();

                    // Collects every concrete subclass of GameState declared in the same assembly
                    // as GameState.
                    IEnumerable<Type> gameStateClasses = System.Reflection.Assembly.GetAssembly(typeof(GameState)).GetTypes().Where(myType => myType.IsClass && !myType.IsAbstract && myType.IsSubclassOf(typeof(GameState)));
               
                    foreach (var stateClass in gameStateClasses)
                    {
                        // Creates one throwaway instance of each class just to read its MyState.
                        // Every subclass therefore needs a public parameterless constructor.
                        GameState gameState = Activator.CreateInstance(stateClass) as GameState;

                        GameStates state = gameState.MyState;
                        Type stateType = gameState.GetType();

                        // Add throws an ArgumentException if two classes report the same MyState.
                        gameStateDict.Add(state, stateType);
                    }
                    // The map counts as built only once it is whole.
                    _gameStateDict = gameStateDict;
        }
        public static GameState GetGameState(GameStates state)
        {
            if (!_isInitialized)
                InitializeFactory();

                    // Returns a fresh instance on every call. A state value with no matching
                    // subclass throws a KeyNotFoundException.
                    return Activator.CreateInstance(_gameStateDict[state]) as GameState;
        }


    }
}
