/*
 * Inspector holder for one player's sun, life and hand view components.
 */
using UnityEngine;

namespace BravoNor.Game
{
    public class PlayerViewElements : MonoBehaviour
    {
        public SunCountViewComponent SunView;
        public LifeViewComponent LifeViewComponent;
        public HandViewComponent HandView;
    }
}
