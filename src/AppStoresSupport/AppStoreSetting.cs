using UnityEngine;

namespace AppStoresSupport
{
    /// <summary>
    /// Set the appKey and the appID of your AppStore Account, both parameters are in the store's developer console
    /// </summary>
    [System.Serializable]
    public class AppStoreSetting
    {
        public bool IsTestMode;
        /// <summary>
        /// Start as empty strings rather than null when left unset.
        /// </summary>
        public string AppID = string.Empty;
        public string AppKey = string.Empty;
    };
}
