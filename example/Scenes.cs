// The scenes of the game built in code for the example host (there are no scene files): the loader the
// engine stand-in calls on Application.LoadLevel / SceneManager.LoadScene.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Host
{
    public static class Scenes
    {
        public static readonly Dictionary<string, Action> Builders = new Dictionary<string, Action>
        {
            { "Look", () => { } },
            { "Make", MakeScene.Build },
            { "Title", TitleScene.Build },
            { "StageSelect", StageSelectScene.Build },
            { "GameMain", GameMainScene.Build },
        };

        public static void Register()
        {
            MakeScene.Register();
            Stages.Register();
            Application.SceneLoader = name =>
            {
                Action build;
                if (Builders.TryGetValue(name, out build)) build();
                else Console.WriteLine("[host] no scene " + name);
            };
        }
    }
}
