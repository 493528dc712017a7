/*
 * Asset that holds the card frame icon sprites as serialized fields: attack, health and eight
 * ability icons.
 */
using UnityEngine;

namespace BravoNor.Game
{
    public class CardFrameIconSprites : ScriptableObject
    {
        public Sprite BasicAttackSprite;
        public Sprite BasicHealthSprite;
        public Sprite ArmorSprite;
        public Sprite DeadlySprite;
        public Sprite FrenzySprite;
        public Sprite MultiSprite;
        public Sprite StrikethroughSprite;
        public Sprite TruestrikeSprite;
        public Sprite UnhurtableSprite;
        public Sprite AmbushSprite;
    }
}
