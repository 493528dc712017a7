/*
 * Turns a call to AllDone into an AllDoneSignal dispatch for its mediator.
 */
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;

namespace BravoNor.GameOver
{
    public class EarnedAllSilverView : View
    {
	    public Signal AllDoneSignal = new Signal();
	    public void AllDone()
	    {
		    AllDoneSignal.Dispatch();
	    }
    }
}
