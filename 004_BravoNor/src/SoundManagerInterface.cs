using BravoNor.Common;
using BravoNor.Engine;
using UnityEngine;

/// <summary>
/// Facade of the sound engine: events, RTPC values, aux sends and the music beat clock.
/// </summary>
public interface SoundManagerInterface
{
    void LoadInitialSoundBanks();

    void MusicEvent(FactionType _factionType);

    void PlayLaneCombatEffectAnimationSound(string playableType, FactionType faction, string guid, string stateName, GameObject card);

    void SetGamePhase(string phaseName);

    void StartNewLaneCombat(int laneId);

    /// <summary>
    /// Three overloads let callers pass the RTPC value as a float, an int or a string.
    /// </summary>
    void GlobalStatUpdate(AudioRTPCList _statType, float _currentValue);

    void GlobalStatUpdate(AudioRTPCList _statType, int _currentValue);

    void GlobalStatUpdate(AudioRTPCList _statType, string _currentValue);

    /// <summary>
    /// Unlike GlobalStatUpdate, this sets the value on a single game object.
    /// </summary>
    void GameObjectStatUpdate(AudioRTPCList _statType, float _currentValue, GameObject _target);

    void GameObjectStatUpdate(AudioRTPCList _statType, int _currentValue, GameObject _target);

    void SetHeroHealth(bool isLocal, int healthRemaining);

    void PostAudioEvent(AudioEventParameters eventParameters);

    void SetAudioAux(GameObject _object, float volume, SoundManager.AudioAuxType aux);

    /// <summary>
    /// EventObject is optional and defaults to null.
    /// </summary>
    void GenericSoundEvent(string EventName, GameObject EventObject = null);

    /// <summary>
    /// These read the music's beat clock; the Next...Duration methods give lengths instead of time
    /// remaining.
    /// </summary>
    float GetTimeUntilNextBeat();

    float GetTimeUntilNextHalfBeat();

    float GetTimeUntilNextBar();

    float GetTimeUntilNextHalfBar();

    float GetNextBeatDuration();

    float GetNextHalfBeatDuration();

    float GetNextBarDuration();

    float GetNextHalfBarDuration();
}
