// Stand-in for the AnyThink ad SDK (an ad service, plain): the Android bridge client, here an empty class.
using System;

namespace AnyThinkAds.Android
{
    public class ATSDKAPIClient
    {
        public ATSDKAPIClient() { }
    }
}
