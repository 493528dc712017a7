using System;
using System.Diagnostics;
using IxlaRia;
using UnityEngine;
using Xunit;

namespace BravoNor.Tests.IxlaRia
{
    // Shares the native SDK stand-in with NimbleBridgeTests, so it runs in the same collection.
    [Collection("NimbleSdk")]
    public class IxlaRiaIdentityTests
    {
        // Runs frames (the engine's loop pumps the SDK's callbacks) until the condition holds.
        static void RunFramesUntil(Func<bool> done)
        {
            Stopwatch clock = Stopwatch.StartNew();
            while (!done())
            {
                Assert.True(clock.ElapsedMilliseconds < 5000, "the identity flow never finished");
                PlayerLoop.RunFrame();
            }
        }

        [Fact]
        public void IdentityFlowSignsInAndKeepsThePersona()
        {
            GameObject root = new GameObject("IxlaRiaRoot");
            IxlaRiaInterface ixlaRia = root.AddComponent<IxlaRiaInterface>();
            PlayerLoop.RunFrame();

            IxlaRiaWrapper.Instance.StartIdentityFlow();
            RunFramesUntil(() => ixlaRia.IsNimbleInitializeInvoked());

            Assert.True(ixlaRia.IsPersonaAvailable());
            Assert.False(ixlaRia.HasPersonaNameBeenSet());
            RunFramesUntil(() => ixlaRia.GetPersonaName() != null);
            Assert.Equal(IxlaRiaWrapper.Instance.NimbleNexus.GetDisplayName(), ixlaRia.GetPersonaName());
            UnityEngine.Object.Destroy(root);
        }
    }
}
