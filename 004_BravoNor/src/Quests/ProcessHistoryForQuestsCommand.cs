/*
 * Replays the stored game history through processors built for every event of every active quest.
 * Execute builds those processors, retains the command so it outlives Execute, and starts a
 * coroutine. The coroutine feeds each record to QuestRecordProcessor, waits a frame at intervals,
 * and releases the command after the last record.
 */
using System.Collections;
using System.Collections.Generic;
using BravoNor.Core.Services;
using BravoNor.Core.Data;
using BravoNor.Engine;
using BravoNor.Engine.Utilities;
using BravoNor.Application;
using BravoNor.Game;
using strange.extensions.command.api;
using strange.extensions.command.impl;

namespace BravoNor.Quests {
    public class ProcessHistoryForQuestsCommand : HeroesCommand {
        
        [Inject]
        public GameEventRecordProcessorFactoryMap GameEventRecordProcessorFactoryMap { private get; set; }
        
        [Inject]
        public QuestProvider QuestProvider { private get; set; }
        
        [Inject]
        public QuestDataService QuestDataService { private get; set; }

        [Inject]
        public History History { private get; set; }

        [Inject]
        public IRoutineRunner RoutineRunner { private get; set; }

        /// <summary>
        /// Collects the per-event processors added by AddProcessor, and every history record is
        /// passed to it.
        /// </summary>
        public GameEventRecordProcessor QuestRecordProcessor = new GameEventRecordProcessor();

        public override void Execute() {
            AddQuestProcessors();
            // Retain must come before the coroutine starts, and Release at the end of
            // ProcessRecordsInBatch is what frees the command.
            Retain();
            RoutineRunner.StartCoroutine(ProcessRecordsInBatch());
        }

        public const int MAX_RECORDS_BETWEEN_FRAMES = 500;

        private IEnumerator ProcessRecordsInBatch() {
            IList<Record> records = History.GetRecords();
            for (int i = 0; i < records.Count; ++i) {
                var record = records[i];
                QuestRecordProcessor.ProcessRecord(record);
                // Because i % 500 == 0 already holds at i = 0, the first yield follows the first
                // record and later yields follow every 500th record. With 1200 records, frames are
                // yielded after indices 0, 500 and 1000.
                if (i % MAX_RECORDS_BETWEEN_FRAMES == 0) {
                    yield return 0;     // Wait a frame
                }
            }
            Release();
        }

        private void AddQuestProcessors() {
            List<string> quests = QuestProvider.GetActiveQuests();
            foreach (var questId in quests) {
                QuestConfig questConfig = QuestDataService.GetQuest(questId);
                foreach (var questEvent in questConfig.QuestEvents) {
                    AddProcessor(questEvent);
                }
            }
        }

        private void AddProcessor(GameEventConfig config) {
            // Events with no post-animation factory get no processor and are skipped without
            // notice.
            var factory = GameEventRecordProcessorFactoryMap.GetPostAnimationFactory(config);
            if (factory != null) {
                DataBagRecordProcessor processor = factory.CreateProcessor(config);
                QuestRecordProcessor.AddProcessor(processor);
            }
        }
    }
}
