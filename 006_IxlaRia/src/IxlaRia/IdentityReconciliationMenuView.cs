/*
 * Holds the identity-list screen. It has a container that is returned to callers as the parent of
 * the identity list, and a load-profile button that is exposed as a signal.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace IxlaRia
{
	public class IdentityReconciliationMenuView : ScreenView
	{
		[SerializeField] public GameObject IdentitiesListContainer;

		[SerializeField] public Button LoadProfileButton;
		public strange.extensions.signal.impl.Signal OnLoadProfileButtonPressedSignal;


		protected override void Awake ()
		{
			base.Awake ();

			OnLoadProfileButtonPressedSignal = new strange.extensions.signal.impl.Signal ();
			ViewUtils.BindSignalToButton (LoadProfileButton, OnLoadProfileButtonPressedSignal);
		}

		protected override void OnDestroy ()
		{
			LoadProfileButton.onClick.RemoveAllListeners ();

			base.OnDestroy ();
		}

		/// <summary>
		/// Identity Reconciliation List parent container
		/// </summary>
		/// <returns>The identity reconciliation list parent.</returns>
		public GameObject GetIdentityReconciliationListParent()
		{
			return IdentitiesListContainer;
		}

		/// <summary>
		/// Returns false, so this screen reports that it cannot be force-closed and is left through
		/// the load-profile handler, which closes it.
		/// </summary>
		public override bool CanForceClose ()
		{
			return false;
		}
	}
}
