/*
 * Three click-driven debug nodes. One dispatches IdentityChangedSignal without changing anything
 * itself, one throws a bare NullReferenceException and one throws DebugCheatFakeException with a
 * fixed message. Neither exception is caught in HandleClicked, so each propagates to whatever
 * invoked the click.
 */
using System;

namespace BravoNor.Utilities
{
    internal class TriggerReloadOfContextNode : ActionableEntryNode
    {
        public TriggerReloadOfContextNode(BravoNor.Identity.IdentityChangedSignal identityChangedSignal)
        {
            IdentityChangedSignal = identityChangedSignal;
        }

        public override void HandleClicked()
        {
            IdentityChangedSignal.Dispatch();
        }

        readonly Identity.IdentityChangedSignal IdentityChangedSignal;
    }

    public class ThrowNullReferenceExceptionDebugEntryNode : ActionableEntryNode
    {
        public ThrowNullReferenceExceptionDebugEntryNode()
            : base()
        {

        }

        public override void HandleClicked()
        {
            throw new NullReferenceException();
        }

    }

    public class ThrowCustomExceptionDebugEntryNode : ActionableEntryNode
    {
        public ThrowCustomExceptionDebugEntryNode()
            : base()
        {

        }

        public override void HandleClicked()
        {
            throw new DebugCheatFakeException("This is a fake exception for debugging.");
        }

    }

}
