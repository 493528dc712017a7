// Stand-in for the Unity Test Tools' UnityTest namespace: the result state that 006's ITestResult names (no member is used).
namespace UnityTest
{
    public enum TestResultState
    {
    }
}
