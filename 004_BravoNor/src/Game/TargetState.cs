/*
 * Defines a fixed set of five target states, each wrapping the animation trigger that
 * TargetIconViewComponent fires on entering it. The private constructor means only these instances
 * exist, and they are compared by reference.
 */
using BravoNor.Common;

namespace BravoNor.Game
{
    public class TargetState
    {
        private readonly AnimationParameter Parameter;

        private TargetState(AnimationParameter parameter)
        {
            Parameter = parameter;
        }

        /// <summary>
        /// Declared above the state instances because static fields initialize in textual order;
        /// moved below them, the constructors would receive uninitialized values.
        /// </summary>
        private static readonly AnimationParameter KillTrigger = new AnimationParameter{ Name = "KillTrigger"};
        private static readonly AnimationParameter EnemyTargetTrigger = new AnimationParameter{ Name = "EnemyTargetTrigger"};
        private static readonly AnimationParameter AllyTargetTrigger = new AnimationParameter{ Name = "AllyTargetTrigger"};

        public static readonly TargetState Hidden = new TargetState(AnimatorParameters.HiddenTrigger);
        public static readonly TargetState Kill = new TargetState(KillTrigger);
        public static readonly TargetState Damage = new TargetState(AnimatorParameters.DamagedTrigger);
        public static readonly TargetState EnemyTarget = new TargetState(EnemyTargetTrigger);
        public static readonly TargetState AllyTarget = new TargetState(AllyTargetTrigger);

        public AnimationParameter ToAnimationParameter()
        {
            return Parameter;
        }
    }
}
