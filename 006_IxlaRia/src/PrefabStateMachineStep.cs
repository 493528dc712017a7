/// <summary>
/// Prefab state machine phases (Start, Run, Stop) and the possible responses from a step handler.
/// </summary>
public enum PrefabStateMachineStep
{
    Start = 0,
    Run = 1,
    Stop = 2
}

public enum PrefabStepHandlerResponse
{
    Unhandled = 0,
    Handled = 1,
    Blocking = 2
}
