/*
 * Chooses the active stage object from Global.Game.StageP, and for GameStage.Diffcult also from
 * the difficulty, then starts it at the saved wave, moves the player and preloads its map. Update
 * polls the stage's End and hands over to the results screen through gameing_button_menager.
 */
using UnityEngine;
using static Global.Stage;
using System;

public class StageStar : MonoBehaviour
{
    public GameObject NowStage;
    public GameObject Easy, Normal, Hard, Lunatic, Extra, Special, Phantom, Final, LastWord,Story_dfydt,Helpmode;

    public MapLoadManager map;
    public bool End()
    {
        return NowStage.GetComponent<StageClass>().End();
    }
    public void Start()
    {
        // A combination with no case leaves NowStage as it was, and then the code below either
        // starts that object or does nothing if it is null.
        switch (Global.Game.StageP)
        {
            case GameStage.Diffcult:
                switch (Global.Game.StageDiffcult)
                {
                    case Diffcult.Easy:
                        NowStage = Easy;
                        break;
                    case Diffcult.Normal:
                        NowStage = Normal;
                        break;
                    case Diffcult.Hard:
                        NowStage = Hard;
                        break;
                    case Diffcult.Lunatic:
                        NowStage = Lunatic;
                        break;
                }
                break;
            case GameStage.Extra:
                NowStage = Extra;
                break;
            case GameStage.Phantom:
                NowStage = Phantom;
                break;
            case GameStage.Special:
                NowStage = Special;
                break;
            case GameStage.Final:
                NowStage = Final;
                break;
            case GameStage.LastWork:
                NowStage = LastWord;
                break;
            case GameStage.Story_dfydt:
                NowStage = Story_dfydt;
                break;
            case GameStage.helpMode:
                NowStage = Helpmode;
                break;
        }
        if (NowStage != null)
        {
            NowStage.GetComponent<StageClass>().Init();
            // Init must come before Begin; the wave index comes from Global.Game.Stage面数.
            NowStage.GetComponent<StageClass>().Begin(Global.Game.Stage面数);
            Self.This.GetComponent<Self>().self.gameObject.transform.position = Range.InRange(0.5f, 0.2f, Global.ZjZ);


            map.LoadMap_fast(NowStage.GetComponent<StageClass>().提前加载(Global.Game.Stage面数));
        }

    }

    /// <summary>
    /// Restarts the chosen stage from wave 1 and preloads that wave's map, without moving the
    /// player.
    /// </summary>
    public void ReStarStage()
    {
        if (NowStage == null)
            return;
        NowStage.GetComponent<StageClass>().Init();
        NowStage.GetComponent<StageClass>().Begin(1);
        map.LoadMap_fast(NowStage.GetComponent<StageClass>().提前加载(1));
    }
    public void Update()
    {
        // Checks End about every 0.3 s instead of every frame, once a stage has started.
        if (NowStage != null && Time.time % 0.3f <= Global.Updatetime&& End())
        {
            // Called on every polling frame for as long as End stays true.
            gameing_button_menager.Object.结算();
        }
    }

}
