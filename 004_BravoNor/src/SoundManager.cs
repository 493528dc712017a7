/*
 * Routes game audio requests to the Wwise sound engine: it posts events, sets RTPC values and
 * states either globally or on a game object, sets aux sends, and tracks music timing. Other code
 * reaches the single instance through GetInstance. Start fetches the music and sound bank
 * managers, subscribes to beat and bar notifications, and registers this object's game object,
 * which events use by default. Hero health is cached for both sides so the relative value can be
 * sent on each change. Timestamps taken at each beat and bar drive the timing queries.
 */
using BravoNor.Common;
using BravoNor.Engine;
using strange.extensions.mediation.impl;
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using System;
using TimeProvider = BravoNor.Common.TimeProvider;

public class SoundManager : View, SoundManagerInterface
{
    public enum AudioAuxType { Inspector, PackOpening }

    public enum AudioStates
    {
        Menu, Paused, Loading, Gameplay_Main
    }

    private static SoundManager Instance;
    private AudioStates CurrentAudioState;

    private SoundBankManager SoundBankManager;
    private MusicManager MusicManager;

    /// <summary>
    /// Unscaled time of the last beat and the duration the music manager gave for the next one; the
    /// bar fields work the same way.
    /// </summary>
    float LastBeatTime;
    float NextBeatDuration;
    float LastBarTime;
    float NextBarDuration;

    /// <summary>
    /// Both start at 20, so the relative health is 0 until SetHeroHealth is called.
    /// </summary>
    int PlayerHealth = 20;
    int OpponentHealth = 20;
    int PlayerHealthDifferential;

    [Inject]
    public TimeProvider TimeProvider { private get; set; }

    /// <summary>
    /// Maps each aux type to the numeric id given to the sound engine as the aux send target.
    /// </summary>
    private Dictionary<AudioAuxType, uint> AudioAuxDictionary = new Dictionary<AudioAuxType, uint>
    {
        { AudioAuxType.Inspector, 1726568659u },
        { AudioAuxType.PackOpening, 1753005745u }
    };

    public static SoundManager GetInstance()
    {
        return Instance;
    }

    protected override void Awake()
    {
        base.Awake();
        Instance = this;
    }

    protected override void Start()
    {
        base.Start();
        MusicManager = global::MusicManager.GetInstance();
        MusicManager.OnMusicBeat += MusicManagerOnMusicBeat;
        MusicManager.OnMusicBar += MusicManagerOnMusicBar;

        SoundBankManager = global::SoundBankManager.GetInstance();

        // The game object is registered before the first event is posted on it.
        AkSoundEngine.RegisterGameObj(this.gameObject);
        AkSoundEngine.PostEvent("ResetLevelRTPCs", this.gameObject);

        if (Camera.main != null)
        {
            // Places the emitter 9 units along z from the main camera; this is skipped when no
            // main camera exists.
            this.gameObject.transform.position = Camera.main.transform.position + new Vector3(0.0f, 0.0f, 9.0f);
        }
    }

    public void LoadInitialSoundBanks()
    {
        SoundBankManager.LoadInitialSoundBanks();
    }

    public void MusicEvent(FactionType _factionType)
    {
        // Any faction other than Plants selects the zombie plan state.
        AkSoundEngine.SetState("Music_Game_Flow_State", _factionType == FactionType.Plants ? "Music_Gameplay_Plant_Plan" : "Music_Gameplay_Zombie_Plan");
    }

    public void PlayLaneCombatEffectAnimationSound(string playableType, FactionType faction, string guid, string stateName, GameObject card)
    {
    }


    public void SetGamePhase(string phaseName)
    {
        var eventName = $"Play_UI_Game_ChangePhase_Default";
        AkSoundEngine.PostEvent(eventName, this.gameObject);
    }

    public void StartNewLaneCombat(int laneId)
    {
        // For example, lane 142 gives the RTPC value 2.
        laneId = laneId - 140; // Normalize lane Id to wwise value
        AkSoundEngine.SetRTPCValue("Combat_ActiveLane_RTPC", laneId);
        AkSoundEngine.PostEvent($"Play_UI_Game_Lane_Highlight", this.gameObject);
    }

