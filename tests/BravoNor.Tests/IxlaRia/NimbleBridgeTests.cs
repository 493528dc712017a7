using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Threading;
using Xunit;

namespace BravoNor.Tests.IxlaRia
{
    [Collection("NimbleSdk")]
    public class NimbleBridgeTests
    {
        [DllImport("NimbleCInterface")]
        static extern void NimbleStub_addCatalogItem(string sku, string title, float priceDecimal);

        // Runs the callbacks the SDK thread queued for the main thread until the condition holds.
        static void PumpUntil(Func<bool> done)
        {
            Stopwatch clock = Stopwatch.StartNew();
            while (!done())
            {
                Assert.True(clock.ElapsedMilliseconds < 5000, "the SDK never answered");
                NimbleBridge_CallbackHelper.Get().Update();
                Thread.Sleep(2);
            }
        }

        [Fact]
        public void SignInAnswersThePersonaThroughTheSdkCallback()
        {
            NimbleBridge_NexusService nexus = NimbleBridge_NexusService.GetComponent();
            Assert.True(nexus.Initialize("test-anonymous-secret", resolver => { }).IsNull());

            NimbleBridge_NexusPersona? answered = null;
            nexus.RequestPersona((persona, error) => { Assert.True(error.IsNull()); answered = persona; });

            PumpUntil(() => answered.HasValue);
            Assert.False(string.IsNullOrEmpty(answered.Value.personaId));
            Assert.Equal(nexus.GetPersona().personaId, answered.Value.personaId);
            Assert.Equal(NimbleBridge_NexusService.StatusInfo.Status.READY, nexus.GetStatusInfo().status);
            Assert.False(string.IsNullOrEmpty(nexus.GetAccessToken()));
            Assert.Equal((int)NimbleBridge_NexusError.Code.INVALID_ARGUMENT, nexus.Initialize("", resolver => { }).GetCode());
        }

        [Fact]
        public void PurchaseAnswersUnpaidWithoutReceiptUntilFinalized()
        {
            NimbleStub_addCatalogItem("test.gems.small", "Small gems", 0.99f);
            NimbleBridge_MTX mtx = NimbleBridge_MTX.GetComponent();
            NimbleBridge_MTXTransaction receipt = null;
            NimbleBridge_MTXTransaction purchase = null;

            NimbleBridge_Error started = mtx.PurchaseItem("test.gems.small", t => receipt = t, t => purchase = t);

            Assert.True(started.IsNull());
            PumpUntil(() => purchase != null);
            Assert.Null(receipt);
            Assert.Equal(20000, purchase.GetError().GetCode());
            Assert.Contains(mtx.GetRecoveredTransactions(), t => t.GetTransactionId() == purchase.GetTransactionId());

            NimbleBridge_MTXTransaction finalized = null;
            mtx.FinalizeTransaction(purchase.GetTransactionId(), t => finalized = t);
            PumpUntil(() => finalized != null);
            Assert.Equal(NimbleBridge_MTXTransaction.State.COMPLETE, finalized.GetTransactionState());
            Assert.DoesNotContain(mtx.GetRecoveredTransactions(), t => t.GetTransactionId() == purchase.GetTransactionId());
            Assert.Equal(20004, mtx.PurchaseItem("not.in.catalog", t => { }, t => { }).GetCode());
        }
    }
}
