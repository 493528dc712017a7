/*
 * Holds an attack value, a health value and a list of abilities. CopyFrom copies the abilities
 * into this state's own list, so the two states never share it.
 */
using System.Collections.Generic;
using BravoNor.Engine.Components;

namespace BravoNor.Engine {
  public class EntityState {
    public readonly List<SpecialAbilityType> Abilities = new List<SpecialAbilityType>();
    public int Attack;
    public int Health;
    
    public void Reset() {
      Abilities.Clear();
      Attack = 0;
      Health = 0;
    }

    public void CopyFrom(EntityState otherState) {
      Attack = otherState.Attack;
      Health = otherState.Health;
      Abilities.Clear();
      Abilities.AddRange(otherState.Abilities);
    }
  }
}
