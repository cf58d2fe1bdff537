// Stand-in for the AnyThink ad SDK (an ad service, plain): its bundled MiniJSON, handing on to System.Text.Json.
using System;
using System.Text.Json;

namespace AnyThinkAds.ThirdParty.MiniJSON
{
    public static class Json
    {
        public static string Serialize(object obj) { return JsonSerializer.Serialize(obj); }
    }
}
