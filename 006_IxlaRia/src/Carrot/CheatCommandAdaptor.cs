/*
 * Shows one cheat command as a button: SetData writes the command's name into TextView and keeps
 * its Key, and a press looks that Key up in the manager's database and activates the matching
 * command.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

namespace Carrot
{
	/// <summary>
	/// Carrot cheat command.
	/// 
	/// Activate a cheat command through a button press.
	/// </summary>
	[AddComponentMenu ("Carrot/Cheats/Internal/Cheat Command Adaptor")]
	public class CheatCommandAdaptor : DataAdaptorBase 
	{
		public GameObject TextView;
		public GameObject ActivationButton;

		public override void SetData(object data)
		{
			if (data is CheatCommandBase)
			{
				CheatCommandBase cheatCommand = data as CheatCommandBase;

				CarrotViewHandlerBase.SetTextDisplay(TextView, cheatCommand.Name);

                // Activation later goes through this key, not through a stored reference to the
                // command.
                this.Key = cheatCommand.Key;
			}
		}

		public virtual void Start()
		{
			CarrotViewHandlerBase.SetButtonCallback(ActivationButton, new UnityAction (OnCheatActivation));
		}

		protected virtual void OnCheatActivation()
		{
			DoActivate();
		}

        protected void DoActivate()
        {
            // With no manager there is no database, so a press does nothing.
            if (CarrotCheatManager.Exists)
            {
                CarrotCheatManager.Instance.CommandDatabase.Activate(this.Key);
            }
        }
	}
}