    //Wwise stats update

    public void GlobalStatUpdate(AudioRTPCList _statType, float _currentValue)
    {
        // Set globally by id, with no game object, unlike GameObjectStatUpdate.
        AkSoundEngine.SetRTPCValue(_statType.ToID(), _currentValue);
    }

    public void GlobalStatUpdate(AudioRTPCList _statType, int _currentValue)
    {
        GlobalStatUpdate(_statType, (float)_currentValue);
    }

    // A value that is a name (such as a card's audio category) is set as the state of the group
    // named after the RTPC.
    public void GlobalStatUpdate(AudioRTPCList _statType, string _currentValue)
    {
        AkSoundEngine.SetState(_statType.ToString(), _currentValue);
    }

    public void GameObjectStatUpdate(AudioRTPCList _statType, float _currentValue, GameObject _target)
    {
        AkSoundEngine.SetRTPCValue(_statType.ToID(), _currentValue, _target);
    }

    public void GameObjectStatUpdate(AudioRTPCList _statType, int _currentValue, GameObject _target)
    {
        GameObjectStatUpdate(_statType, (float)_currentValue, _target);
    }

    public void SetHeroHealth(bool isLocal, int healthRemaining)
    {
        AudioRTPCList type;
        if (isLocal)
        {
            PlayerHealth = healthRemaining;
            type = AudioRTPCList.CURRENTPLAYERHEALTH;
        }
        else
        {
            OpponentHealth = healthRemaining;
            type = AudioRTPCList.CURRENTENEMYHEALTH;
        }

        // Example: with the player at 15 and the opponent at 20, the relative RTPC becomes -5. An
        // update for either side resends the relative value.
        GlobalStatUpdate(type, healthRemaining);
        GlobalStatUpdate(AudioRTPCList.PLAYERRELATIVEHEALTH_TRANSPOSE, GetPlayerRelativeHealth());
    }

    private int GetPlayerRelativeHealth()
    {
        return PlayerHealth - OpponentHealth;
    }

    public void PostAudioEvent(AudioEventParameters eventParameters)
    {
        if (eventParameters == null)
        {
            throw new ArgumentNullException(nameof(eventParameters));
        }

        // Update RTPC

        foreach (var rtpc in eventParameters.RtpcValues)
        {
            // RTPCs are set before the event is posted, so the event sees the new values.
            SetRTPCValue(rtpc.Key, rtpc.Value);
        }

        // Post event

        if (AudioEventList.Events.TryGetValue(eventParameters.EventName.ToUpper(), out uint soundEvent))
        {
            // The lookup uses the upper-cased name; a name missing from the list posts nothing and
            // raises no error.
            AkSoundEngine.PostEvent(soundEvent, this.gameObject);
        }
    }

    private void SetRTPCValue(AudioRTPCList key, object value)
    {
        if (value is int intValue)
        {
            // An int goes to the integer overload and a float to the float overload; a string is
            // set as a state, not as an RTPC.
            AkSoundEngine.SetRTPCValue(key.ToID(), intValue);
        }
        else if (value is float floatValue)
        {
            AkSoundEngine.SetRTPCValue(key.ToID(), floatValue);
        }
        else if (value is string stringValue)
        {
            GlobalStatUpdate(key, stringValue);
        }
        else
        {
            // Only int, float and string values are accepted; a null value throws here when GetType is
            // called.
            throw new ArgumentException("Unhandled RTPC value type: " + value.GetType().Name);
        }
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        MusicManager.OnMusicBeat -= MusicManagerOnMusicBeat;
        MusicManager.OnMusicBar -= MusicManagerOnMusicBar;

        // Posted with no game object, after this object has unsubscribed from the music manager's
        // beat and bar events.
        AkSoundEngine.PostEvent("Stop_All_Level_Loops", null);
    }

    void OnLevelWasLoaded(int level)
    {
        // If no manager is cached it is only fetched; otherwise every loaded level clears the
        // banks outside the global set.
        if (SoundBankManager == null)
        {
            SoundBankManager = global::SoundBankManager.GetInstance();
        }
        else
        {
            SoundBankManager.ClearLevelSpecificSoundBanks();
        }
    }

