/// <summary>
/// Receives a Synergy request while it is being prepared.
/// </summary>
public delegate void SynergyRequestPreparingCallback(NimbleBridge_SynergyRequest request);
