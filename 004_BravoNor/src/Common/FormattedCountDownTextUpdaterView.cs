/*
 * Data holder for a countdown label that its mediator fills in. The end time is nullable, and no
 * countdown is set up while it is null.
 */
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using System;
using BravoNor.Common;

namespace BravoNor.Common
{

    public class FormattedCountDownTextUpdaterView : View{

        public SettableText SettableText;
        public String FormatPatternKey;
        public DateTime? EndOfCountDown;
        public readonly Signal CountDownCompleteSignal = new Signal ();
        public readonly Signal EndOfCountDownChangedSignal = new Signal ();

    }
}
