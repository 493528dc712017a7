/*
 * Times animator triggers to the music. Start builds a map from trigger id to a musical unit and a
 * speed flag, using three parallel lists. CheckMusicDelayForAnimatorTrigger waits until the next
 * beat, half beat, bar or half bar reported by the sound manager and then runs the callback.
 * UpdateAnimatorSpeed scales the current animation so that it spans the duration of that unit. A
 * trigger with no entry gets no wait and normal speed.
 */
using BravoNor.Common;
using System;
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

namespace BravoNor.Game
{
[RequireComponent(typeof(Animator))]
public class MusicSynchComponent : strange.extensions.mediation.impl.View
{
    public struct MusicSynchConfig
    {
        public MusicSynchAction Action;
        public bool SynchAnimationSpeed;
    }

    /// <summary>
    /// Three parallel lists in which entry i of each list describes one trigger; they are only used
    /// when all three have the same length.
    /// </summary>
    public List<int> TriggersIdList = new List<int>();
    public List<MusicSynchAction> TriggersActionsList = new List<MusicSynchAction>();
    public List<bool> TriggersChangeSpeedList = new List<bool>();

    private readonly Dictionary<int, MusicSynchConfig> TriggerActionMap = new Dictionary<int, MusicSynchConfig>();
    public const float ZERO_TIME = 0f;
    public const string SPEED_MODIFIER_KEY = "MusicSynch";

    [Inject]
    public SoundManagerInterface SoundManager { private get; set; }

    protected override void Start()
    {
        base.Start();
        // Mismatched lengths leave the map empty, so every trigger then gets zero wait and speed
        // 1.
        if (TriggersIdList.Count == TriggersActionsList.Count && TriggersActionsList.Count == TriggersChangeSpeedList.Count)
        {
            for (int i = 0; i < TriggersIdList.Count; i++)
            {
                // A repeated trigger id keeps the values of its last entry.
                TriggerActionMap[TriggersIdList[i]] = new MusicSynchConfig() { Action = TriggersActionsList[i], SynchAnimationSpeed = TriggersChangeSpeedList[i] };
            }
        }
    }

	/// <summary>
	/// Returns the length of the next musical unit for the trigger. It returns zero when the
	/// trigger is unmapped, has speed synch off or has another action.
	/// </summary>
	public float GetAnimSpeedForTrigger(int animTriggerId)
	{
	    float timeToActionAtSpeedOne = ZERO_TIME;
		MusicSynchConfig config;
		if (TriggerActionMap.TryGetValue(animTriggerId, out config) && config.SynchAnimationSpeed)
		{
            switch (config.Action)
		    {
                case MusicSynchAction.Quarter:
                    timeToActionAtSpeedOne = SoundManager.GetNextBeatDuration();
                    break;
                case MusicSynchAction.Eight:
                    timeToActionAtSpeedOne = SoundManager.GetNextHalfBeatDuration();
                    break;
                case MusicSynchAction.Note:
                    timeToActionAtSpeedOne = SoundManager.GetNextBarDuration();
                    break;
                case MusicSynchAction.HalfNote:
                    timeToActionAtSpeedOne = SoundManager.GetNextHalfBarDuration();
                    break;
                default:
                    timeToActionAtSpeedOne = ZERO_TIME;
                    break;
		    }
		}

		return timeToActionAtSpeedOne;
	}	

	/// <summary>
	/// The callback never runs synchronously here: the coroutine yields first, even for a zero
	/// wait.
	/// </summary>
	public void CheckMusicDelayForAnimatorTrigger(int animTriggerId, Action callBack)
    {
		float waitTime = GetWaitTimeForTrigger(animTriggerId);
		StartCoroutine(Wait(waitTime, callBack));
    }

	private IEnumerator Wait(float time, Action callBack)
	{
		yield return new WaitForSeconds(time);
		callBack();
	}

    /// <summary>
    /// Unlike GetAnimSpeedForTrigger, this ignores SynchAnimationSpeed, so any mapped trigger waits
    /// for its unit.
    /// </summary>
    private float GetWaitTimeForTrigger(int animTriggerId)
    {
        float timeUntilWaitIsOver = ZERO_TIME;
        MusicSynchConfig config;
        if (TriggerActionMap.TryGetValue(animTriggerId, out config))
        {
            switch (config.Action)
            {
                case MusicSynchAction.Quarter:
                    timeUntilWaitIsOver = SoundManager.GetTimeUntilNextBeat();
                    break;
                case MusicSynchAction.Eight:
                    timeUntilWaitIsOver = SoundManager.GetTimeUntilNextHalfBeat();
                    break;
                case MusicSynchAction.Note:
                    timeUntilWaitIsOver = SoundManager.GetTimeUntilNextBar();
                    break;
                case MusicSynchAction.HalfNote:
                    timeUntilWaitIsOver = SoundManager.GetTimeUntilNextHalfBar();
                    break;
                default:
                    timeUntilWaitIsOver = ZERO_TIME;
                    break;
            }
        }

        return timeUntilWaitIsOver;
    }
	
	public void UpdateAnimatorSpeed(Animator animator, AnimatorSpeedController speedController, int animTriggerId)
	{
		// Only the current state on layer 0 is measured.
		AnimatorStateInfo currentAnimationStateInfo = animator.GetCurrentAnimatorStateInfo(0);
		float timeToActionAtSpeedOne = GetAnimSpeedForTrigger(animTriggerId);
		float newSpeed =  1f;
		
		if(!timeToActionAtSpeedOne.Equals(ZERO_TIME))
		{
			// Fits the clip to the unit: a 2 s state with a 0.5 s next beat gives speed 4. A zero
			// duration keeps speed 1 and avoids dividing by zero.
			newSpeed = currentAnimationStateInfo.length / timeToActionAtSpeedOne;
		}
		
		// Always set under the same key.
		speedController.SetModifier(SPEED_MODIFIER_KEY, newSpeed);
	}
}
}
