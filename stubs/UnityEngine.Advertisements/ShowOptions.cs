// Stand-in for Unity Ads' ShowOptions: the callback that receives how the ad ended.
using System;

namespace UnityEngine.Advertisements
{
    public class ShowOptions
    {
        public Action<ShowResult> resultCallback { get; set; }
    }
}
