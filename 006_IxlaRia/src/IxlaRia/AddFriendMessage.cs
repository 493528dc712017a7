namespace IxlaRia
{
	/// <summary>
	/// The message line the add-friend screen shows.
	/// </summary>
	public enum AddFriendMessage
	{
		Description,
		Error,
		Error_AlreadyFriend,
		Error_IsSelf,
		Success
	}
}
