/*
 * Holds per-platform configuration: the runtime platforms it applies to and a list of typed data
 * strings such as store and social links. FindDataString picks the first entry that matches on
 * three points: its type, its app version (unless IgnoreAppVersion is set) and its target market,
 * where 0 matches any market. HasPlatform tests whether a platform is in the list. Both are linear
 * scans in array order, so earlier entries take precedence.
 */
using System;
using UnityEngine;

public class PlatformData : MonoBehaviour
{
    public RuntimePlatform[] Platforms;

    public DataStringUnit[] DataStrings;

    /// <summary>
    /// Members take consecutive values from 0 in declaration order.
    /// </summary>
    public enum StringDataTypes
    {
        EMPTY_URL = 0,
        BASIC_URL,
        RATE_THIS_APP,
        GIFT_THIS_APP,
        FACEBOOK_LINK,
        TWITTER_LINK,
        GOOGLE_PLUS,
        TUMBLR_LINK,
        STUMBLE_UPON,
        DIGG_LINK,
        BUY_VERSION_0,
        BUY_VERSION_1,
        BUY_VERSION_2,
        BUY_VERSION_3,
        BUY_VERSION_4,
        BUY_VERSION_5,
        BUY_VERSION_6,
        BUY_VERSION_7,
        BUY_VERSION_8,
        BUY_VERSION_9,
        BUY_VERSION_10,
        BUY_VERSION_11,
        BUY_VERSION_12,
        BUY_VERSION_13,
        BUY_VERSION_14,
        RATE_THIS_APP_0,
        RATE_THIS_APP_1,
        RATE_THIS_APP_2,
        RATE_THIS_APP_3,
        RATE_THIS_APP_4,
        RATE_THIS_APP_5,
        RATE_THIS_APP_6,
        RATE_THIS_APP_7,
        RATE_THIS_APP_8,
        RATE_THIS_APP_9,
        RATE_THIS_APP_10,
        RATE_THIS_APP_11,
        RATE_THIS_APP_12,
        RATE_THIS_APP_13,
        RATE_THIS_APP_14
    };

    /// <summary>
    /// Serializable so that entries can be edited as an array in the Unity inspector.
    /// </summary>
    [Serializable]
    public class DataStringUnit
    {
        public StringDataTypes DataType;
        public bool IgnoreAppVersion;
        public BuildConfigurations.BuildConfigs AppVersion;

        public BuildConfigurations.DistributionType TargetMarket;

        public string Data;
    }

    public string FindDataString(StringDataTypes aType)
    {
        // When no entry matches, the method returns an empty string, not null.
        string result = string.Empty;

        foreach (DataStringUnit element in DataStrings)
        {
            bool tMatchType = element.DataType == aType;
            bool tMatchAppVersion = element.IgnoreAppVersion ?
                true : (BuildConfigurations.CurrentBuildType == element.AppVersion ? true : false);

            if (tMatchType && tMatchAppVersion)
            {
                // A TargetMarket of 0 acts as a wildcard that matches every market.
                if ((element.TargetMarket == 0) || (BuildConfigurations.TargetMarketType == element.TargetMarket))
                {
                    result = element.Data;
                    Debug.Log("FindDataString, aType: " + aType + " Data: " + result);
                    break;
                }
            }
        }

        return result;
    }

	// Use this for initialization
	void Start () {
	
	}

    public bool HasPlatform(RuntimePlatform rp)
    {
        bool result = false;

        foreach (RuntimePlatform elem in Platforms)
        {
            if (elem == rp)
            {
                result = true;
                break;
            }
        }

        return result;
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
