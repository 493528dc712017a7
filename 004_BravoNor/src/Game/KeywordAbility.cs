/*
 * Lists the card keyword abilities. None comes first, so it holds value zero and is the enum's
 * default.
 */
namespace BravoNor.Game
{
    public enum KeywordAbility
    {
        None,
        Truestrike,
        Overshoot,
        Strikethrough,
        Gravestone,
        Aquatic,
        Deadly,
        Ambush,
        Frenzy,
        Teamup,
        Armored,
        Afterlife,
        SplashDamage,
        Shielded,
        HalfRoundDown,
        Freeze,
        Bounce,
        Overpower
    }
}
