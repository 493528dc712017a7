/*
 * Supplies the layout numbers for placing cards in a hand. These cover scales and spacings for
 * single-row, multi-row and small multi-row layouts, row heights, offsets and screen-edge values.
 * Every member is a getter with no arguments, so callers read fixed settings and do the
 * positioning math themselves.
 */
using UnityEngine;

namespace BravoNor.Game
{
    public interface HandViewPositioningInfoProvider
    {
        float GetCardMidpointOffset();

        int GetMaxCardsBeforeSmallerScale();

        int GetMaxCardsInSingleRow();

        float GetMultiRowCardHeight();

        Vector3 GetMultiRowDistanceBetweenCards();

        Vector3 GetMultiRowScale();

        float GetMultiRowYOffset();

        Vector3 GetPosition();

        float GetScreenEdgeOffsetX();

        float GetScreenEdgeThreshold();

        Vector3 GetSelectedCardOffset();

        Vector3 GetSingleRowDistanceBetweenCards();

        Vector3 GetSingleRowScale();

        Vector3 GetSmallMultiRowDistanceBetweenCards();

        Vector3 GetSmallMultiRowScale();

        float GetSmallRowHeight();

        float GetRowHeight();

        float GetSingleRowCardHeight();
    }
}
