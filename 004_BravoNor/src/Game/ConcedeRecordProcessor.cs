/*
 * Turns a concede record into the end-of-game presentation. It checks whether the conceding player
 * is the local one and builds one blocking sequence of four animations. It puts that sequence at
 * the front of the animation queue and fires GameEnded on the PvP state machine. The sequence
 * plays in order: end the mulligan early, a large concede message, the final blow, then game over
 * with winner and loser filled in. The local/opponent flag picks the message text key and the side
 * each animation shows.
 */
using BravoNor.Core.Data;
using BravoNor.Core.Utilities;
using BravoNor.Engine.Records;

namespace BravoNor.Game
{
	public class ConcedeRecordProcessor
	{
		public const string OPPONENT_PLAYER_CONCEDED_TEXT_KEY = "OPPONENT_PLAYER_CONCEDED";
		public const string LOCAL_PLAYER_CONCEDED_TEXT_KEY = "LOCAL_PLAYER_CONCEDED";
		/// <summary>
		/// Vertical placement written into the concede message config's Y.
		/// </summary>
		public const float MESSAGE_POSITION_Y = 1.5f;

		[Inject]
		public GameModel GameModel { private get; set; }

		[Inject]
		public EffectAnimationFactory EffectAnimationFactory { private get; set; }

		[Inject]
		public EffectAnimationQueue AnimationQueue { private get; set; }

		[Inject]
		public GameEventDismisserFactory DismisserFactory { private get; set; }

		[Inject]
		public GameConfig GameConfig { private get; set; }

		[Inject]
		public PvpStateMachine PvpStateMachine { private get; set; }

		public void ProcessRecord (ConcedeRecord record)
		{
			bool isLocalPlayerConceded = GameModel.IsLocalPlayer(record.PlayerId);
			SequencedEffectAnimation animationSequence = CreateAnimationSequence(isLocalPlayerConceded);
			// Placed at the front rather than appended, unlike the lane and cutscene processors,
			// which use AddAnimation.
			AnimationQueue.AddAnimationToFrontOfQueue(animationSequence);
			// GameEnded is raised as soon as the sequence is queued, without waiting for it to
			// play.
			this.PvpStateMachine.Event(PvpEvent.GameEnded);
		}

		SequencedEffectAnimation CreateAnimationSequence(bool isLocalPlayerConceded)
		{
			SequencedEffectAnimation sequence = EffectAnimationFactory.CreateEffectAnimation<SequencedEffectAnimation>();
			// The blocking flag is set on the whole sequence, not on each child animation.
			sequence.IsBlocking = true;

			AddChildAnimations(isLocalPlayerConceded, sequence);

			return sequence;
		}

		EffectAnimation CreateEndMulliganAnimation () 
		{
			return EffectAnimationFactory.CreateEffectAnimation<EndMulliganPrematurelyAnimation>();
		}

		FinalBlowEffectAnimation CreateFinalBlowAnimation (bool isLocalPlayerConceded) 
		{
			FinalBlowEffectAnimation animation = EffectAnimationFactory.CreateEffectAnimation<FinalBlowEffectAnimation>(); 
			animation.IsLocalPlayer = isLocalPlayerConceded;				
			return animation;
		}

		void AddChildAnimations (bool isLocalPlayerConceded, SequencedEffectAnimation sequence) 
		{
			// All four children are created first and then added; the order of the AddAnimation
			// calls below is the order the sequence plays them in.
			EffectAnimation endMulliganAnimation = CreateEndMulliganAnimation ();
			FTUEMessageAnimation concedeMessageAnimation = CreateConcedeMessageAnimation(isLocalPlayerConceded);
			FinalBlowEffectAnimation finalBlowAnimation = CreateFinalBlowAnimation (isLocalPlayerConceded);
			EffectAnimation gameOverEffectAnimation = CreateGameOverEffectAnimation(isLocalPlayerConceded);

			sequence.AddAnimation(endMulliganAnimation);
			sequence.AddAnimation(concedeMessageAnimation);
			sequence.AddAnimation(finalBlowAnimation);
			sequence.AddAnimation(gameOverEffectAnimation);
		}

		FTUEMessageAnimation CreateConcedeMessageAnimation(bool isLocalPlayerConceded)
		{
			MessageEventConfig config = new MessageEventConfig();

			GameEventDismissConfig dismissConfig = config.DismissConfig;
			// The wait time comes from GamePaceConfig.ConcedeMessageTime, and the dismisser built
			// below is created from this same dismiss config.
			dismissConfig.TimeToWait = GameConfig.GamePaceConfig.ConcedeMessageTime;
			dismissConfig.Type = GameEventDismissType.COMPLETE_EVENT;
			config.ViewType = MessageViewType.LARGE;
			config.TextKey = GetConcededTextKey(isLocalPlayerConceded);
			config.Y = MESSAGE_POSITION_Y;

			FTUEMessageAnimation animation = EffectAnimationFactory.CreateEffectAnimation<FTUEMessageAnimation>();
			animation.Config = config;
			animation.Dismisser = DismisserFactory.CreateDismisser(dismissConfig);
			return animation;
		}

		string GetConcededTextKey (bool isLocalPlayerConceded)
		{
			// true gives LOCAL_PLAYER_CONCEDED and false gives OPPONENT_PLAYER_CONCEDED.
			return (isLocalPlayerConceded) 
				? LOCAL_PLAYER_CONCEDED_TEXT_KEY
				: OPPONENT_PLAYER_CONCEDED_TEXT_KEY;
		}

		EffectAnimation CreateGameOverEffectAnimation (bool isLocalPlayerConceded)
		{
			GameOverEffectAnimation animation = EffectAnimationFactory.CreateEffectAnimation<GameOverEffectAnimation>();
			// The conceding side always loses. When the local player conceded, LosingPlayerId is
			// the local id and WinningPlayerId the opponent's; otherwise the ids swap. Only one of
			// the two conceded flags is set.
			if (isLocalPlayerConceded)
			{
				animation.IsLocalPlayerConceded = true;
				animation.LosingPlayerId = GameModel.LocalPlayerId;
				animation.WinningPlayerId = GameModel.OpponentPlayerId;
			}
			else
			{
				animation.IsOpponentConceded = true;
				animation.LosingPlayerId = GameModel.OpponentPlayerId;
				animation.WinningPlayerId = GameModel.LocalPlayerId;
			}
			return animation;
		}
	}
}
