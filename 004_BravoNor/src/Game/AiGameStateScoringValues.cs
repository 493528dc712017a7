namespace BravoNor.Core.AI
{
    /// <summary>
    /// The weights the AI scores a game state with: what sun, attack, health and hero life are
    /// worth, what a fighter on the board or a card in hand adds, how lanes and team-up places
    /// weigh, and how good an opening hand must be to keep it.
    /// </summary>
    public interface AiGameStateScoringValues
    {
        float GetCardSunValue(int sunCount);

        float GetFighterAttackValue(int attack);

        float GetFighterHealthValue(int health);

        float GetHeroLifeValue(int lifeLeft);

        float GetOpponentCardInHandValue();

        float GetFighterValueAdd(int guid);

        float GetFighterValueMult(int guid);

        float GetHandValueAdd(int guid);

        float GetHandValueMult(int guid);

        float GetGrassLaneMultiplier();

        float GetGrassLaneIndexPenalty();

        float GetHighgroundLaneMultiplier();

        float GetHighgroundLaneIndexPenalty();

        float GetWaterLaneMultiplier();

        float GetWaterLaneIndexPenalty();

        float GetAttackBonusForTeamupPosition(int orderInLane);

        float GetHealthBonusForTeamupPosition(int orderInLane);

        float GetMulliganThresholdForKeepingHand();

        float FindMulliganValueForTag(string tag);

        bool HasMulliganValueForTag(string tag);

        int GetDummyGravestoneAttackHealthStat();
    }
}
