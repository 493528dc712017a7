// Stand-in for UnityEngine.Animator and its companions (AnimatorStateInfo, RuntimeAnimatorController, StateMachineBehaviour,
// AnimationEvent). Parameters are a plain bag of values, Play makes the named state current (no clip: it is at its end at
// once), HasState knows only the states played. A controller asset is a "<name>.controller" text file: lines
// "State -> Next on Trigger" (a transition when the trigger is set, which it consumes), "State -> Next if Bool" or
// "State -> Next if !Bool" (while the bool parameter is true, or false) or "State -> Next" (at the state's end), the first
// state named being the default one, "behaviour ClassName" for a state machine behaviour on every state and
// "event State Method" for an animation event in the state's clip ('#' starts a comment). Each frame an active, enabled
// animator with such a controller enters its default state, then takes at most one transition, calling its own
// behaviours' OnStateExit and OnStateEnter; a state's events call their methods on the animator's object's scripts once
// the state is entered (no clip: it is at its end at once).
using System;
using System.Collections.Generic;
using System.Linq;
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
        internal readonly List<int> states = new List<int>();
        // From state, to state, trigger (0 for none), bool parameter (0 for none) and the value it needs (1 for true); a
        // transition with neither is taken at the state's end.
        internal readonly List<int[]> transitions = new List<int[]>();
        internal readonly List<Type> behaviourTypes = new List<Type>();
        // State and the method its clip's animation event calls.
        internal readonly List<KeyValuePair<int, string>> events = new List<KeyValuePair<int, string>>();

        internal static RuntimeAnimatorController Parse(string name, string text, Func<string, Type> behaviourType)
        {
            RuntimeAnimatorController controller = new RuntimeAnimatorController { name = name };
            foreach (string raw in text.Split('\n'))
            {
                string line = raw.Split('#')[0].Trim();
                if (line.StartsWith("behaviour ", StringComparison.Ordinal))
                {
                    controller.behaviourTypes.Add(behaviourType(line.Substring("behaviour ".Length).Trim()));
                    continue;
                }
                string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                if (words.Length == 3 && words[0] == "event")
                {
                    controller.events.Add(new KeyValuePair<int, string>(controller.State(words[1]), words[2]));
                    continue;
                }
                if (words.Length < 3 || words[1] != "->")
                {
                    continue;
                }
                int from = controller.State(words[0]);
                int to = controller.State(words[2]);
                int trigger = words.Length >= 5 && words[3] == "on" ? Animator.StringToHash(words[4]) : 0;
                bool condition = words.Length >= 5 && words[3] == "if";
                int boolParameter = condition ? Animator.StringToHash(words[4].TrimStart('!')) : 0;
                controller.transitions.Add(new[] { from, to, trigger, boolParameter, condition && !words[4].StartsWith("!", StringComparison.Ordinal) ? 1 : 0 });
            }
            return controller;
        }

        private int State(string stateName)
        {
            int hash = Animator.StringToHash(stateName);
            if (!states.Contains(hash))
            {
                states.Add(hash);
            }
            return hash;
        }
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
        [SerializeField]
        private RuntimeAnimatorController controller;
        private List<StateMachineBehaviour> ownBehaviours;
        private bool entered;

        static Animator()
        {
            PlayerLoop.Updating += () =>
            {
                foreach (Animator animator in Lifecycle.FindObjects(typeof(Animator), false).Cast<Animator>().ToArray())
                {
                    if (animator.enabled && animator.gameObject.activeInHierarchy)
                    {
                        animator.Step();
                    }
                }
            };
        }

        public float speed { get; set; } = 1f;

        public RuntimeAnimatorController runtimeAnimatorController
        {
            get { return controller; }
            set { controller = value; }
        }

        // The controller's behaviours, made for this animator as the engine makes them per animator.
        private List<StateMachineBehaviour> Behaviours()
        {
            if (controller == null)
            {
                return new List<StateMachineBehaviour>();
            }
            if (ownBehaviours == null)
            {
                ownBehaviours = new List<StateMachineBehaviour>(controller.behaviours);
                foreach (Type type in controller.behaviourTypes)
                {
                    ownBehaviours.Add((StateMachineBehaviour)ScriptableObject.CreateInstance(type));
                }
            }
            return ownBehaviours;
        }

        // One evaluation of the controller's state machine: the default state first, then at most one transition.
        private void Step()
        {
            if (controller == null || controller.states.Count == 0)
            {
                return;
            }
            if (!entered)
            {
                entered = true;
                currentState[0] = controller.states[0];
                CallBehaviours(true);
                return;
            }
            int current;
            currentState.TryGetValue(0, out current);
            foreach (int[] transition in controller.transitions)
            {
                if (transition[0] == current && (transition[3] != 0 ? GetBool(transition[3]) == (transition[4] == 1) : transition[2] == 0 || triggers.Remove(transition[2])))
                {
                    CallBehaviours(false);
                    currentState[0] = transition[1];
                    playedStates.Add((uint)transition[1]);
                    CallBehaviours(true);
                    CallEvents(transition[1]);
                    return;
                }
            }
        }

        // The engine calls an animation event's method on every script of the animator's object that has it.
        private void CallEvents(int state)
        {
            foreach (KeyValuePair<int, string> animationEvent in controller.events.Where(e => e.Key == state).ToArray())
            {
                foreach (MonoBehaviour script in gameObject.GetComponents<MonoBehaviour>())
                {
                    System.Reflection.MethodInfo method = script.GetType().GetMethod(animationEvent.Value,
                        System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic, null, Type.EmptyTypes, null);
                    if (method != null)
                    {
                        method.Invoke(script, null);
                    }
                }
            }
        }

        private void CallBehaviours(bool enter)
        {
            AnimatorStateInfo info = GetCurrentAnimatorStateInfo(0);
            foreach (StateMachineBehaviour behaviour in Behaviours().ToArray())
            {
                if (enter)
                {
                    behaviour.OnStateEnter(this, info, 0);
                }
                else
                {
                    behaviour.OnStateExit(this, info, 0);
                }
            }
        }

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
            foreach (StateMachineBehaviour b in Behaviours())
            {
                if (b is T)
                {
                    found.Add((T)b);
                }
            }
            return found.ToArray();
        }
    }
}
