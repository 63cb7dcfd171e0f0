// The start: does the engine's part and nothing more. It creates the first scene's objects,
// (GameManagerController) with GameController and the IAPManager with its products asset, then steps the engine stand-in's player loop
// frame by frame until the frame count given on the command line is reached or the game calls
// Application.Quit, and ends the way the engine ends a player: OnApplicationQuit, then every
// object destroyed. Once the game's start-up has run, it prints what the game loaded.
using System;
using System.Reflection;
using SecureData;
using UnityEngine;

internal static class Program
{
    private static int Main(string[] a_args)
    {
        int l_frames = a_args.Length > 0 ? int.Parse(a_args[0]) : 600;

        GameObject l_controller = new GameObject("(GameManagerController)");
        l_controller.AddComponent<GameController>();
        CreateIAPManager();

        while (EngineLoop.FrameCount < l_frames && EngineLoop.QuitRequested == false)
        {
            EngineLoop.Step();
            if (EngineLoop.FrameCount == 1)
            {
                PrintStartUp(GameManager.Instance);
            }
        }

        Console.WriteLine("Host: stopped after " + EngineLoop.FrameCount + " frames");
        EngineLoop.Shutdown();
        return 0;
    }

    /// <summary>The first scene's IAPManager, with its products asset as the scene gives it.</summary>
    private static void CreateIAPManager()
    {
        IAPManager l_manager = new GameObject("IAPManager").AddComponent<IAPManager>();
        typeof(IAPManager).GetField("m_productsData", BindingFlags.Instance | BindingFlags.NonPublic)
            .SetValue(l_manager, Resources.Load("IAP/Productsdata", typeof(UFZProductsdata)));
    }

    private static void PrintStartUp(GameManager a_game)
    {
        int l_leagues = 0, l_fights = 0, l_grind = 0, l_wrangler = 0;
        foreach (GameModeBase l_league in a_game.CurrentGameModeManager.ModeList)
        {
            l_leagues++;
            l_fights += l_league.AllFights.Count;
            l_grind += l_league.GrindFights.Count;
            l_wrangler += l_league.WranglerFights.Count;
        }

        Console.WriteLine("Host: data loaded: " + l_leagues + " leagues, " + l_fights + " league fights, "
            + l_grind + " grind fights, " + l_wrangler + " wrangler fights, "
            + a_game.WareHouse.ZombieMgr.ZombieCollection.Count + " zombies, "
            + a_game.WareHouse.WeaponMgr.WeaponCollection.Count + " weapons, "
            + a_game.WareHouse.ArmorMgr.ArmorCollection.Count + " armours, "
            + a_game.IAPStorePackManager.IAPStorePackContainer.Count + " packs, "
            + a_game.SecObjMgr.CollectionAllSecObj.Count + " objectives");
        Console.WriteLine("Host: store products: " + a_game.GetStoreProductList.Count);
        Console.WriteLine("Host: first launch: " + (a_game.CurrentGameConfig.IsGameFirstLaunch ? "yes" : "no"));
    }
}
