/*
 * Runs the add-friend screen. Each typed character is filtered through the name validator, and
 * submit is enabled only while the whole name is valid. Submitting sends a friend request. Its
 * callback maps the returned status to a message on the view: success re-enables submit,
 * already-friend and self failures dispatch the invalid signal without re-enabling it, and any
 * other failure dispatches and re-enables. OnRegister attaches the listeners; OnRemove detaches
 * the two signal listeners.
 */
using Carrot;
using UnityEngine;

namespace IxlaRia
{
	public class AddFriendMediator : ScreenMediator
	{
		
		[Inject]
		public AddFriendView View { get; set; }

		[Inject]
		public IxlaRiaWrapper IxlaRiaWrapper { get; set; }
		
		[Inject]
		public PlayerNameValidatorService NameValidator { get; set; }

		public override void OnRegister()
		{
			base.OnRegister();

			View.OnSubmitButtonClickedSignal.AddListener( OnSubmitButtonClicked );
			View.OnNameTextChangedSignal.AddListener( OnNameTextChanged );
			View.NameEntryInput.onValidateInput += HandleCustomValidation;
			
			View.NameEntryInput.Select();
		}
		
		/// <summary>
		/// Returning '\0' from onValidateInput makes the Unity InputField drop the character, so
		/// rejected characters never enter the text.
		/// </summary>
		private char HandleCustomValidation(string text, int charindex, char addedchar)
		{
			if (NameValidator.IsCharacterValid(addedchar))
			{
				return addedchar;
			}

			return '\0';
		}
		
		private void OnSubmitButtonClicked()
		{
			View.SetMessageVisible( AddFriendMessage.Description );
			// Submit stays disabled until the callback runs, so a second click cannot send a
			// duplicate request while one is pending.
			View.SubmitButtonSetInteractable( false );
			IxlaRiaWrapper.SendFriendRequest( View.GetNameText(), HandleAddFriendCallback );
		}

		private void HandleAddFriendCallback(Command service)
		{
			Debug.Log ("Add Friend " + service.Status);
			if (service.IsSuccess)
				AddFriendSuccess();
			else
			{
				// Already-friend and self statuses leave submit disabled. The name must be edited
				// before resubmitting, which re-checks validity in OnNameTextChanged.
				if(service.Status == NimbleCommands.NimbleCommandStatus.Fail_InviteeAlreadyFriend)
				{
					AddFriendAlready();
				}
				else if(service.Status == NimbleCommands.NimbleCommandStatus.Fail_InviteeIsSelf)
				{
					AddFriendSelf();
				}
				else
				{
					AddFriendFailure();
				}
			}
		}
		
		private void OnNameTextChanged(string newText)
		{
			View.SetMessageVisible( AddFriendMessage.Description );
			// Any edit resets the message to the description and enables submit only when the full
			// name passes IsNameValid.
			View.SubmitButtonSetInteractable( NameValidator.IsNameValid(View.GetNameText()));
		}

		private void AddFriendSuccess()
		{
			View.SetMessageVisible( AddFriendMessage.Success );
			View.SubmitButtonSetInteractable( true );
		}
		
		private void AddFriendAlready()
		{
			View.OnInvalidFriendAddedSignal.Dispatch();
			View.SetMessageVisible( AddFriendMessage.Error_AlreadyFriend );
		}
		
		private void AddFriendSelf()
		{
			View.OnInvalidFriendAddedSignal.Dispatch();
			View.SetMessageVisible( AddFriendMessage.Error_IsSelf );
		}
		
		private void AddFriendFailure()
		{
			if ( View != null ) 
			{
				View.OnInvalidFriendAddedSignal.Dispatch();
				View.SetMessageVisible( AddFriendMessage.Error );
				View.SubmitButtonSetInteractable( true );
			}
		}
		
		public override void OnRemove()
		{
			base.OnRemove();
			View.OnSubmitButtonClickedSignal.RemoveListener( OnSubmitButtonClicked ); 
			View.OnNameTextChangedSignal.RemoveListener( OnNameTextChanged );
		}
		
	}

}
