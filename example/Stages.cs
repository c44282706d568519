// The stage assets "Stage{n}" that Manager loads (no stage files here): Neko and the gimmicks as named children on the grid.
// Stages 1-6, 11 and 21 are laid out; the others are placeholders.
using System;
using UnityEngine;

namespace Host
{
    public static class Stages
    {
        public static void Register()
        {
            // A placeholder for every stage 1-30 of its size (S 1-10, M 11-20, L 21-30): the cat and the pot on one row
            for (int n = 1; n <= 30; n++)
            {
                int size = (n - 1) / 10, row = size + 2;
                Layout(n, "SML".Substring(size, 1), "Neko 0 " + row + "; Pot 6 " + row);
            }
            Layout(1, "S", "Neko 0 2; Nekokan 1 2; Nekokan 2 2; Water 3 2; Nekokan 3 1; Pot 3 0");
            Layout(2, "S", "Neko 0 2; Nekokan 1 2; Toy 3 1; Pot 3 0");
            Layout(3, "S", "Neko 0 2; Board_v 3 2; Nekokan 5 2; Pot 6 2");
            Layout(4, "S", "Neko 0 1; Warp1 2 1; Warp2 4 3; Nekokan 5 3; Pot 6 3");
            Layout(5, "S", "Neko 0 2; Dog_down_left 3 1; Nekokan 4 2; Pot 6 2");
            Layout(6, "S", "Neko 0 2; Powder 1 2; Water 2 2; Toy 3 1; Nekokan 4 2; Water 5 2; Pot 5 4");
            Layout(11, "M", "Neko 0 3; Nekokan 3 3; Water 6 3; Nekokan 6 4; Pot 6 6");
            Layout(21, "L", "Neko 0 4; Nekokan 4 4; Warp1 6 4; Warp2 8 2; Toy 11 1; Pot 11 0");
        }

        /// <summary>Registers "Stage"+n of size S / M / L from "Name col row; ..." (row 0 at the top).
        /// Names: Neko, Nekokan, Water, Board_v / Board_h, Warp{n}, Dog_{clip}, Toy, Powder, Pot;
        /// a trailing "-" sets localScale.x -1 (Neko walks left, Water turns anticlockwise).</summary>
        public static void Layout(int n, string size, string things)
        {
            int cols = size == "L" ? 13 : size == "M" ? 10 : 7, rows = size == "L" ? 9 : size == "M" ? 7 : 5;
            Resources.Register("Stage" + n, () =>
            {
                Transform root = Kit.Obj("Stage" + n).transform;
                foreach (string item in things.Split(';', StringSplitOptions.RemoveEmptyEntries))
                {
                    string[] w = item.Split(' ', StringSplitOptions.RemoveEmptyEntries);
                    float x = (int.Parse(w[1]) - (cols - 1) / 2f) * 1.2f, y = ((rows - 1) / 2f - int.Parse(w[2])) * 1.2f;
                    Thing(w[0], root, x, y);
                }
                return root.gameObject;
            });
        }

        static void Thing(string spec, Transform root, float x, float y)
        {
            float sx = spec.EndsWith("-") ? -1 : 1;
            string kind = spec.TrimEnd('-');
            string name = kind.StartsWith("Board") ? "Board" : kind.StartsWith("Dog") ? "Dog" : kind;
            string sprite = kind.StartsWith("Warp") ? "Warp" : name == "Dog" ? "Dog" : kind;
            GameObject go = Kit.Tk(name, root, sprite, x, y, 1.2f, 1.2f).gameObject;
            go.transform.localScale = new Vector3(sx, 1, 1);
            if (name == "Water" || name == "Board" || name == "Dog") go.AddComponent<BoxCollider>().size = new Vector3(1.2f, 1.2f, 1);
            if (name == "Water") Kit.Tk("Gide", go.transform, "ガイド(ねこ水)").transform.localScale = new Vector3(sx, 1, 1);
            if (name == "Board")
            {
                go.AddComponent<Board>();
                Kit.Tk("HMask", go.transform, "Board_mask_h");
                Kit.Tk("VMask", go.transform, "Board_mask_v");
                Kit.Tk("GideA", go.transform, kind == "Board_v" ? "ガイド(ダンボール縦)" : "ガイド(ダンボール横)");
            }
            if (name.StartsWith("Warp"))
            {
                go.AddComponent<Warp>();
                Kit.Tk("Mask", go.transform, "Warp_mask");
            }
            if (name == "Dog")
            {
                go.AddComponent<tk2dSpriteAnimator>().Play(kind);
                go.AddComponent<DogEfect>();
                GameObject efect = Kit.Obj("DogEfect", go.transform);
                efect.AddComponent<tk2dButton>();
                efect.AddComponent<MeshRenderer>().enabled = false;
                bool front = kind.Contains("down"), flip = kind == "Dog_up_left" || kind == "Dog_down_right";
                Kit.Tk("GideA", go.transform, front ? "ガイド(犬前)" : "ガイド(犬後)").transform.localScale = new Vector3(flip ? -1 : 1, 1, 1);
            }
        }
    }
}
