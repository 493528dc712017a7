/*
 * Sets the injected user's IsCoppaCompliant from the birthdate held by the age-compliance bridge.
 * With no birthdate the flag keeps its current value, and that value is logged as a warning.
 */
using strange.extensions.command.api;
using strange.extensions.command.impl;
using strange.extensions.injector.api;
using strange.extensions.mediation.api;
using strange.extensions.context.api;
using strange.extensions.signal.impl;
using UnityEngine;
using System;

namespace IxlaRia
{
	public class FetchCoppaInfoCommand : Command
	{
		public FetchCoppaInfoCommand() : base() 
		{
		}

		[Inject]
		public IxlaRiaUser IxlaRiaUser
		{
			get;
			set;
		}

		public override void Execute() 
		{
			System.DateTime? birthDate = NimbleBridge_AgeCompliance.getBirthdate();
			if (birthDate.HasValue)
			{
				// Runs both on age-gate completion and on Nimble initialization, so a birthdate
				// available at the later run overwrites the earlier result.
				this.IxlaRiaUser.IsCoppaCompliant = NimbleBridge_AgeCompliance.isBirthdateCOPPACompliant(birthDate.Value);
			}
			else
			{
				IxlaRiaLog.LogWarning("NimbleBridge_AgeCompliance has invalid birth date, assuming default value: " + this.IxlaRiaUser.IsCoppaCompliant);
			}
		}
	}
}
