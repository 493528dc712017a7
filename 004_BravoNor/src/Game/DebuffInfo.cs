/*
 * Records a debuff's deducted and attempted amounts and whether it was for a facedown card.
 */
namespace BravoNor.Game
{
    public struct DebuffInfo
    {
        public int AmountDeducted;

        public int AttemptedAmountDeducted;

        public bool IsForFacedownCard;
    }
}
