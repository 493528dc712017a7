/*
 * Fallback action handler. HandleAction offers an action to every ICarrotActionHandler component
 * on each subscribed GameObject, in list order, and returns as soon as one reports Handled_Done.
 */
using UnityEngine;
using System.Collections.Generic;

[AddComponentMenu( "Carrot/Global Action Manager" )]
public class CarrotGlobalActionManager : SingletonMonoBehaviour<CarrotGlobalActionManager>, ICarrotActionHandler {

	[SerializeField]
	public List<GameObject>					GlobalActionListeners;

	
	public CarrotActionResult HandleAction( CarrotAction action, GameObject sender ) {
		var result = CarrotActionResult.Unhandled;
        foreach (var globalActionListener in GlobalActionListeners) {
            if (globalActionListener != null) {
                var handlers = globalActionListener.GetComponents<ICarrotActionHandler>();
                foreach (var handler in handlers) {
                    result = handler.HandleAction(action, sender);
                    if (result == CarrotActionResult.Handled_Done) {
                        return result;
                    }
                }
            }
		}

		// Otherwise the last handler's result is returned, so a Handled from one handler can be
		// replaced by a later Unhandled.
		return result;
	}

	public void Subscribe( GameObject listener ) {
		// A listener subscribed twice is offered actions twice, and one Unsubscribe removes only
		// one copy.
		GlobalActionListeners.Add(listener);
	}

	public void Unsubscribe( GameObject listener ) {
		GlobalActionListeners.Remove(listener);
	}
	
}
