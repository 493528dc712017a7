/*
 * Abstract base letting callers apply a CardColor without knowing how a subclass displays it.
 */
using BravoNor.Engine.Components;
using UnityEngine;

namespace BravoNor.CardInspection
{
    public abstract class CardInspectionColorView : MonoBehaviour
    {
        public abstract void SetCardColor (CardColor cardColor);
    }
}
