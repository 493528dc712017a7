/// <summary>
/// Levels with fixed codes; All's value 3 equals Message (1) plus Error (2).
/// </summary>
public enum ErrorLevel {
  ErrorLevel_Message = 1,
  ErrorLevel_Error = 2,
  ErrorLevel_All = 3,
}
