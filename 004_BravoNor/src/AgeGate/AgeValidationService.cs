using System;

namespace BravoNor.AgeGate
{
    /// <summary>
    /// Keeps the age the player entered at the age gate and whether it meets the age rules.
    /// </summary>
    public interface AgeValidationService
    {
        void Start();

        int GetAge();

        DateTime? GetBirthDate();

        bool IsAgeCompliant();

        void SetNewAge(int age);

        void RefreshCompliance();

        bool HasEnteredAge();
    }
}
