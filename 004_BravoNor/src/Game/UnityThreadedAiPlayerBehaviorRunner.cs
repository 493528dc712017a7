/*
 * Runs an AI player's turn by polling. StartPlay fills the action queue. Each UpdatePlay call
 * advances the active action or starts the action at the head of the queue, and it returns true
 * once the queue is empty. Every action gets an executor whose type decides whether it runs to the
 * end in one call, one step per call, or on a worker thread. A stopwatch shows the thinking
 * indicator after one second, and progress is sent through a signal. Thread progress passes
 * through a locked field.
 */
using System.Diagnostics;
using BravoNor.Core;
using BravoNor.Core.AI.AiActions;
using BravoNor.Core.Application.PerfCategories;
using BravoNor.Core.Services;
using BravoNor.Engine;
using BravoNor.Engine.Performance;

namespace BravoNor.Game
{
	public class UnityThreadedAiPlayerBehaviorRunner : PlayerBehaviorRunner
	{
		private const int MILLISECONDS_BEFORE_SHOWING_THINKING_INDICATOR = 1000;
		private readonly object ThreadProgressLock = new object();

		private ActionExecutionMethod ActiveActionExecutionMethod;
		private UnityThreading.ActionThread ActiveThread;
		private AiActionExecutor ActiveExecutor;
		private float ThreadProgress;
		private Stopwatch ProgressStopwatch;

		[Inject]
		public InstanceManager Instances { private get; set; }

		[Inject]
		public AiActionQueue AiActionQueue { private get; set; }

		[Inject]
		public AiActionGenerator AiActionGenerator { private get; set; }

		[Inject]
		public AiActionExecutorFactory AiActionExecutorFactory { private get; set; }

		[Inject]
		public AiActionExecutionMethodDecider AiActionExecutionMethodDecider { private get; set; }

		[Inject]
		public PerfTracker PerfTracker { private get; set; }

		[Inject]
		public AiProgressUpdatedSignal AiProgressUpdatedSignal { private get; set; }

		[Inject]
		public ShowAiProgressIndicatorSignal ShowAiProgressIndicatorSignal { private get; set; }

		public virtual void StartPlay(int playerId)
		{
			ResetProgressTracker();
			AiActionGenerator.EnqueueAiActions(playerId);
		}

		public virtual bool UpdatePlay()
		{
			if (ActiveExecutor != null)
			{
				// Returns false while the action is unfinished, so the caller polls again next
				// frame.
				bool completeAction = UpdateExecution();
				if (!completeAction)
				{
					return false;
				}
				CompleteExecution();
			}

			if (AiActionQueue.HasAction())
			{
				// The action is only peeked here. It stays at the head of the queue until
				// CompleteExecution removes it.
				var action = AiActionQueue.PeekAction();
				StartExecution(action);
				return false;
			}

			ShowAiProgressIndicatorSignal.Dispatch(false);
			return true;
		}

		private void StartExecution(AiActionDescriptor descriptor)
		{
			// Each action restarts the stopwatch, so the indicator delay counts from the start of
			// this action.
			ResetProgressTracker();
			ActiveExecutor = AiActionExecutorFactory.CreateExecutorForDescriptor(descriptor);
			ActiveActionExecutionMethod = AiActionExecutionMethodDecider.GetExecutionMethodForAction(ActiveExecutor.GetType());

			PerfTracker.StartEvent(typeof(AI), descriptor.GetType(), descriptor.ToDebugString());
			switch (ActiveActionExecutionMethod)
			{
				case ActionExecutionMethod.TightLoop:
					break;
				case ActionExecutionMethod.Coroutine:
					break;
				case ActionExecutionMethod.Thread:
					ThreadProgress = 0;
					ActiveThread = UnityThreadHelper.CreateThread(
						(args) => ExecuteActionWorkerThread(ActiveExecutor),
						true, "AiThread");
					break;
			}
		}

		private bool UpdateExecution()
		{
			// Dispatched on every poll after the one-second delay, not only once.
			if (ProgressStopwatch.ElapsedMilliseconds > MILLISECONDS_BEFORE_SHOWING_THINKING_INDICATOR)
			{
				ShowAiProgressIndicatorSignal.Dispatch(true);
			}

			switch (ActiveActionExecutionMethod)
			{
				case ActionExecutionMethod.TightLoop:
					// Runs the whole action within this one call.
					while (!ActiveExecutor.IsDone())
					{
						ActiveExecutor.UpdateAction();
					}
					return true;
				case ActionExecutionMethod.Coroutine:
					if (!ActiveExecutor.IsDone())
					{
						ActiveExecutor.UpdateAction();
					}
					AiProgressUpdatedSignal.Dispatch(ActiveExecutor.GetProgress());
					return ActiveExecutor.IsDone();
				case ActionExecutionMethod.Thread:
					float latestProgress;
					lock (ThreadProgressLock)
					{
						latestProgress = ThreadProgress;
					}
					AiProgressUpdatedSignal.Dispatch(latestProgress);
					// Thread completion is judged by the thread ending, not by the executor's done
					// flag.
					return !ActiveThread.IsAlive;
			}

			return true;
		}


		private void CompleteExecution()
		{
			ActiveThread = null;
			// The executor and the descriptor both go back to the instance manager, and the perf
			// event started in StartExecution is closed here.
			Instances.Return(ActiveExecutor);
			ActiveExecutor = null;
			var action = AiActionQueue.DeqeueueAction();
			Instances.Return(action);
			PerfTracker.EndEvent();
		}

		private void ResetProgressTracker()
		{
			ProgressStopwatch = Stopwatch.StartNew();
			AiProgressUpdatedSignal.Dispatch(0f);
			ShowAiProgressIndicatorSignal.Dispatch(false);
		}

		/// <summary>
		/// Runs on the worker thread, and the lock lets the main thread read each progress value
		/// whole.
		/// </summary>
		private void ExecuteActionWorkerThread(AiActionExecutor action)
		{
			while (!action.IsDone())
			{
				action.UpdateAction();
				var currentProgress = action.GetProgress();
				lock (ThreadProgressLock)
				{
					ThreadProgress = currentProgress;
				}
			}
		}
	}
}
