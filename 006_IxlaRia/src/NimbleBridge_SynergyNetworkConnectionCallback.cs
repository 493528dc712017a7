// Handle the Synergy Network Connection being completed.
public delegate void SynergyNetworkConnectionCallback(NimbleBridge_SynergyNetworkConnectionHandle handle);
