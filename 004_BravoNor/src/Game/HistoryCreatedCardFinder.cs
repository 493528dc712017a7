/*
 * Collects card entity ids from history records so the cards they refer to can be loaded. One pass
 * keeps ids from draw, create-in-lane and superpower-pool draw records; a separate pass keeps only
 * ids from transform-into-card-from-subset records. Ids come out in record order, duplicates are
 * kept, and an empty record list gives an empty list.
 */
using System.Collections.Generic;
using BravoNor.Engine;
using BravoNor.Engine.Records;

namespace BravoNor.Game
{
    public class HistoryCreatedCardFinder
    {
        public HistoryCreatedCardFinder() {}

        public virtual List<int> FindCardsToLoad<T>(List<T> records) where T : Record
        {
            List<int> cardsToLoad = new List<int>(); 
            foreach (T record in records)
            {
                ExtractCreatedCardFromRecord(record, cardsToLoad);
            }

            return cardsToLoad;
        }
        
        public virtual List<int> FindCardsToLoadForReplace<T>(List<T> records) where T : Record
        {
            List<int> cardsToLoad = new List<int>(); 
            foreach (T record in records)
            {
                ExtractLoadedCardFromRecord(record, cardsToLoad);
            }

            return cardsToLoad;
        }

        /// <summary>
        /// Each record type is tested separately with an as cast; a record matching none of them
        /// adds nothing.
        /// </summary>
        private void ExtractCreatedCardFromRecord(Record record, List<int> listOfCardsToLoad)
        {
            DrawCardRecord drawCardRecord = record as DrawCardRecord;
            if (drawCardRecord != null)
            {
                listOfCardsToLoad.Add(drawCardRecord.CardId);
            }
             
            CreateCardInLaneRecord createCardInLaneRecord = record as CreateCardInLaneRecord;
            if (createCardInLaneRecord != null)
            {
                listOfCardsToLoad.Add(createCardInLaneRecord.CardId);
            }

            DrawCardFromSuperpowerPoolRecord drawCardFromPlantSuperpowerPoolRecord = record as DrawCardFromSuperpowerPoolRecord;
            if (drawCardFromPlantSuperpowerPoolRecord != null)
            {
                listOfCardsToLoad.Add(drawCardFromPlantSuperpowerPoolRecord.CardId);
            }
        }

        /// <summary>
        /// Only TransformIntoCardFromSubsetRecord contributes here; draws and creations are ignored
        /// by the replace pass.
        /// </summary>
        private void ExtractLoadedCardFromRecord(Record record, List<int> listOfCardsToLoad)
        {
            TransformIntoCardFromSubsetRecord transformIntoCardFromSubsetRecord = record as TransformIntoCardFromSubsetRecord;
            if (transformIntoCardFromSubsetRecord != null)
            {
                listOfCardsToLoad.Add(transformIntoCardFromSubsetRecord.CardId);
            }
        }
    }
}
