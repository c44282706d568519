// The ad objects the Title, StageSelect and GameMain scenes hold, by the names AdManager looks up.
using System;
using System.Reflection;
using UnityEngine;

namespace Host
{
    public static class AdObjects
    {
        /// <summary>Builds AdManager and the ad objects of a scene: for each kind the nend, i-mobile and web view
        /// objects and the base that places it; the wall, the interstitial and (unless the scene has its own)
        /// the "MoreApp" button.</summary>
        public static AdManager Build(bool icon, bool banner, bool bigBanner, bool moreApp = true)
        {
            AdManager ad = Kit.Obj("AdManager").AddComponent<AdManager>();
            ad.IconControll = icon;
            ad.BannerControll = banner;
            ad.BigBannerControll = bigBanner;
            ad.TargetIconBaseName = "AdiconBase2";
            ad.TargetBannerBaseName = "BannerBase";
            ad.TargetBigBannerBaseName = "BigBannerBase";

            // AdWebViewBanner.Start always places a view on "BannerBase", so big banners need it too.
            if (banner || bigBanner) Base("BannerBase", 0, -5.9f, 640, 100);
            if (banner)
            {
                Kit.Obj("NendAdBanner").AddComponent<NendAdBanner>();
                imobileBanner imobile = Kit.Obj("imobileBanner").AddComponent<imobileBanner>();
                imobile.spotid = "SPOT_BANNER";
                imobile.aoutmaticdisplay = true;
                WebBanner("AdWebViewBanner", 0, 1);
            }
            if (bigBanner)
            {
                Base("BigBannerBase", 0, 0, 600, 500);
                Kit.Obj("AdNendBigBanner").AddComponent<NendAdBanner>();
                Kit.Obj("imobileBigBanner").AddComponent<imobileBigBanner>().spotid = "SPOT_BIGBANNER";
                WebBanner("AdWebViewBigBanner", 1, 2);
            }
            if (icon)
            {
                Base("AdiconBase2", 2.6f, 5.4f, 160, 160);
                Base("AdiconBase3", 0.8f, 5.4f, 160, 160);
                Kit.Obj("AdNendIcon").AddComponent<NendAdIcon>();
                Kit.Obj("imobileIcon").AddComponent<imobileIcon>().spotid = "SPOT_ICON";
                Kit.Obj("AdWebViewIcon").AddComponent<AdWebViewIcon>().UrlAdWebViewIcon = "http://ads.example/app/adview.php";
            }
            Kit.Obj("imobileWall").AddComponent<imobileWall>().spotid = "SPOT_WALL";
            Kit.Obj("imobileInterstitial").AddComponent<imobileInterstitial>().spotid = "SPOT_INTERSTITIAL";
            if (moreApp)
                Kit.Obj("MoreApp", null, -2.6f, 5.4f).AddComponent<BoxCollider>().size = new Vector3(1.6f, 1.6f, 1);
            return ad;
        }

        // A target base: a sprite of w x h pixels at 100 pixels a unit (the scenes' camera scale).
        static void Base(string name, float x, float y, float w, float h)
        {
            Kit.Tk(name, null, name, x, y, w, h).transform.localScale = new Vector3(0.01f, 0.01f, 1);
        }

        // A web view banner: size 0 is 320x50, 1 is 300x250; position 0 top, 1 bottom, 2 on its base.
        static void WebBanner(string name, int size, int position)
        {
            AdWebViewBanner web = Kit.Obj(name).AddComponent<AdWebViewBanner>();
            SetEnum(web, "bannersize", size);
            SetEnum(web, "displayposition", position);
        }

        static void SetEnum(object target, string field, int value)
        {
            FieldInfo f = target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic);
            f.SetValue(target, Enum.ToObject(f.FieldType, value));
        }
    }
}
