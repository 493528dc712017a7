/*
 * Scene component whose field sets how many lookups fail first.
 */
using UnityEngine;

namespace BravoNor.Identity
{
    public class UnityEditorIdentityProviderComponent : MonoBehaviour
    {
        public int FailuresBeforeSucceeding;
    }
}
