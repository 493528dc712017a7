/*
 * Unity entry point that builds a LocalPveGameTestContext in Awake and launches it in Start, once
 * it exists.
 */
using UnityEngine;

namespace BravoNor.Game
{
    public class GameTestRoot : BaseGameRoot
    {
        public void Awake()
        {
            context = new LocalPveGameTestContext(this, false);
            context.Start();
        }

        public void Start()
        {
            context.Launch();
        }
    }
}
