/*
 * Creates the message tools and a single ATSDKAPIClient; loadToolsPlugins must run first, because
 * printLogI uses msgTools, which stays null until then.
 */
using UnityEngine;
using UnityEngine.UI;


using AnyThinkAds.Api;
using AnyThinkAds.Android;

namespace AnyThinkAds.Demo
{
    public class ATManager
    {
        public static ATMsgTools msgTools;
        static ATSDKAPIClient sdkInitHelper;

        public static ATNativeAdView anyThinkNativeAdView;


        public static void loadToolsPlugins()
        {
            msgTools = new ATMsgTools();
            init();
        }
        public static void printLogI(string msg)
        {
            msgTools.printLogI(msg);
        }

        public static void init()
        {
            Debug.Log("manager init---->");
            // Repeated init calls keep the first client, while each loadToolsPlugins call replaces
            // msgTools.
            if (sdkInitHelper == null)
            {
                sdkInitHelper = new ATSDKAPIClient();
            }
            


        }


    }
}
