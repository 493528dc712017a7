namespace IxlaRia
{
    /// <summary>
    /// Fills the profile screen with the player's own name and presence.
    /// </summary>
    public class PlayerProfileMediator : ScreenMediator
    {
        [Inject]
        public PlayerProfileView View { get; set; }

        [Inject]
        public IxlaRiaUser IxlaRiaUser { get; set; }

        [Inject]
        public ILocalizer Localizer { get; set; }

        public override void OnRegister()
        {
            base.OnRegister();
            string status = IxlaRiaUser.PlayerPresence != null ? Localizer.GetLocalizedStringSafe(IxlaRiaUser.PlayerPresence.LocalizedStatusMessage) : string.Empty;
            View.Show(IxlaRiaUser.DisplayName, status);
        }
    }
}
