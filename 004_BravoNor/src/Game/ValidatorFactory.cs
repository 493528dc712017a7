namespace BravoNor.Core.Utilities
{
    /// <summary>
    /// Makes the play validators: the full rules for a normal play, and the one that forces a
    /// card out whatever the phase or its cost.
    /// </summary>
    public class ValidatorFactory
    {
        [Inject]
        public BravoNor.Engine.InstanceManager Instances { private get; set; }

        public Validator CreatePlayCardValidator()
        {
            Validator validator = Instances.Acquire<Validator>();
            validator.ChecksPhaseAndCost = true;
            return validator;
        }

        public Validator CreateForceToPlayCardValidator()
        {
            Validator validator = Instances.Acquire<Validator>();
            validator.ChecksPhaseAndCost = false;
            return validator;
        }
    }
}
