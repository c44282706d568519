// The Title scene built in code for the example host (no scene files): settings, player registration, promotion, banner, menu buttons.
using UnityEngine;

namespace Host
{
    public static class TitleScene
    {
        public static void Build()
        {
            Kit.Camera("Main Camera");
            Kit.Obj("LoadXml").AddComponent<LoadXml>();
            AdObjects.Build(icon: false, banner: true, bigBanner: false);
            RegistMember rm = Kit.Obj("RegistMember").AddComponent<RegistMember>();
            rm.BG = Kit.Sprite("TitleLogo", null, "TitleLogo");
            GameObject act = Kit.Obj("ActPackage");
            ActPackage actpackage = act.AddComponent<ActPackage>();
            TitleBehavior title = Kit.Obj("TitleBehavior").AddComponent<TitleBehavior>();
            title.rm = rm;
            title.actpackage = actpackage;
            Kit.Button("ActPackageClose", act.transform, title, "OnActPackageClose");
            Kit.Hidden(act);
            Kit.Button("Start", null, title, "GoStart").transform.localPosition = new Vector3(0, -200, 0);
            Kit.Button("Make", null, title, "GoMake").transform.localPosition = new Vector3(0, -320, 0);
            Kit.Button("Look", null, title, "GoLook").transform.localPosition = new Vector3(0, -440, 0);
            Kit.Obj("InstalCheck").AddComponent<InstalCheck>();
            Kit.Obj("PushNotification").AddComponent<PushNotification>().publisher = Production.Production;
        }
    }
}
