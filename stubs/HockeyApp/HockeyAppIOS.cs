// Stand-in for the HockeyApp plugin's iOS component (see HockeyAppCrashReporter).
public class HockeyAppIOS : HockeyAppCrashReporter
{
}
