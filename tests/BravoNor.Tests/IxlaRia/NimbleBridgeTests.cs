using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Threading;
using Xunit;

namespace BravoNor.Tests.IxlaRia
{
    // The native SDK stand-in keeps one state per process, so everything that drives it stays in
    // this one (serial) test class.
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
        public void SignInGivesAnAnonymousPersonaOnceTheSdkReportsReady()
        {
            NimbleBridge_NexusService nexus = NimbleBridge_NexusService.GetComponent();
            var statuses = new List<NimbleBridge_NexusService.StatusInfo.Status>();
            nexus.AddStatusUpdateListener(info => statuses.Add(info.status));

            NimbleBridge_Error error = nexus.Initialize("test-anonymous-secret", resolver => { });

            Assert.True(error.IsNull());
            Assert.Empty(statuses);
            PumpUntil(() => statuses.Contains(NimbleBridge_NexusService.StatusInfo.Status.READY));
            Assert.False(string.IsNullOrEmpty(nexus.GetPersona().personaId));
            Assert.False(string.IsNullOrEmpty(nexus.GetAccessToken()));
            Assert.Contains("AUTHENTICATOR_ANONYMOUS", nexus.GetLoggedInAuthenticators());

            NimbleBridge_Error missingSecret = nexus.Initialize("", resolver => { });
            Assert.Equal((int)NimbleBridge_NexusError.Code.INVALID_ARGUMENT, missingSecret.GetCode());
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
