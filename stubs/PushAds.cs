// Stand-in for the push-ad service's SIM check, read by Username. There is no phone or ad service
// here: it reports true, so the profile window can show.
public static class PushAds
{
    public static bool isDalmenixSim = true;
}
