/*
 * A parameterless Strange signal.
 */
using strange.extensions.signal.impl;
using UnityEngine;

namespace BravoNor.Identity
{
    public class IdentityChangedSignal : Signal { }

}
