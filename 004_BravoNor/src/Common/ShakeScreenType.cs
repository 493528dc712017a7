/*
 * Lists three shake strengths with implicit values: Soft is 0, Medium is 1, Hard is 2.
 */
namespace BravoNor.Common
{
    public enum ShakeScreenType
    {
        Soft,
        Medium,
        Hard
    }
}
