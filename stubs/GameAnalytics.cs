// Stand-in for the analytics SDK's GameAnalytics class (GameAnalyticsSDK): there is no analytics
// service here, so each progression event is printed as one line: status, name and score.
using System;

namespace GameAnalyticsSDK
{
    public class GameAnalytics
    {
        public static void NewProgressionEvent(GAProgressionStatus progressionStatus, string progression01)
        {
            Console.WriteLine($"GameAnalytics: {progressionStatus} {progression01}");
        }

        public static void NewProgressionEvent(GAProgressionStatus progressionStatus, string progression01, int score)
        {
            Console.WriteLine($"GameAnalytics: {progressionStatus} {progression01} {score}");
        }
    }
}
