/*
 * Fills the two named GameEventRecordProcessor singletons from the current node's game event
 * configs. The factory map is filled first. Then, for each config, it looks up a pre-animation
 * factory and a post-animation factory, and every factory found creates a processor that is added
 * to the matching phase.
 */
using BravoNor.Application;
using BravoNor.Core.Data;

namespace BravoNor.Game
{
    public class InitializeGameEventsCommand : TimedCommand
    {
        [Inject(GameEventRecordProcessorKeys.PostAnimation)]
        public GameEventRecordProcessor PostAnimationRecordProcessor { private get; set; }

        [Inject(GameEventRecordProcessorKeys.PreAnimation)]
        public GameEventRecordProcessor PreAnimationRecordProcessor { private get; set; }

        [Inject]
        public CurrentNodeConfigGrabber Graboid { private get; set; }

        [Inject]
        public GameEventRecordProcessorFactoryMap GameEventRecordProcessorFactoryMap { private get; set; }

        protected override void OnExecute()
        {
            var node = Graboid.GrabCurrentConfig();
            // MapFactories has to run before the Get…Factory lookups below, because those lookups
            // read the mapping it sets up.
            GameEventRecordProcessorFactoryMap.MapFactories();
            AddGameEventProcessors(node); 
        }

        void AddGameEventProcessors(NodeConfig node)
        {
            foreach (var config in node.GameEvents) {
                AddProcessor(config);
            }
        }

        void AddProcessor(GameEventConfig config)
        {
            // One config can yield a processor in both phases, in one, or in neither, depending on
            // which factories the map returns for it.
            AddPreAnimationProcessor(config);
            AddPostAnimationProcessor(config);
        }

        void AddPostAnimationProcessor(GameEventConfig config)
        {
            var factory =  GameEventRecordProcessorFactoryMap.GetPostAnimationFactory(config);
            // A null factory means this config has no post-animation handler, and it is silently
            // skipped.
            if (factory != null) {
                PostAnimationRecordProcessor.AddProcessor(factory.CreateProcessor(config)); 
            }
        }

        void AddPreAnimationProcessor(GameEventConfig config)
        {
            var factory = GameEventRecordProcessorFactoryMap.GetPreAnimationFactory(config);
            if (factory != null) {
                PreAnimationRecordProcessor.AddProcessor(factory.CreateProcessor(config));
            }
        }
    }
}
