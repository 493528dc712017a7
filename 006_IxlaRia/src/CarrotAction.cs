/*
 * Carries an action name and an optional context, and routes them in two passes. Send first walks
 * up the sender's parent chain, calling every ICarrotActionHandler. Unless that yields
 * Handled_Done, it then asks the global action manager. Each send, and each unhandled result, is
 * logged when an action log exists.
 */
using System;
using UnityEngine;

[Serializable]
public class CarrotAction {

	public CarrotAction(string action ) {
		Action = action;
	}

	public CarrotAction( string action, string context ) {
		Action = action;
		Context = context;
	}
	
	public static void SendSimpleAction( GameObject sender, string action ) {
		var carrotAction = new CarrotAction( action );
        carrotAction.Send(sender);
	}

    public static void SendSimpleAction(GameObject sender, string action, string context) {
        var carrotAction = new CarrotAction(action, context);
        carrotAction.Send(sender);
    }

	public CarrotActionResult Send( GameObject sender ) {
        if (SingletonMonoBehaviour<Carrot.CarrotActionLog>.Exists) {
            SingletonMonoBehaviour<Carrot.CarrotActionLog>.Instance.Add("Sending Action [" + Action + "]");
        }

        // A null or empty action is still logged, but it returns Unhandled without any handler
        // being searched.
        if (string.IsNullOrEmpty(Action)) {
            return CarrotActionResult.Unhandled;
        }

        var result = SendUpwards(sender);
        		
		// If the action was not fully handled then check the global list of handlers
		if (result != CarrotActionResult.Handled_Done && SingletonMonoBehaviour<CarrotGlobalActionManager>.Instance != null) {
			// The global result replaces the upward one, so a Handled from a parent followed by an
			// Unhandled from the global pass ends as Unhandled.
			result = SingletonMonoBehaviour<CarrotGlobalActionManager>.Instance.HandleAction(this, sender);
		}

        if (result == CarrotActionResult.Unhandled) {
            if (SingletonMonoBehaviour<Carrot.CarrotActionLog>.Exists) {
                SingletonMonoBehaviour<Carrot.CarrotActionLog>.Instance.Add("CarrotAction unhandled : [" + Action + "] from [" + sender.name + "]", Carrot.CarrotLogVerbosity.Verbose);
            }
        }

        return result;
    }

    
    private CarrotActionResult SendUpwards(GameObject sender) {
        var result = CarrotActionResult.Unhandled;

        if (sender != null) {
            // Start at the parent so anything that wants to send messages to its parent components can rethead the action
            var searchTransform = sender.transform.parent;
            // Climbing stops only on Handled_Done or at the root. Every handler on a level runs,
            // and the loop checks only the last one's result, so an earlier Handled_Done on the
            // same level can be overwritten.
            while (searchTransform != null && result != CarrotActionResult.Handled_Done) {
                Component[] handlers = searchTransform.GetComponents(typeof(ICarrotActionHandler));
                foreach (var component in handlers) {
                    result = ((ICarrotActionHandler)component).HandleAction(this, sender);
                }

                searchTransform = searchTransform.parent;
            }
        }

        return result;
    }

    public string Action;
	public string Context;
}
