/*
 * An empty Strange IoC view with no behavior beyond the base View.
 */
using BravoNor.Game;
using UnityEngine;

public class BoardElement : strange.extensions.mediation.impl.View {
}
