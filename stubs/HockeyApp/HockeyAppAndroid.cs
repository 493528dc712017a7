// Stand-in for the HockeyApp plugin's Android component (see HockeyAppCrashReporter).
public class HockeyAppAndroid : HockeyAppCrashReporter
{
}
