/*
 * Contract for objects that handle a CarrotAction sent from a GameObject and return a
 * CarrotActionResult.
 */
using UnityEngine;

public interface ICarrotActionHandler
{
    CarrotActionResult HandleAction(CarrotAction action, GameObject sender);
}
