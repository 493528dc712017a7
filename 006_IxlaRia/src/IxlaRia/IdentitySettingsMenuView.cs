/*
 * Screen view that exposes IdentitiesListContainer as the parent for the identity settings list.
 * Its Awake and OnDestroy only call the base.
 */
using UnityEngine;
using strange.extensions.mediation.impl;

namespace IxlaRia
{
	public class IdentitySettingsMenuView : ScreenView 
	{
		[SerializeField]
		public GameObject IdentitiesListContainer;


		protected override void Awake()
		{
			base.Awake();
		}

		protected override void OnDestroy()
		{
			base.OnDestroy();
		}

		public GameObject GetIdentitySettingsListParent()
		{
			return IdentitiesListContainer;
		}
	}
}
