/*
 * The followed player of the rotating camera preset: while a debug model is tried on, the camera
 * stays put.
 */
using UnityEngine;

namespace KnifeSlice.BaseSystems.PlayerSystem
{
    public class Player : MonoBehaviour
    {
        public bool tryingOnDebugModel;
    }
}
