/*
 * Treats any response status whose integer value is above zero as success.
 */
using UnityEngine;
using GooglePlayGames.BasicApi;


namespace GooglePlayGames.BasicApi
{
    public class CommonTypesUtil
    {
        public static bool StatusIsSuccess(ResponseStatus status)
        {
            return (int)status > 0;
        }
    }
}
