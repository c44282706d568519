// The StageSelect scene built in code for the example host (no scene files): three pages of ten stage buttons, the cat picker, arrows and the rectangle ad.
using UnityEngine;

namespace Host
{
    /// <summary>
    /// Builds the StageSelect scene: the ad objects, three pages of stage buttons, the cat picker,
    /// the arrows and the rectangle ad frame.
    /// </summary>
    public static class StageSelectScene
    {
        /// <summary>
        /// This colour is applied to every stage label except St1.
        /// </summary>
        static readonly Color Grey = new Color(0.5f, 0.5f, 0.5f, 1f);

        public static void Build()
        {
            Kit.Camera("Main Camera");
            // No small banner here, but AdObjects.Build still creates "BannerBase" for the big
            // banner, and also its own "MoreApp" object.
            AdObjects.Build(icon: true, banner: false, bigBanner: true);
            StageSelect ss = Kit.Obj("StageSelect").AddComponent<StageSelect>();
            Transform root = ss.transform;

            GameObject grid = Kit.Obj("Grid", root);
            ss.Child = grid.AddComponent<UICenterOnChild>();
            ss.Stage = new Transform[3];
            for (int p = 0; p < 3; p++)
            {
                // Pages are 720 apart: Page1 at x 0, Page3 at x 1440.
                Transform page = Kit.Obj("Page" + (p + 1), grid.transform, p * 720).transform;
                ss.Stage[p] = page;
                for (int i = 0; i < 10; i++)
                {
                    // Names run St1 to St30: p = 1, i = 4 gives St15.
                    string name = "St" + (p * 10 + i + 1);
                    UIButton st = Kit.Button(name, page, ss, "GoStageSelect", name);
                    // Two rows of five: (i % 5 − 2) × 120 gives x from −240 to 240; i = 7 lands at
                    // (0, −100).
                    st.transform.localPosition = new Vector3((i % 5 - 2) * 120, i < 5 ? 100 : -100, 0);
                    // With the collider off, Program.Click refuses the button until something
                    // enables the collider again.
                    st.GetComponent<BoxCollider2D>().enabled = false;
                    StageSelect_St script = st.gameObject.AddComponent<StageSelect_St>();
                    script.Label = Kit.Label("Label", st.transform, (p * 10 + i + 1).ToString());
                    script.Label.color = name == "St1" ? Color.white : Grey;
                    // Three disabled stars sit at x −30, 0 and 30, 40 below each button.
                    for (int s = 0; s < 3; s++) Kit.Sprite("Star" + s, st.transform, "Star", (s - 1) * 30, -40).enabled = false;
                }
            }

            ss.Cat = Kit.Obj("Cat", root);
            for (int c = 1; c <= 3; c++)
            {
                // The cats sit at x −200, 0 and 200 and pass their names to GoGame; only Cat2 and
                // Cat3 are stored.
                GameObject cat = Kit.Button("Cat" + c, ss.Cat.transform, ss, "GoGame", "Cat" + c).gameObject;
                cat.transform.localPosition = new Vector3((c - 2) * 200, 0, 0);
                if (c == 2) ss.Cat2 = cat;
                if (c == 3) ss.Cat3 = cat;
            }
            Kit.Hidden(ss.Cat);

            ss.RightBtn = Kit.Button("RightBtn", root, ss, "ArrowBtnPush", "RightBtn").gameObject;
            ss.RightBtn.transform.localPosition = new Vector3(300, 0, 0);
            ss.LeftBtn = Kit.Hidden(Kit.Button("LeftBtn", root, ss, "ArrowBtnPush", "LeftBtn").gameObject);
            ss.LeftBtn.transform.localPosition = new Vector3(-300, 0, 0);
            Kit.Button("Back", root, ss, "GoReturn").transform.localPosition = new Vector3(-300, 560, 0);

            ss.Rectangle = Kit.Obj("Rectangle", root);
            Kit.Button("RectangleClose", ss.Rectangle.transform, ss, "RectangleUnDisp");
            Kit.Hidden(ss.Rectangle);
            // As in GameMain, the imobileFrame on "Result" gets the hidden Rectangle as its Frame.
            Kit.Obj("Result").AddComponent<imobileFrame>().Frame = ss.Rectangle;
        }
    }
}
