/*
 * Holds the player's counters (Hp, Boob, Power, Gread) and sets the player up at Start: collider
 * radius and sprite by Game.careter, scale from GameRange.BexScals, and 判断点图标 sized to the
 * collider. Update caps Power, holds Hp at zero in one-life stages and refreshes the display every
 * frame. The _4 pair copies the counters from and back to Global.Game, and a save is ignored until
 * a read has happened.
 */
using UnityEngine;
using static Global;
using UnityEngine.UI;
using TMPro;

public class SelfInfor : MonoBehaviour
{
    public caretersource caretersource;
    public ShowSelfInfor selfInforshow;
    public Self SelfTest;
    public Selfshoot SelfShooting;
    public selfmove SelfMove;
    public BooB SelfBoob;
    public int Hp = 3;
    public int Boob = 3;
    public SpriteRenderer Selfsprite;
    public int Gread = 0;
    public int Power = 0;
    public const float PowerAll = 100;
    public Vector3 OldScals;
    bool onelifes;
    bool inited;
    public void Start()
    {
        switch (Game.careter)
        {
            case Game.Careter.博丽灵梦:
                SelfTest.GetComponent<CircleCollider2D>().radius = SelfTest.bllmradius;
                Selfsprite.sprite = caretersource.博丽灵梦.战斗;
                break;
            case Game.Careter.比那名居天子:
                SelfTest.GetComponent<CircleCollider2D>().radius = SelfTest.Tzradiuss;
                Selfsprite.sprite = caretersource.比那名居天子.战斗;
                break;
        }

        transform.localScale = new Vector3(OldScals.x * GameRange.BexScals.x,
            OldScals.y * GameRange.BexScals.y,
            OldScals.z);

        // The icon scales with the collider radius, so a character with a larger radius gets a
        // proportionally larger 判断点图标.
        SelfTest.判断点图标.transform.localScale =
            new Vector3(
                0.71813285f * SelfTest.GetComponent<CircleCollider2D>().radius,
                0.71813285f * SelfTest.GetComponent<CircleCollider2D>().radius,
                1f);
        onelifes = Global.Stage.OneLife();

        if (onelifes)
        {
            Game.机会 = 0;
        }
    }
    public void Update()
    {
        // Power is capped at PowerAll. For example, 130 becomes 100, which is the value that gives
        // Selfshoot its top level of 4.
        if (Power > PowerAll)
        {
            Power = 100;
        }

        if (onelifes)
        {
            if (Hp > 0)
            {
                Hp = 0;
            }
        }

        selfInforshow.Display();
    }

    public void 续命()
    {
        Hp = 3;
        Boob = 3;
    }

    public void 重置信息()
    {
        Gread = 0;
        Power = 0;
        Hp = 3;
        Boob = 3;
        SelfTest.Init();
        SelfShooting.Init();
        SelfBoob.Init();
    }

    public void ReadSelfInfor_4()
    {
        inited = true;
        Hp = Game.hps;
        Boob = Game.boobs;
        Power = Game.powers;
        Gread = Game.greads;
    }

    public void SaveSelfInfor_4()
    {
        // Without a prior ReadSelfInfor_4 the fields still hold their defaults, so returning here
        // keeps those defaults from overwriting the values stored in Global.Game.
        if (!inited) return;
        Game.hps = Hp;
        Game.boobs = Boob;
        Game.powers = Power;
        Game.greads = Gread;
    }
}
