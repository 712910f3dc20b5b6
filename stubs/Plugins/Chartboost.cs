// Stand-in for the Chartboost ad SDK: the scripts only name the class, and no ad is ever shown.
namespace ChartboostSDK
{
    public static class Chartboost
    {
    }
}
