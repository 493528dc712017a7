/*
 * A player's PvP rank, stars and streak bonus; rank starts at 1 and the other two at 0.
 */
namespace BravoNor.Engine.Dtos
{
    public class PvpData
    {
        public int rank = 1;
        public int stars;
        public int streakBonus;
        
        public int Stars
        {
            get => stars;
            set => stars = value;
        }
        public int Rank
        {
            get => rank;
            set => rank = value;
        }
        /// <summary>
        /// Exposes the streakBonus field under another name; reads and writes go to the same value.
        /// </summary>
        public int StreakStars
        {
            get => streakBonus;
            set => streakBonus = value;
        }

        public override string ToString()
        {
            return $"Stars:{stars}, Rank:{rank}, StreakStars:{streakBonus}";
        }

        /// <summary>
        /// Copies all three values into a fresh object.
        /// </summary>
        public PvpData Clone()
        {
            return new PvpData
            {
                rank = rank,
                stars = stars,
                streakBonus = streakBonus,
            };
        }
    }
}