    public void OnStateChanged()
    {
        // The state is sent as the enum's name, for example "Gameplay_Main".
        AkSoundEngine.SetState("CurrentAudioState", CurrentAudioState.ToString());
    }

    public void SamplePublicFunction(GameObject _object)
    {
        if (_object == null)
        {
            AkSoundEngine.PostEvent("SampleAudioEvent", this.gameObject);
        }
        else
        {
            // Pan follows the object's world x position.
            AkSoundEngine.SetRTPCValue("ObjectPan", _object.transform.position.x);
            AkSoundEngine.PostEvent("SampleAudioEvent", _object);
        }
    }

    public void SetAudioAux(GameObject _object, float volume, AudioAuxType aux)
    {
        AkAuxSendArray auxSend = new AkAuxSendArray(1);
        // One send is set on the object, at the given volume, to the id that aux maps to.
        auxSend.Add(AudioAuxDictionary[aux], volume);
        AkSoundEngine.SetGameObjectAuxSendValues(_object, auxSend, auxSend.m_Count);
    }

    // Events can be triggered from this level/object
    // Does not require channel/position updates
    public void GenericSoundEvent(string EventName, GameObject EventObject = null)
    {
        uint eventID;
        // Falls back to this manager's game object when EventObject is null; unknown names do
        // nothing.
        if (AudioEventList.Events.TryGetValue(EventName.ToUpper(), out eventID))
            AkSoundEngine.PostEvent(eventID, (EventObject == null) ? this.gameObject : EventObject);
    }

    public void StartPanPositionCoroutine(GameObject _object)
    {
        // Started by method name, which matches the StopCoroutine call inside it.
        StartCoroutine("UpdateObjectPositionRTPC", _object);
    }

    IEnumerator UpdateObjectPositionRTPC(GameObject _object)
    {
        // Unity's null check ends the loop once the object is destroyed; the pan updates every
        // 0.05 seconds until then.
        while (_object != null)
        {
            AkSoundEngine.SetRTPCValue("ObjectPan", _object.transform.position.x);
            yield return new WaitForSeconds(0.05f);
        }
        StopCoroutine("UpdateObjectPositionRTPC");
    }

    private void MusicManagerOnMusicBeat(float nextBeatTime)
    {
        // Unscaled time, so a change of time scale does not shift the beat timing.
        LastBeatTime = TimeProvider.GetUnscaledTime();
        NextBeatDuration = nextBeatTime;
    }

    private void MusicManagerOnMusicBar(float nextBarTime)
    {
        LastBarTime = TimeProvider.GetUnscaledTime();
        NextBarDuration = nextBarTime;
    }

    public float GetTimeUntilNextBeat()
    {
        // Example: a beat at 10.0 with a next duration of 0.5 gives 0.3 at time 10.2, and the
        // half-beat query gives 0.05. The result goes negative if the predicted beat passes before
        // a new notification arrives.
        return (LastBeatTime + NextBeatDuration) - TimeProvider.GetUnscaledTime();
    }

    public float GetTimeUntilNextHalfBeat()
    {
        return (LastBeatTime + (NextBeatDuration / 2)) - TimeProvider.GetUnscaledTime();
    }

    public float GetTimeUntilNextBar()
    {
        // Works like the beat query, using the last bar time and the reported bar duration.
        return (LastBarTime + NextBarDuration) - TimeProvider.GetUnscaledTime();
    }

    public float GetTimeUntilNextHalfBar()
    {
        return (LastBarTime + (NextBarDuration / 2)) - TimeProvider.GetUnscaledTime();
    }

    public float GetNextBeatDuration()
    {
        return NextBeatDuration;
    }

    public float GetNextHalfBeatDuration()
    {
        // Half of the duration last reported, not a separate value.
        return (NextBeatDuration / 2);
    }

    public float GetNextBarDuration()
    {
        return NextBarDuration;
    }

    public float GetNextHalfBarDuration()
    {
        return (NextBarDuration / 2);
    }
}
