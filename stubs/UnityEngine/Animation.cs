// Stand-in for UnityEngine.Animator and its companions (AnimatorStateInfo, RuntimeAnimatorController, StateMachineBehaviour,
// AnimationEvent). Headless there are no controller assets: parameters are a plain bag of values, Play makes the named state
// current (no clip: it is at its end at once), HasState knows only the states played.
using System;
using System.Collections.Generic;
using System.Text;

namespace UnityEngine
{
    public struct AnimatorStateInfo
    {
        internal int nameHash;
        internal float normalized;
        internal float clipLength;

        public int shortNameHash { get { return nameHash; } }
        public int fullPathHash { get { return nameHash; } }
        public int tagHash { get { return 0; } }
        public float normalizedTime { get { return normalized; } }
        public float length { get { return clipLength; } }

        public bool IsName(string name)
        {
            return Animator.StringToHash(name) == nameHash;
        }
    }

    public enum AnimatorControllerParameterType
    {
        Float = 1,
        Int = 3,
        Bool = 4,
        Trigger = 9
    }

    public class AnimatorControllerParameter
    {
        public string name { get; set; }
        public int nameHash { get { return Animator.StringToHash(name); } }
        public AnimatorControllerParameterType type { get; set; }
    }

    public class RuntimeAnimatorController : Object
    {
        internal readonly List<AnimatorControllerParameter> parameters = new List<AnimatorControllerParameter>();
        internal readonly List<StateMachineBehaviour> behaviours = new List<StateMachineBehaviour>();
    }

    public class AnimatorOverrideController : RuntimeAnimatorController
    {
    }

    public class AnimationEvent
    {
    }

    public abstract class StateMachineBehaviour : ScriptableObject
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
        }

        public virtual void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
        }

        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
        }

        public virtual void OnStateMachineEnter(Animator animator, int stateMachinePathHash)
        {
        }

        public virtual void OnStateMachineExit(Animator animator, int stateMachinePathHash)
        {
        }
    }

    public class Animator : Behaviour
    {
        private readonly Dictionary<int, float> floats = new Dictionary<int, float>();
        private readonly Dictionary<int, int> ints = new Dictionary<int, int>();
        private readonly Dictionary<int, bool> bools = new Dictionary<int, bool>();
        private readonly HashSet<int> triggers = new HashSet<int>();
        private readonly HashSet<long> playedStates = new HashSet<long>();
        private readonly Dictionary<int, int> currentState = new Dictionary<int, int>();

        public float speed { get; set; } = 1f;

        public RuntimeAnimatorController runtimeAnimatorController { get; set; }

        public AnimatorControllerParameter[] parameters
        {
            get { return runtimeAnimatorController == null ? new AnimatorControllerParameter[0] : runtimeAnimatorController.parameters.ToArray(); }
        }

        public static int StringToHash(string name)
        {
            uint crc = 0xFFFFFFFFu;
            foreach (byte b in Encoding.UTF8.GetBytes(name ?? string.Empty))
            {
                crc ^= b;
                for (int k = 0; k < 8; k++)
                {
                    crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320u : crc >> 1;
                }
            }
            return (int)~crc;
        }

        public void SetTrigger(string name) { SetTrigger(StringToHash(name)); }
        public void SetTrigger(int id) { triggers.Add(id); }
        public void ResetTrigger(string name) { ResetTrigger(StringToHash(name)); }
        public void ResetTrigger(int id) { triggers.Remove(id); }
        public void SetBool(string name, bool value) { SetBool(StringToHash(name), value); }
        public void SetBool(int id, bool value) { bools[id] = value; }
        public bool GetBool(string name) { return GetBool(StringToHash(name)); }
        public bool GetBool(int id) { bool v; return bools.TryGetValue(id, out v) && v; }
        public void SetInteger(string name, int value) { SetInteger(StringToHash(name), value); }
        public void SetInteger(int id, int value) { ints[id] = value; }
        public int GetInteger(string name) { return GetInteger(StringToHash(name)); }
        public int GetInteger(int id) { int v; return ints.TryGetValue(id, out v) ? v : 0; }
        public void SetFloat(string name, float value) { SetFloat(StringToHash(name), value); }
        public void SetFloat(int id, float value) { floats[id] = value; }
        public float GetFloat(int id) { float v; return floats.TryGetValue(id, out v) ? v : 0f; }

        public void Play(string stateName) { Play(StringToHash(stateName), -1, 0f); }
        public void Play(int stateNameHash) { Play(stateNameHash, -1, 0f); }
        public void Play(string stateName, int layer, float normalizedTime) { Play(StringToHash(stateName), layer, normalizedTime); }

        public void Play(int stateNameHash, int layer, float normalizedTime)
        {
            int index = layer < 0 ? 0 : layer;
            currentState[index] = stateNameHash;
            playedStates.Add(((long)index << 32) | (uint)stateNameHash);
        }

        public bool HasState(int layerIndex, int stateID)
        {
            return playedStates.Contains(((long)layerIndex << 32) | (uint)stateID);
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            int hash;
            currentState.TryGetValue(layerIndex, out hash);
            return new AnimatorStateInfo { nameHash = hash, normalized = 1f, clipLength = 0f };
        }

        // Without transitions there is never a next state: an empty state info, as the engine answers when not in transition.
        public AnimatorStateInfo GetNextAnimatorStateInfo(int layerIndex)
        {
            return new AnimatorStateInfo();
        }

        public bool IsInTransition(int layerIndex)
        {
            return false;
        }

        // Evaluates the controller for deltaTime seconds: headless there are no clips or transitions to evaluate.
        public void Update(float deltaTime)
        {
        }

        public T[] GetBehaviours<T>() where T : StateMachineBehaviour
        {
            List<T> found = new List<T>();
            if (runtimeAnimatorController != null)
            {
                foreach (StateMachineBehaviour b in runtimeAnimatorController.behaviours)
                {
                    if (b is T)
                    {
                        found.Add((T)b);
                    }
                }
            }
            return found.ToArray();
        }
    }
}
